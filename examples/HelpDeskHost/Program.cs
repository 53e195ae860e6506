// Plays the part of PortAutomation, the program that loads the add-on: it loads the add-on from the add-on's own
// folder, lets it find its interfaces assembly there and opens a context help topic through it.
namespace HelpDeskHost
{
using System.IO;
using System.Reflection;

    /// <summary>
    /// Usage: HelpDeskHost ADDON.dll SERVER DOMAIN CONTEXT
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Loads the add-on named by the first argument and opens the help topic of DOMAIN and CONTEXT on SERVER.
        /// </summary>
        /// <param name="args">The add-on's DLL, the help desk server, the domain and the context.</param>
        private static void Main(string[] args)
        {
            // LoadFile gives the add-on the full path, so a relative argument is resolved against
            // the working directory; the add-on's references are still not looked up in its
            // folder, which is why the resolver is needed.
            var addOn = Assembly.LoadFile(Path.GetFullPath(args[0]));
            var factory = addOn.GetType("torneTec.Common.Help.HelpDeskFactory", true);
            // The resolver has to be registered before CreateHelpDeskAccess is invoked, because
            // that method returns IHelpDesk, which lives in the interfaces assembly beside the
            // add-on.
            factory.GetMethod("InitMultiAssemblyUsage").Invoke(null, null);
            // Reflection does not convert int to uint, so the version numbers must be uint
            // literals; 1u and 2u become "version=1.2" in the address.
            var desk = factory.GetMethod("CreateHelpDeskAccess").Invoke(null, new object[] { "PortAutomation", 1u, 2u, args[1], "Example" });
            // Open has four overloads, so the two-string overload is selected by its parameter
            // types; a name alone would be ambiguous.
            desk.GetType().GetMethod("Open", new[] { typeof(string), typeof(string) }).Invoke(desk, new object[] { args[2], args[3] });
        }
    }
}

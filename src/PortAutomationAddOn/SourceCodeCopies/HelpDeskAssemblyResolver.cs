namespace torneTec.Common.Help
{
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Collections.Generic;

    /// <summary>
    /// This class resolves the dependencies of this assembly automatically.
    /// It registers an assembly resolve event handler to be able to resolve the interfaces assembly, that is, the
    /// torneTec.Common.Help.Abstraction assembly.
    /// </summary>
    /// <remarks>The resolver can only be initialized once.</remarks>
    internal static class HelpDeskAssemblyResolver
    {
        /// <summary>
        /// Full names of the assemblies this handler may load. It grows as each loaded assembly's
        /// own references are added, so their dependencies resolve through the same handler.
        /// </summary>
        private static readonly HashSet<string> AssembliesToReference = new HashSet<string>();
        private static bool shouldInitialize = true;

        /// <summary>
        /// Gets or sets a boolean value indicating whether the initialization should proceed (if <see langword="true" />)
        /// or not (<see langword="false" />).
        /// </summary>
        private static bool ShouldInitialize
        {
            get
            {
                return shouldInitialize;
            }
            set
            {
                shouldInitialize = value;
            }
        }

        /// <summary>
        /// Gets a reference to the name of the assemblies to reference, that is,
        /// the <see cref="HashSet{T}"/> containing the names of the assemblies which can be referenced.
        /// </summary>
        private static HashSet<string> ReferencedAssemblies
        {
            get
            {
                return AssembliesToReference;
            }
        }

        /// <summary>
        /// Initializes the Assembly resolving.
        /// </summary>
        public static void Init()
        {
            // Init may be called any number of times; the handler is registered at most once.
            if (!ShouldInitialize)
            {
                return;
            }
            // prevent reentrant call by subsequent calls
            ShouldInitialize = false;
            // The names are collected before the handler is added, so the first resolve request
            // can already match them.
            ReferencedAssemblies.UnionWith(Assembly.GetExecutingAssembly().GetReferencedAssemblies().Select(x => x.FullName));
            // be prepared if the dependencies of the interfaces assembly cannot be resolved
            // they are resolved by the same event again ...
            AppDomain.CurrentDomain.AssemblyResolve += InterfaceResolveEventHandler;
        }

        /// <summary>
        /// An Assembly Resolver which can resolve assemblies referenced by this assembly via assemblies in the
        /// same path where this assembly resides.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">EventArgs - ResolveEventArgs</param>
        /// <returns></returns>
        private static Assembly InterfaceResolveEventHandler(object sender, ResolveEventArgs args)
        {
            Assembly loadedAssembly = null;
            // get the requesting/referencing assembly from the event arguments
            // this should be this assembly
            var requestingAssembly = args.RequestingAssembly;
            // A request without a requesting assembly has no folder to search, so it is left to
            // other handlers or to the default failure.
            if (args.Name == null || requestingAssembly == null)
            {
                return null;
            }
            // build the name from the event args
            var assemblyToResolve = new AssemblyName(args.Name);
            // check if that is one of the referenced assemblies
            // it should be!
            if (!ReferencedAssemblies.Contains(assemblyToResolve.FullName))
            {
                return null;
            }

            // assuming the assemblies are present in the same path as this assembly
            // get the Directory this assembly resides in
            var assemblyDir = Path.GetDirectoryName(requestingAssembly.Location);
            // Without a directory there is nowhere to look, and the load is left to others.
            if (assemblyDir == null)
            {
                return null;
            }

            // append the name of the assembly to be resolved
            // e.g. C:\Abc\CommonHelp\torneTec.Common.Help.Abstraction.dll
            var assemblyLocation = Path.Combine(assemblyDir, assemblyToResolve.Name + ".dll");
            // A file whose name differs from the simple name plus ".dll" is never found.
            if (File.Exists(assemblyLocation))
            {
                // load the assembly from its file
                loadedAssembly = Assembly.LoadFile(assemblyLocation);
                // verify that the name of the loaded assembly is equal to the assembly to load
                if (string.Compare(loadedAssembly.FullName, assemblyToResolve.FullName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The loaded assembly's references become resolvable too, so their requests
                    // pass the check above.
                    ReferencedAssemblies.UnionWith(loadedAssembly.GetReferencedAssemblies().Select(x => x.FullName));
                }
                else
                {
                    // A file with the right name but another identity, e.g. another version, is
                    // not handed to the runtime.
                    loadedAssembly = null;
                }
            }

            // Null tells the runtime that this handler could not resolve the assembly.
            return loadedAssembly;
        }
    }
}

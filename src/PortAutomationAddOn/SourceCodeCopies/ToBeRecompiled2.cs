namespace torneTec.Common.Help
{
using System.Linq;

    /// <summary>
    /// Generic Factory class used to get the dedicated instance of a specific <see cref="IHelpDesk"/> implementation.
    /// </summary>
    public static class HelpDeskFactory
    {
        /// <summary>
        /// Gets an implementation of the <see cref="IHelpDesk"/> interface.
        /// </summary>
        /// <param name="productName">The name of the product using the help desk, e.g. "PortAutomation".</param>
        /// <param name="productMajorVersion">The first number of the version of the product using the help desk.</param>
        /// <param name="productMinorVersion">The second number of the version of the product using the help desk.</param>
        /// <param name="server">The network address of the help desk server containing the context help links, e.g. "helpserver01.example" to
        /// access the test server.</param>
        /// <param name="accessIdentifier">The access identifier of the product using the help link access service. This identifier is e.g. required
        /// to distinguish productive and test users of the same software product.</param>
        /// <returns>The <see cref="IHelpDesk"/> implementation.</returns>
        /// <example>The following code sample illustrates the usage of the <see cref="HelpDeskFactory"/> class.
        /// <code>
        /// class Sample
        /// {
        ///     void Access()
        ///     {
        ///         var deskAccess = HelpDeskFactory.CreateHelpDeskAccess("ProductName", 1, 2, "ServerName", "AccessIdentifier");  
        ///         deskAccess.Open();
        ///     }
        /// }
        /// </code>
        /// </example>
        public static IHelpDesk CreateHelpDeskAccess(string productName, uint productMajorVersion, uint productMinorVersion, string server, string accessIdentifier)
        {
            var deskService = new HelpDeskSender();
            deskService.Initialize(productName, productMajorVersion, productMinorVersion, server, accessIdentifier);
            return deskService;
        }

        internal static HelpDeskSender TestCreateHelpDeskAccess(string productName, uint productMajorVersion, uint productMinorVersion, string server, string accessIdentifier)
        {
            var deskService = new HelpDeskSender();
            deskService.Initialize(productName, productMajorVersion, productMinorVersion, server, accessIdentifier);
            return deskService;
        }

        public static void InitMultiAssemblyUsage()
        {
        }
    }

    /// <summary>
    /// HelpDeskHelpDeskSender class to request an online help topic from the HelpDesk, i.e. the internal torneTec help system.
    /// </summary>
    /// <example>How to obtain an instance of the <see cref="HelpDeskSender"/> implementation?
    /// <code>
    ///     var helpDeskService = HelpDeskFactory.CreateHelpDeskAccess("Products", 1, 0, "ServerName", "AccessIdentifier");
    /// </code>
    /// </example> 
    internal class HelpDeskSender : IHelpDesk
    {
        /// <summary>
        /// Name of the product to add a context help link for.
        /// </summary>
        public string ProductName { get; private set; }

        /// <summary>
        /// First number of the version of the product to add a context help link for.
        /// </summary>
        public uint ProductVersionMajor { get; private set; }

        /// <summary>
        /// Second number of the version of the product to add a context help link for.
        /// </summary>
        public uint ProductVersionMinor { get; private set; }

        /// <summary>
        /// Network name of the server which is used for the help search.
        /// </summary>
        public string Server { get; private set; }

        /// <summary>
        /// Access identifier of the software.
        /// </summary>
        public string AccessIdentifier { get; private set; }

        /// <summary>
        /// Initializes the access to the help desk. Requesting help links from the help desk it is mandatory to specify which product
        /// it should help with while different versions of products may need different or also the same help content. The same also holds
        /// true with users, i.e. developers of different products may want to get links to the same context help topics but from different servers, e.g.
        /// different databases for the context help per application. The access identifier is used to distinguish the user.
        /// </summary>
        /// <param name="productName">The product name to use the help desk.</param>
        /// <param name="productMajorVersinon">The first version number of the product.</param>
        /// <param name="productMinorVersion">The second version number of the product.</param>
        /// <param name="server">The server address to request the online help topics, e.g. "helpserver01.example" to access the test server.</param>
        /// <param name="accessIdentifier">An access identifier of the software requiring context help links.</param>
        public void Initialize(string productName, uint productMajorVersinon, uint productMinorVersion, string server, string accessIdentifier)
        {
            ProductName = productName;
            ProductVersionMajor = productMajorVersinon;
            ProductVersionMinor = productMinorVersion;
            Server = server;
            AccessIdentifier = accessIdentifier;
        }

        public void Open()
        {
        }

        public void Open(string domain)
        {
        }

        public void Open(string domain, string context)
        {
        }

        public void Open(string domain, string context, bool showNavigator)
        {
        }

        public void Search()
        {
        }

        public void Search(string domain)
        {
        }

        public void Search(string domain, string searchText)
        {
        }

        public void Close()
        {
        }

        public void OpenMedia( string domain )
        {
        }
    }
}

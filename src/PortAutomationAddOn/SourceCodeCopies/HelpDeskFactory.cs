namespace torneTec.Common.Help
{
using System;
using System.Diagnostics;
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
            // Initialize must run before any request, since the address is built from the values
            // it stores.
            var deskService = new HelpDeskSender();
            deskService.Initialize(productName, productMajorVersion, productMinorVersion, server, accessIdentifier);
            return deskService;
        }

        /// <summary>
        /// Returns the concrete type so that callers can read HelpWindow, which IHelpDesk does not
        /// expose.
        /// </summary>
        internal static HelpDeskSender TestCreateHelpDeskAccess(string productName, uint productMajorVersion, uint productMinorVersion, string server, string accessIdentifier)
        {
            var deskService = new HelpDeskSender();
            deskService.Initialize(productName, productMajorVersion, productMinorVersion, server, accessIdentifier);
            return deskService;
        }

        /// <summary>
        /// Lets the add-on find the assemblies that it references, e.g. the torneTec.Common.Help.Abstraction assembly, in the
        /// folder of its own assembly. Call it once, before the first use of <see cref="IHelpDesk"/>, where a host loads the
        /// add-on from a folder of its own.
        /// </summary>
        public static void InitMultiAssemblyUsage()
        {
            // After the first call this does nothing.
            HelpDeskAssemblyResolver.Init();
        }
    }

    /// <summary>
    /// HelpDeskSender class to request an online help topic from the HelpDesk, i.e. the internal torneTec help system.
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
        /// Process of the browser window which shows the help topic that was requested last, or <see langword="null" /> if none is open.
        /// </summary>
        public Process HelpWindow { get; private set; }

        /// <summary>
        /// Initializes the access to the help desk. Requesting help links from the help desk it is mandatory to specify which product
        /// it should help with while different versions of products may need different or also the same help content. The same also holds
        /// true with users, i.e. developers of different products may want to get links to the same context help topics but from different servers, e.g.
        /// different databases for the context help per application. The access identifier is used to distinguish the user.
        /// </summary>
        /// <param name="productName">The product name to use the help desk.</param>
        /// <param name="productMajorVersion">The first version number of the product.</param>
        /// <param name="productMinorVersion">The second version number of the product.</param>
        /// <param name="server">The server address to request the online help topics, e.g. "helpserver01.example" to access the test server.</param>
        /// <param name="accessIdentifier">An access identifier of the software requiring context help links.</param>
        public void Initialize(string productName, uint productMajorVersion, uint productMinorVersion, string server, string accessIdentifier)
        {
            // No value is checked here. A null product name or access identifier makes the first
            // request throw from Uri.EscapeDataString, and a null server leaves the host part of
            // the address empty.
            ProductName = productName;
            ProductVersionMajor = productMajorVersion;
            ProductVersionMinor = productMinorVersion;
            Server = server;
            AccessIdentifier = accessIdentifier;
        }

        /// <summary>
        /// Opens the start page of the help of the product, with the navigator shown.
        /// </summary>
        public void Open()
        {
            // A null domain and context are left out of the address, so only the product and
            // "navigator=true" are sent.
            Open(null);
        }

        /// <summary>
        /// Opens the help of a domain of the product, with the navigator shown.
        /// </summary>
        /// <param name="domain">The domain of the product to show the help for.</param>
        public void Open(string domain)
        {
            Open(domain, null);
        }

        /// <summary>
        /// Opens the context help topic of a domain of the product, with the navigator shown.
        /// </summary>
        /// <param name="domain">The domain of the product to show the help for.</param>
        /// <param name="context">The context within the domain.</param>
        public void Open(string domain, string context)
        {
            Open(domain, context, true);
        }

        /// <summary>
        /// Opens the context help topic of a domain of the product, i.e. the "open" page of the help desk server.
        /// </summary>
        /// <param name="domain">The domain of the product to show the help for.</param>
        /// <param name="context">The context within the domain.</param>
        /// <param name="showNavigator"><see langword="true" /> to show the navigator beside the topic.</param>
        public void Open(string domain, string context, bool showNavigator)
        {
            // The flag is written in lower case, since bool.ToString would give "True" or "False".
            Request("open", domain, context, showNavigator ? "true" : "false", null);
        }

        /// <summary>
        /// Opens the search of the help of the product.
        /// </summary>
        public void Search()
        {
            Search(null);
        }

        /// <summary>
        /// Opens the search of the help of a domain of the product.
        /// </summary>
        /// <param name="domain">The domain of the product to search in.</param>
        public void Search(string domain)
        {
            Search(domain, null);
        }

        /// <summary>
        /// Searches the help of a domain of the product for a text, i.e. opens the "search" page of the help desk server.
        /// </summary>
        /// <param name="domain">The domain of the product to search in.</param>
        /// <param name="searchText">The text to search for.</param>
        public void Search(string domain, string searchText)
        {
            // The navigator is null, so a search address never carries a navigator parameter.
            Request("search", domain, null, null, searchText);
        }

        /// <summary>
        /// Closes the <see cref="HelpWindow"/>, if it is still open.
        /// </summary>
        public void Close()
        {
            // HelpWindow can be null, either before any request or when starting the address
            // returned no process.
            if (HelpWindow != null && !HelpWindow.HasExited)
            {
                HelpWindow.Kill();
            }
            // Clearing the window makes a second Close do nothing.
            HelpWindow = null;
        }

        /// <summary>
        /// Opens the media of the help of a domain of the product, i.e. the "media" page of the help desk server.
        /// </summary>
        /// <param name="domain">The domain of the product to show the media for.</param>
        public void OpenMedia( string domain )
        {
            Request("media", domain, null, null, null);
        }

        /// <summary>
        /// Opens a page of the help desk server in the browser and keeps its process as the <see cref="HelpWindow"/>.
        /// The address names the product, its version and the access identifier, followed by the parameters that are given.
        /// </summary>
        /// <param name="request">The page to request, i.e. "open", "search" or "media".</param>
        /// <param name="domain">The domain of the product, or <see langword="null" />.</param>
        /// <param name="context">The context within the domain, or <see langword="null" />.</param>
        /// <param name="navigator">"true" or "false" to show the navigator or not, or <see langword="null" />.</param>
        /// <param name="text">The text to search for, or <see langword="null" />.</param>
        private void Request(string request, string domain, string context, string navigator, string text)
        {
            // The server is inserted unescaped, so it may carry a port, e.g. "localhost:8080".
            // With versions 1 and 2 the address contains "version=1.2".
            var address = string.Format("http://{0}/{1}?product={2}&version={3}.{4}&access={5}", Server, request,
                Uri.EscapeDataString(ProductName), ProductVersionMajor, ProductVersionMinor, Uri.EscapeDataString(AccessIdentifier));
            // The parameters are appended in this fixed order, domain, context, navigator, text,
            // and the expected addresses in the tests depend on it.
            var parameters = new[] { ("domain", domain), ("context", context), ("navigator", navigator), ("text", text) };
            // Null and empty values are left out entirely rather than sent as empty parameters.
            foreach (var (name, value) in parameters.Where(x => !string.IsNullOrEmpty(x.Item2)))
            {
                // Each value is escaped, so "Quay & Crane" becomes "Quay%20%26%20Crane" and cannot
                // split into further parameters.
                address += "&" + name + "=" + Uri.EscapeDataString(value);
            }
            // Shell execution is needed to open an address with its default handler. Each request
            // replaces HelpWindow without closing the previous window, so Close only ends the most
            // recent one.
            HelpWindow = Process.Start(new ProcessStartInfo(address) { UseShellExecute = true });
        }
    }
}

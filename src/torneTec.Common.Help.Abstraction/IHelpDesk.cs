namespace torneTec.Common.Help
{
    /// <summary>
    /// Access to the HelpDesk, i.e. the internal torneTec help system, which shows online help topics of a product.
    /// An implementation is obtained from the HelpDeskFactory class.
    /// </summary>
    public interface IHelpDesk
    {
        /// <summary>
        /// Opens the start page of the help of the product, with the navigator shown.
        /// </summary>
        void Open();

        /// <summary>
        /// Opens the help of a domain of the product, with the navigator shown.
        /// </summary>
        /// <param name="domain">The domain of the product to show the help for, e.g. "Ports".</param>
        void Open(string domain);

        /// <summary>
        /// Opens the context help topic of a domain of the product, with the navigator shown.
        /// </summary>
        /// <param name="domain">The domain of the product to show the help for, e.g. "Ports".</param>
        /// <param name="context">The context within the domain, e.g. "Editor".</param>
        void Open(string domain, string context);

        /// <summary>
        /// Opens the context help topic of a domain of the product.
        /// </summary>
        /// <param name="domain">The domain of the product to show the help for, e.g. "Ports".</param>
        /// <param name="context">The context within the domain, e.g. "Editor".</param>
        /// <param name="showNavigator"><see langword="true" /> to show the navigator beside the topic, <see langword="false" /> to show the topic alone.</param>
        void Open(string domain, string context, bool showNavigator);

        /// <summary>
        /// Opens the search of the help of the product.
        /// </summary>
        void Search();

        /// <summary>
        /// Opens the search of the help of a domain of the product.
        /// </summary>
        /// <param name="domain">The domain of the product to search in, e.g. "Ports".</param>
        void Search(string domain);

        /// <summary>
        /// Searches the help of a domain of the product for a text.
        /// </summary>
        /// <param name="domain">The domain of the product to search in, e.g. "Ports".</param>
        /// <param name="searchText">The text to search for.</param>
        void Search(string domain, string searchText);

        /// <summary>
        /// Closes the help window that was opened last, if it is still open.
        /// </summary>
        void Close();

        /// <summary>
        /// Opens the media, e.g. videos, of the help of a domain of the product.
        /// </summary>
        /// <param name="domain">The domain of the product to show the media for, e.g. "Ports".</param>
        void OpenMedia(string domain);
    }
}

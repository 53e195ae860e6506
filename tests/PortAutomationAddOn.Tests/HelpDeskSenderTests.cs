namespace torneTec.Common.Help
{
using System;
using Xunit;

    /// <summary>
    /// Tests of the requests that the <see cref="HelpDeskSender"/> sends to the help desk server through the browser.
    /// </summary>
    public class HelpDeskSenderTests
    {
        /// <summary>
        /// Format item {0} is the requested page. The version and access match the arguments given
        /// to TestCreateHelpDeskAccess below.
        /// </summary>
        private const string Start = "http://localhost:8080/{0}?product=PortAutomation&version=1.2&access=Test";

        /// <summary>
        /// Sends a request and returns the address that the help window was opened with, closing the window.
        /// </summary>
        private static string AddressOf(Action<HelpDeskSender> request)
        {
            var desk = HelpDeskFactory.TestCreateHelpDeskAccess("PortAutomation", 1, 2, "localhost:8080", "Test");
            request(desk);
            try
            {
                // StartInfo.FileName is the address the window was started with. It must be read
                // before Close, which clears HelpWindow.
                return desk.HelpWindow.StartInfo.FileName;
            }
            finally
            {
                // Closing in finally ends the window even when reading the address fails.
                desk.Close();
            }
        }

        /// <summary>
        /// Open sends the context help address, escaping its values, and Open() only the product and the navigator.
        /// </summary>
        [Fact]
        public void OpenSendsTheContextHelpAddress()
        {
            Assert.Equal(string.Format(Start, "open") + "&domain=Ports&context=Quay%20%26%20Crane&navigator=false",
                AddressOf(desk => desk.Open("Ports", "Quay & Crane", false)));
            // Open() passes null domain and context, which are left out, so only the navigator
            // remains.
            Assert.Equal(string.Format(Start, "open") + "&navigator=true", AddressOf(desk => desk.Open()));
        }

        /// <summary>
        /// Search sends the domain and the text, OpenMedia the domain.
        /// </summary>
        [Fact]
        public void SearchAndOpenMediaSendTheirRequests()
        {
            Assert.Equal(string.Format(Start, "search") + "&domain=Ports&text=crane",
                AddressOf(desk => desk.Search("Ports", "crane")));
            Assert.Equal(string.Format(Start, "media") + "&domain=Ports", AddressOf(desk => desk.OpenMedia("Ports")));
        }

        /// <summary>
        /// Close ends the help window; a second Close is harmless.
        /// </summary>
        [Fact]
        public void CloseEndsTheHelpWindow()
        {
            var desk = HelpDeskFactory.TestCreateHelpDeskAccess("PortAutomation", 1, 2, "localhost:8080", "Test");
            desk.Open("Ports", "Editor");
            // The window is kept because Close sets HelpWindow to null.
            var window = desk.HelpWindow;
            desk.Close();
            // The second Close finds no window and must not throw.
            desk.Close();
            Assert.Null(desk.HelpWindow);
            // Waits up to 10 seconds for the ended process to exit.
            Assert.True(window.WaitForExit(10000));
        }
    }
}

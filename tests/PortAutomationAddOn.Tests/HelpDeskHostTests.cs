namespace torneTec.Common.Help
{
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

    /// <summary>
    /// Tests of the add-on as a host loads it from the add-on's own folder.
    /// </summary>
    public class HelpDeskHostTests
    {
        /// <summary>
        /// The example host loads the add-on, which finds its interfaces assembly beside it and opens the context help.
        /// </summary>
        [Fact]
        public async Task HostLoadsTheAddOnAndOpensTheContextHelp()
        {
            // Runs in the test's output folder, where the host and the add-on with its interfaces
            // assembly must lie side by side.
            var start = new ProcessStartInfo("dotnet", "HelpDeskHost.dll PortAutomationAddOn.dll localhost:8080 Ports Editor")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var host = Process.Start(start))
            {
                // Standard error is read concurrently, so that a full error pipe cannot block the
                // host while the test waits for its standard output.
                var error = host.StandardError.ReadToEndAsync();
                var output = await host.StandardOutput.ReadToEndAsync();
                host.WaitForExit();
                // The error output becomes the failure message when the host does not exit
                // cleanly.
                Assert.True(host.ExitCode == 0, await error);
                // The version 1.2 and the access "Example" come from the values the host passes to
                // CreateHelpDeskAccess.
                Assert.Equal("http://localhost:8080/open?product=PortAutomation&version=1.2&access=Example&domain=Ports&context=Editor&navigator=true",
                    output.Trim());
            }
        }
    }
}

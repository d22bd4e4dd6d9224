/*
 * Starts the stub SharePoint front end once for the FrontEnd test collection. It copies the sample
 * content to a temp file, launches the run script with PORT and SHAREPOINT_CONTENT set, and waits
 * until the settings page answers. All tests in the collection share this process and this one
 * content copy, so changes one test makes are seen by later ones. Dispose sends SIGTERM through
 * kill and waits for the process to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace EllaLin.SiteManagement.Tests
{
    /// <summary>
    /// The stand-in SharePoint front end, started with stubs/SharePoint/run on the port that app.config
    /// names, on its own copy of the sample content, for the tests of the "FrontEnd" collection.
    /// </summary>
    public class FrontEnd : IDisposable
    {
        public const string Url = "http://127.0.0.1:18080";

        private readonly Process process;

        public FrontEnd()
        {
            // Five levels up from the test output folder is taken as the top folder that holds
            // stubs.
            string top = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            this.ContentPath = Path.GetTempFileName();
            File.Copy(Path.Combine(top, "stubs/SharePoint/content.xml"), this.ContentPath, true);

            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(top, "stubs/SharePoint/run")) { UseShellExecute = false };
            start.EnvironmentVariables["PORT"] = new Uri(Url).Port.ToString();
            start.EnvironmentVariables["SHAREPOINT_CONTENT"] = this.ContentPath;
            this.process = Process.Start(start);

            // Polls every half second. Once attempt reaches 120 (about a minute) or the process
            // has exited, the filter no longer matches and the WebException leaves the
            // constructor.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        client.DownloadString(Url + "/_layouts/settings.aspx");
                        return;
                    }
                }
                catch (WebException) when (attempt < 120 && !this.process.HasExited)
                {
                    Thread.Sleep(500);
                }
            }
        }

        public string ContentPath { get; private set; }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + this.process.Id).WaitForExit();
            this.process.WaitForExit();
        }
    }

    [CollectionDefinition("FrontEnd")]
    public class FrontEndCollection : ICollectionFixture<FrontEnd>
    {
    }
}

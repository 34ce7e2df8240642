/*
 * Runs the built program as a child dotnet process for each case, after writing its app config and
 * an optional station config beside it. It then checks the exit code, the path a local
 * HttpListener received, and the text on standard output.
 */
namespace TestSOLRERIOAzureConnection.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using Xunit;

    // Runs the program; an HttpListener plays the contact service.
    public class ProgramTests
    {
        private const string URL = "http://127.0.0.1:8089/";

        /// <summary>
        /// With device K4711 the expected path is /K4711; without a station config the expected
        /// path is /12345678. Empty, unreachable and malformed URLs expect exit codes 255, 254 and
        /// 253.
        /// </summary>
        [Theory]
        [InlineData(URL, "K4711", 0, "/K4711", "Program completed successfully.")]
        [InlineData(URL, null, 0, "/12345678", "WARN TestSOLRERIOAzureConnection: Device ID (K#) not configured.")]
        [InlineData("", null, 255, null, "Contact URL missing")]
        [InlineData("http://127.0.0.1:1/", null, 254, null, "WebException")]
        [InlineData("no-url", null, 253, null, "UriFormatException")]
        public void RequestsURLWithDeviceID( string testURL, string deviceID, int exitCode, string path, string logged )
        {
            string dir = AppContext.BaseDirectory;
            File.WriteAllText(dir + "TestSOLRERIOAzureConnection.dll.config",
                $"<configuration><appSettings><add key=\"testURL\" value=\"{testURL}\" /></appSettings></configuration>");
            string station = dir + "Station.config";
            // Deleting first keeps an earlier case's device ID out of cases that expect none;
            // File.Delete does not throw when the file is absent.
            File.Delete(station);
            if (deviceID != null)
                File.WriteAllText(station, $"<Station><DeviceClientInfo><DeviceId>{deviceID}</DeviceId></DeviceClientInfo></Station>");

            using HttpListener listener = new HttpListener();
            listener.Prefixes.Add(URL);
            listener.Start();
            string received = null;
            // Only the first request is captured, so received stays null when the program never
            // connects.
            listener.GetContextAsync().ContinueWith(t =>
            {
                received = t.Result.Request.RawUrl;
                t.Result.Response.Close();
            });

            Process process = Process.Start(new ProcessStartInfo("dotnet", "TestSOLRERIOAzureConnection.dll")
                { WorkingDirectory = dir, RedirectStandardOutput = true });
            // Reading all output before WaitForExit keeps a full pipe buffer from blocking the
            // child.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(exitCode, process.ExitCode);
            Assert.Equal(path, received);
            Assert.Contains(logged, output);
        }
    }
}

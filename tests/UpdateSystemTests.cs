/*
 * Tests the update client against a separately launched update-server process that serves files
 * from a temporary folder. UpdateServerFixture starts that process once for the UpdateSystemTests
 * class and stops it afterwards, and each test calls Offer to lay out the firmware and application
 * files it needs. The tests call the shared UpdateSystemAPI singleton to check for updates,
 * download firmware, unpack an application package, upload a service request and run the daily
 * check. They then assert on the returned codes, on files written in the served folder or in the
 * temp directory, and on raised events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BraleZa;
using Ionic.Zip;
using Veldetro.UpdateSystem;
using Xunit;

namespace FormaticUI.Tests
{
    /// <summary>
    /// Runs the update-server stand-in (stubs/UpdateServer) at the address of the program's config
    /// file, on a folder of its own, for the tests of one class.
    /// </summary>
    public class UpdateServerFixture : IDisposable
    {
        /// <summary>
        /// Four levels up from the test binaries' base directory, so it depends on the build output
        /// staying that deep below the repository.
        /// </summary>
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs"));
        /// <summary>
        /// A new GUID for each fixture, formatted as 32 hex digits with no hyphens, so two runs
        /// never share a served folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "UpdateServer_" + Guid.NewGuid().ToString("N"));
        private readonly Process server;

        public UpdateServerFixture()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono");
            // Three quoted arguments are passed to the server run under mono: its executable, the
            // .config file next to the assembly that defines UpdateSystemAPI, and the folder to
            // serve.
            start.Arguments = "\"" + Path.Combine(Stubs, "UpdateServer", "bin", "Release", "net48", "UpdateServer.exe") + "\" \""
                + typeof(UpdateSystemAPI).Assembly.Location + ".config\" \"" + Folder + "\"";
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            server = Process.Start(start);
            // ReadLine blocks until the server prints its first line, so no test starts before it
            // is listening. The first 9 characters are skipped before the prefix is compared.
            Assert.StartsWith("Update server listening", server.StandardOutput.ReadLine().Substring(9));
            // With stdout redirected, a full pipe would block the server, so the rest of its
            // output is drained. As a background thread it cannot keep the test process alive.
            new Thread(() => server.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        }

        /// <summary>Puts one firmware file and one application package (or the given bytes) in the folder.</summary>
        public void Offer(string firmwareVersion, string applicationVersion, byte[] package = null)
        {
            // The fixture is shared by every test in the class, so each Offer wipes both folders
            // and old versions never linger into the next test.
            foreach (string kind in new[] { "Firmware", "Application" })
            {
                if (Directory.Exists(Path.Combine(Folder, kind))) Directory.Delete(Path.Combine(Folder, kind), true);
                Directory.CreateDirectory(Path.Combine(Folder, kind));
            }
            File.WriteAllText(Path.Combine(Folder, "Firmware", "UniFoilFirmware_" + firmwareVersion + ".hex"), ":00000001FF\n");
            string shipped = Path.Combine(Stubs, "UpdateServer", "bin", "Release", "net48", "Packages", "Application", "FormaticUI_1.1.0.0.zip");
            // With no bytes given, the shipped package is copied under the requested version's
            // file name.
            File.WriteAllBytes(Path.Combine(Folder, "Application", "FormaticUI_" + applicationVersion + ".zip"), package ?? File.ReadAllBytes(shipped));
        }

        public void Dispose()
        {
            // The process is stopped and awaited before its folder is deleted, so the server no
            // longer holds files in it.
            server.Kill();
            server.WaitForExit();
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        }
    }

    public class UpdateSystemTests : IClassFixture<UpdateServerFixture>
    {
        private readonly UpdateServerFixture server;
        /// <summary>
        /// The singleton carries state between tests, such as registered handlers and automatic
        /// checking.
        /// </summary>
        private readonly UpdateSystemAPI updates = UpdateSystemAPI.Instance;

        public UpdateSystemTests(UpdateServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void CheckFindsNewerFirmwareAndApplication()
        {
            server.Offer("10.00", "1000.0");
            List<int> progress = new List<int>();
            // The handler is registered only around this one check, so progress holds this call's
            // reports alone.
            UpdateProgress onProgress = percent => progress.Add(percent);
            updates.RegisterForCheckNewUpdateProgressEvents(onProgress);
            CheckForNewUpdateResult result = updates.CheckForNewUpdates("2.05", "0A-FF");
            updates.UnregisterForCheckNewUpdateProgressEvents(onProgress);

            Assert.Equal(ClientUpdateSvcErrors.SUCCESS, result.ErrorStatus);
            Assert.True(result.IsNewUpdateFound);
            Assert.Equal("2.05", result.oldFirmwareVersion);
            Assert.Equal("10.00", result.newFirmwareVersion);
            // The current application version is not passed in, so it must come from
            // Application.ProductVersion.
            Assert.Equal(Application.ProductVersion, result.oldApplicationVersion);
            Assert.Equal("1000.0", result.newApplicationVersion);
            Assert.Equal(new[] { 10, 25, 50, 75, 100 }, progress);
        }

        [Fact]
        public void CheckFindsNothingWhenTheServerHasNoNewerVersion()
        {
            // The firmware equals the given version and the application is older, so an equal
            // version must not count as newer.
            server.Offer("2.05", "0.9");
            CheckForNewUpdateResult result = updates.CheckForNewUpdates("2.05", "0A-FF");

            Assert.Equal(ClientUpdateSvcErrors.SUCCESS, result.ErrorStatus);
            Assert.False(result.IsNewUpdateFound);
            Assert.Null(result.newFirmwareVersion);
            Assert.Null(result.newApplicationVersion);
        }

        [Fact]
        public void FirmwareUpdateDownloadsTheNewestFirmwareFile()
        {
            server.Offer("10.00", "1000.0");
            // Ordinally "9.50" sorts after "10.00", so this extra file tells a pick by string
            // order from a pick by version order.
            File.WriteAllText(Path.Combine(server.Folder, "Firmware", "UniFoilFirmware_9.50.hex"), "older\n");
            FirmwareUpdateResult result = updates.UpdateFirmware("2.05", "0A-FF");

            Assert.Equal(ClientUpdateSvcErrors.SUCCESS, result.ErrorStatus);
            Assert.Equal("UniFoilFirmware_10.00.hex", Path.GetFileName(result.FirmwarePath));
            Assert.Equal(":00000001FF\n", File.ReadAllText(result.FirmwarePath));
        }

        [Fact]
        public void ApplicationUpdateUnpacksThePackageAndStartsItsUpdater()
        {
            string updaterLog = Path.Combine(Path.GetTempPath(), "VeldeTro_UniPrinter", "Extract", "AppUpdater", "AppUpdater.log");
            server.Offer("10.00", "1000.0");
            File.Delete(updaterLog);

            Assert.Equal(ClientUpdateSvcErrors.SUCCESS, updates.UpdateApplication("2.05", "0A-FF"));
            // The updater's log appears only after UpdateApplication returns, so the test polls up
            // to 100 times at 100 ms, about 10 seconds.
            for (int i = 0; i < 100 && !File.Exists(updaterLog); i++) Thread.Sleep(100);
            Assert.EndsWith("update of " + Application.ExecutablePath + " from FormaticUI_1000.0.zip", File.ReadAllText(updaterLog).Trim());
        }

        [Fact]
        public void ServiceRequestIsStoredOnTheServerWithTheLogs()
        {
            // A unique marker lets the test find this run's log line inside the uploaded archive.
            string marker = "service " + Guid.NewGuid().ToString("N");
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, marker);

            Assert.Equal(ClientUpdateSvcErrors.SUCCESS, updates.UploadServiceRequest("2.05", "0A-FF",
                "Anna", "Main Street 1", "anna@example.org", "0123", "SN-42", "Foil does not feed"));

            // In this class only this test uploads, and Offer leaves ServiceRequests alone, so
            // exactly one request folder is expected.
            string request = Assert.Single(Directory.GetDirectories(Path.Combine(server.Folder, "ServiceRequests")));
            string text = File.ReadAllText(Path.Combine(request, "Request.txt"));
            Assert.Contains("Printer serial number: SN-42", text);
            Assert.Contains("Issue: Foil does not feed", text);
            Assert.Contains("Firmware ID: 0A-FF", text);
            string software = Assert.Single(Directory.GetFiles(request, "VeldetroLog_*.zip"));
            Assert.Single(Directory.GetFiles(request, "UniFoilPrinterLog_*.zip"));
            using (ZipFile zip = ZipFile.Read(software))
            {
                Assert.Contains(zip.Entries, entry => entry.FileName.EndsWith("_Info.log")
                    && new StreamReader(entry.OpenReader()).ReadToEnd().Contains(marker));
            }
        }

        [Fact]
        public void DailyCheckRaisesItsEventWithTheNumberOfUpdates()
        {
            server.Offer("10.00", "1000.0");
            updates.FirmwareVersion = "2.05";
            updates.FirmwareUniqueID = "0A-FF";
            // A last check two days back makes the daily check due as soon as automatic checking
            // is switched on.
            Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1 = DateTime.Now.AddDays(-2);
            int found = 0;
            // The event may be raised on a timer thread, so the test waits on this handle rather
            // than polling found.
            ManualResetEvent raised = new ManualResetEvent(false);
            AutoUpdateCheckEvent onCheck = count => { found = count; raised.Set(); };
            updates.RegisterForEvents(ClientSystemEvents.AUTOCHECKUPDATE, onCheck);
            updates.AutomaticUpdateChecking = true;

            Assert.True(raised.WaitOne(20000));
            updates.UnregisterForEvents(ClientSystemEvents.AUTOCHECKUPDATE, onCheck);
            // Off again, as the other tests expect: its check saves the settings from a timer thread.
            updates.AutomaticUpdateChecking = false;
            // Both firmware 10.00 and application 1000.0 are newer than the given versions, so the
            // count is 2.
            Assert.Equal(2, found);
            Assert.True(Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1 > DateTime.Now.AddMinutes(-1));
        }

        [Fact]
        public void CorruptApplicationPackageIsRejected()
        {
            byte[] shipped = File.ReadAllBytes(Path.Combine(UpdateServerFixture.Stubs, "UpdateServer", "bin", "Release", "net48", "Packages", "Application", "FormaticUI_1.1.0.0.zip"));
            // Only the first half of the package's bytes is offered, so the archive is truncated
            // and must be rejected.
            server.Offer("10.00", "1000.0", shipped.Take(shipped.Length / 2).ToArray());

            Assert.Equal(ClientUpdateSvcErrors.INVALIDUPDATE, updates.UpdateApplication("2.05", "0A-FF"));
        }
    }

    /// <summary>
    /// This class has no server fixture.
    /// </summary>
    public class UpdateSystemWithoutServerTests
    {
        [Fact]
        public void EveryJobReportsTheServerNotConnected()
        {
            UpdateSystemAPI updates = UpdateSystemAPI.Instance;
            // The check reports NO_INTERNET, while the other three jobs report SERVERNOTCONNECTED.
            Assert.Equal(ClientUpdateSvcErrors.NO_INTERNET, updates.CheckForNewUpdates("2.05", "0A-FF").ErrorStatus);
            Assert.Equal(ClientUpdateSvcErrors.SERVERNOTCONNECTED, updates.UpdateFirmware("2.05", "0A-FF").ErrorStatus);
            Assert.Equal(ClientUpdateSvcErrors.SERVERNOTCONNECTED, updates.UpdateApplication("2.05", "0A-FF"));
            Assert.Equal(ClientUpdateSvcErrors.SERVERNOTCONNECTED, updates.UploadServiceRequest("2.05", "0A-FF",
                "Anna", "Main Street 1", "anna@example.org", "0123", "SN-42", "Foil does not feed"));
        }
    }
}

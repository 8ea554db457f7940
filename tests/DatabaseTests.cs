/*
 * Checks the templates database through VeldetroDataApi after a shared fixture has run the install
 * script, with all tests of the class sharing one database. InstalledDatabase first asserts that
 * LocalApplicationData lies under the temp folder and only then installs, so a run that is not
 * isolated fails before anything is written. The material tests read the materials of the five
 * foils, add, change and delete a throwaway material, and run Install again to check that changes
 * outlive a reinstall. Only the change to Ruby on foil A is left behind, and it stays inside the
 * ranges that the first test checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using VeldetroDataLib1;
using Xunit;

namespace FormaticUI.Tests
{
    /// <summary>
    /// The templates database as the installer leaves it. test.sh gives the test run a
    /// LocalApplicationData of its own (XDG_DATA_HOME under Mono), where the logs, the settings and
    /// the database all go, and installs the database there before the tests, as an installer
    /// would; running the installer again keeps it.
    /// </summary>
    public class InstalledDatabase
    {
        public InstalledDatabase()
        {
            // This guard comes before Install, so a test run that would reach the real user folder
            // fails without running the script.
            Assert.StartsWith(Path.GetTempPath(), Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
            Install();
        }

        public void Install()
        {
            // The script is found by going four folders up from the test output folder and into
            // Formatic.UserInterface/Databases.
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..",
                "Formatic.UserInterface", "Databases", "install.sh"));
            // The path is quoted so that a space in it stays part of one argument to bash, and
            // UseShellExecute false starts bash directly.
            using (Process install = Process.Start(new ProcessStartInfo("bash", "\"" + script + "\"") { UseShellExecute = false }))
            {
                install.WaitForExit();
                // A non-zero exit fails the fixture, and with it every test in the class.
                Assert.Equal(0, install.ExitCode);
            }
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit create one InstalledDatabase for the whole class, so the install
    /// runs once before these tests and again only where a test calls Install.
    /// </summary>
    public class MaterialSettingsTests : IClassFixture<InstalledDatabase>
    {
        private static readonly string[] Foils = { "A", "B", "C", "D", "E" };
        private readonly InstalledDatabase mDatabase;

        public MaterialSettingsTests(InstalledDatabase database)
        {
            mDatabase = database;
        }

        private static Dictionary<string, int> Settings(int torque, int burnTime, int printSpeed, int motorSpeed, int torqueSpine, int tempAlpha, int tempCenter, int calibration)
        {
            return new Dictionary<string, int>
            {
                { "Torque", torque }, { "BurnTime", burnTime }, { "PrintSpeed", printSpeed }, { "MotorSpeed", motorSpeed },
                { "TorqueSpine", torqueSpine }, { "TempAlpha", tempAlpha }, { "TempCenter", tempCenter }, { "UsePrintheadCalibration", calibration }
            };
        }

        [Fact]
        public void EveryFoilHasTheProgramsMaterialsWithSettingsThePrinterAccepts()
        {
            // Assert.Equal on arrays also compares order, so the materials must come back in
            // exactly this order for every foil.
            string[] named = { "Aluminium", "Graphite", "Quartz", "Azur", "Ruby", "Gold", "Bordeaux", "DarkGreen", "DarkBlue", "Black", "PUCoatedMaterial", "Leather", "Matt", "Custom" };
            foreach (string foil in Foils)
            {
                string[] materials = VeldetroDataApi.GetMaterialNames(foil);
                Assert.Equal(named, materials);
                foreach (string material in materials)
                {
                    Dictionary<string, int> s = VeldetroDataApi.GetMaterialPrintingSettings(material, foil);
                    // The ranges of PrinterBackend and of the settings form.
                    Assert.InRange(s["Torque"], 0, 240);
                    Assert.InRange(s["TorqueSpine"], 0, 240);
                    Assert.InRange(s["BurnTime"], 300, 2500);
                    Assert.InRange(s["PrintSpeed"], 5, 25);
                    Assert.InRange(s["MotorSpeed"], 10, 90);
                    Assert.InRange(s["TempAlpha"], 0, 1000);
                    Assert.InRange(s["TempCenter"], 0, 100);
                    Assert.InRange(s["UsePrintheadCalibration"], 0, 1);
                }
            }
        }

        [Fact]
        public void AMaterialIsAddedChangedAndDeletedForItsFoilOnly()
        {
            string name = "Test " + Guid.NewGuid().ToString("N");
            Assert.True(VeldetroDataApi.AddMaterial(name, "B"));
            Assert.Equal(name, VeldetroDataApi.GetMaterialNames("B").Last());
            Assert.DoesNotContain(name, VeldetroDataApi.GetMaterialNames("C"));
            // A new material is expected to start with these default values: Torque 120, BurnTime
            // 1000, PrintSpeed 15, MotorSpeed 50, TorqueSpine 100, TempAlpha 500, TempCenter 50,
            // calibration off.
            Assert.Equal(Settings(120, 1000, 15, 50, 100, 500, 50, 0), VeldetroDataApi.GetMaterialPrintingSettings(name, "B"));

            Dictionary<string, int> changed = Settings(200, 2400, 20, 80, 180, 900, 90, 1);
            VeldetroDataApi.UpdateValues(name, "B", changed);
            Assert.Equal(changed, VeldetroDataApi.GetMaterialPrintingSettings(name, "B"));

            Assert.True(VeldetroDataApi.DeleteMaterial(name, "B"));
            Assert.DoesNotContain(name, VeldetroDataApi.GetMaterialNames("B"));
            // Once the material is deleted, asking for its settings gives an empty dictionary
            // rather than an exception.
            Assert.Empty(VeldetroDataApi.GetMaterialPrintingSettings(name, "B"));
        }

        [Fact]
        public void ChangingAMaterialLeavesItsOtherFoilsAndSurvivesAnotherInstall()
        {
            Dictionary<string, int> before = VeldetroDataApi.GetMaterialPrintingSettings("Ruby", "D");
            Dictionary<string, int> changed = Settings(60, 700, 8, 30, 40, 100, 10, 1);
            VeldetroDataApi.UpdateValues("Ruby", "A", changed);

            // The reinstall runs between the change and the checks, so the checks fail if the
            // script overwrites an existing database.
            mDatabase.Install();

            Assert.Equal(changed, VeldetroDataApi.GetMaterialPrintingSettings("Ruby", "A"));
            Assert.Equal(before, VeldetroDataApi.GetMaterialPrintingSettings("Ruby", "D"));
            // Graphite on the same foil must keep values that differ from the new ones, so
            // UpdateValues may touch only the named material.
            Assert.NotEqual(changed, VeldetroDataApi.GetMaterialPrintingSettings("Graphite", "A"));
        }

        [Fact]
        public void AnExistingMaterialIsNotAddedAgainAndAMissingOneIsNotDeleted()
        {
            Dictionary<string, int> gold = VeldetroDataApi.GetMaterialPrintingSettings("Gold", "C");
            Assert.False(VeldetroDataApi.AddMaterial("Gold", "C"));
            // With an expected value, Assert.Single counts the items equal to "Gold", so the
            // refused add must not have left a second row.
            Assert.Single(VeldetroDataApi.GetMaterialNames("C"), "Gold");
            Assert.Equal(gold, VeldetroDataApi.GetMaterialPrintingSettings("Gold", "C"));

            Assert.False(VeldetroDataApi.DeleteMaterial("No such material", "C"));
            // F is not one of the foils, so this delete finds nothing and must leave Gold on foil
            // C in place.
            Assert.False(VeldetroDataApi.DeleteMaterial("Gold", "F"));
            Assert.Contains("Gold", VeldetroDataApi.GetMaterialNames("C"));
        }
    }
}

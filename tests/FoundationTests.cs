/*
 * Tests the logger, the unit converter, the CSV helper, the bit array and the help table of
 * contents through their APIs, each against files it writes itself. The log and CSV tests put a
 * fresh GUID in their text or file name, so lines left by earlier runs in shared files cannot make
 * them pass. The help test overwrites the table of contents beside the test binary and afterwards
 * restores it, or deletes it when it was not there before.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraleZa;
using Veldetro.HelpSystem;
using Veldetro.Utility;
using Veldetro.Utility.BitArray;
using Veldetro.Utility.UnitConverter;
using Xunit;

namespace FormaticUI.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void EachLevelIsWrittenToItsOwnFileAndToTheGeneralLog()
        {
            // The logger is shared, and its files build up over runs, so every check looks for
            // this run's marker.
            VeldetroLogger log = VeldetroLogger.Instance;
            string marker = Guid.NewGuid().ToString("N");
            log.AddMessageToLog(LogType.INFO, "info " + marker);
            log.AddMessageToLog(LogType.ConsoleErrorMode, "error " + marker);
            // DEBUG messages are expected in a separate _Warning file, whose name comes from the
            // general log's name by replacing ".log", and not in the error log.
            log.AddMessageToLog(LogType.DEBUG, "warning " + marker);

            string dir = VeldetroLogger.path;
            string general = File.ReadAllText(Path.Combine(dir, VeldetroLogger.genLog));
            string info = File.ReadAllText(Path.Combine(dir, VeldetroLogger.infoLog));
            string error = File.ReadAllText(Path.Combine(dir, VeldetroLogger.errLog));
            string warning = File.ReadAllText(Path.Combine(dir, VeldetroLogger.genLog.Replace(".log", "_Warning.log")));

            Assert.Contains("info " + marker, general);
            Assert.Contains("error " + marker, general);
            Assert.Contains("info " + marker, info);
            Assert.DoesNotContain("error " + marker, info);
            Assert.Contains("error " + marker, error);
            Assert.Contains("ERROR", error);
            Assert.Contains("warning " + marker, warning);
            Assert.DoesNotContain("warning " + marker, error);
        }
    }

    public class UtilityTests
    {
        [Fact]
        public void UnitsConvertBetweenInchesMillimetresAndDots()
        {
            // The expected values rest on 300 dots per inch and 25.4 mm per inch, for example 25.4
            // mm → 1 inch → 300 dots, each compared to 6 decimal places.
            Assert.Equal(300, UnitConverterAPI.inchesToDots(1), 6);
            Assert.Equal(25.4, UnitConverterAPI.DotsToMM(300), 6);
            Assert.Equal(300, UnitConverterAPI.mmToDots(25.4), 6);
            Assert.Equal(2, UnitConverterAPI.mmToInch(50.8), 6);
            Assert.Equal(50.8, UnitConverterAPI.inchsTomm(2), 6);
            Assert.Equal(0.5, UnitConverterAPI.DotsToinches(150), 6);
        }

        [Fact]
        public void CsvFileIsCreatedChangedSavedAndReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            UtilityAPI api = UtilityAPI.Instance;
            object csv = api.CreateNewCsvFile(file);
            csv = api.AddNewKeyName(csv, "Name");
            csv = api.AddNewKeyName(csv, "Title");
            // Adding "Name" a second time must be ignored, since the saved header holds only two
            // keys.
            csv = api.AddNewKeyName(csv, "Name");
            // The arguments are row, column and value: Anna and Poems fill row 0, and Ben fills
            // only column 0 of row 1.
            csv = api.SetValueAtIndex(csv, 0, 0, "Anna");
            csv = api.SetValueAtIndex(csv, 0, 1, "Poems");
            csv = api.SetValueAtIndex(csv, 1, 0, "Ben");
            api.SaveChangesToCsvFile(csv);

            // The unfilled second cell of Ben's row is written without a trailing comma.
            Assert.Equal(new[] { "Name,Title", "Anna,Poems", "Ben" }, File.ReadAllLines(file));
            object read = api.LoadCsvFile(file);
            Assert.Equal(2, api.GetKeyNameCount(read));
            Assert.Equal(2, api.GetRowCount(read));
            Assert.Equal("Poems", api.GetValueAtIndex(read, 0, 1));
            // Index 2 is past the two keys, and the API returns null instead of throwing.
            Assert.Null(api.GetKeyNameAtIndex(read, 2));
            read = api.SetKeyNameAtIndex(read, 1, "Book");
            // Removing all rows keeps the header, so the key renamed just before must still read
            // "Book".
            read = api.DeleteAllRows(read);
            Assert.Equal(0, api.GetRowCount(read));
            Assert.Equal("Book", api.GetKeyNameAtIndex(read, 1));
            File.Delete(file);
        }

        [Fact]
        public void CsvRejectsOtherExtensionsAndMissingFiles()
        {
            // A file without the .csv extension and a missing .csv file both give null, and a null
            // CSV counts as 0 rows.
            Assert.Null(UtilityAPI.Instance.CreateNewCsvFile(Path.Combine(Path.GetTempPath(), "x.txt")));
            Assert.Null(UtilityAPI.Instance.LoadCsvFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv")));
            Assert.Equal(0, UtilityAPI.Instance.GetRowCount(null));
        }

        [Fact]
        public void BitArrayKeepsTheMostSignificantBitFirst()
        {
            // Bit 0 is the high bit of the first byte and bit 15 the low bit of the second byte,
            // so setting bit 1 turns 0x80 into 0xC0.
            BitArrayAPI bits = new BitArrayAPI(new byte[] { 0x80, 0x01 });
            Assert.True(bits[0]);
            Assert.False(bits[1]);
            Assert.True(bits[15]);
            bits[1] = true;
            Assert.Equal(new byte[] { 0xC0, 0x01 }, bits.GetBytes());
            // A BitArrayAPI built from a count of bits instead of from bytes gives null from
            // GetBytes.
            Assert.Null(new BitArrayAPI(12).GetBytes());
        }
    }

    public class HelpSystemTests
    {
        [Fact]
        public void TableOfContentsBuildsNestedTopics()
        {
            // The help system appends "Help\" to BaseDirectory as it is, as here.
            string help = AppDomain.CurrentDomain.BaseDirectory + "Help";
            Directory.CreateDirectory(help);
            string toc = help + "/UnbindHelp_TOC.hhc";
            // Whatever table of contents is already there is kept so that the finally block can
            // put it back.
            bool existed = File.Exists(toc);
            string old = existed ? File.ReadAllText(toc) : null;
            // Two nested UL lists describe a root topic Guide holding one child, Printing, and the
            // Local paths use backslashes.
            File.WriteAllLines(toc, new[] {
                "<UL>", "<LI> <OBJECT type=\"text/sitemap\">",
                "<param name=\"Name\" value=\"Guide\">", "<param name=\"Local\" value=\"HelpFiles\\Title.htm\">", "</OBJECT>",
                "<UL>", "<LI> <OBJECT type=\"text/sitemap\">",
                "<param name=\"Name\" value=\"Printing\">", "<param name=\"Local\" value=\"HelpFiles\\Print.htm\">", "</OBJECT>",
                "</UL>", "</UL>" });
            try
            {
                TreeView view = new TreeView();
                HelpSystemAPI.Instance.GetToc(ref view);
                TreeNode root = Assert.Single(view.Nodes.Cast<TreeNode>());
                Assert.Equal("Guide", root.Text);
                TreeNode child = Assert.Single(root.Nodes.Cast<TreeNode>());
                Assert.Equal("Printing", child.Text);
                // The returned topic path keeps the backslashes of the Local value after the Help
                // folder.
                Assert.EndsWith("Help\\HelpFiles\\Print.htm", HelpSystemAPI.Instance.GetHelpTopic(child));
            }
            finally
            {
                if (existed) File.WriteAllText(toc, old); else File.Delete(toc);
            }
        }
    }
}

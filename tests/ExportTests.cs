/*
 * Runs Exporter and DatabaseAccess against the sample database. xUnit builds a new instance per
 * test, so each test gets its own random temporary folder, with Export inside it and the log
 * beside it. SampleDatabase also acts as the host that records the inserted luminaire.
 */
using System.IO;
using Dial.PlugIns.Models;
using Dial.PlugIns.Standard.Offline.Controller;
using Dial.PlugIns.Standard.Offline.DataAccess;
using Dial.PlugIns.Standard.Offline.Export;
using Xunit;

namespace Tests
{
    public class ExportTests
    {
        private readonly SampleDatabase _host = new SampleDatabase();
        private readonly DatabaseAccess _database;
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string _export;
        private readonly Exporter _exporter;

        public ExportTests()
        {
            _database = _host.Open();
            // "Brand" and "Series" take the place of the two group labels in datasheets.
            var config = new LocalizedConfiguration { Group1DisplayName = "Brand", Group2DisplayName = "Series", ExportDirectory = _export = Path.Combine(_directory, "Export") };
            _exporter = new Exporter(_database, config, new LoggingController(Path.Combine(_directory, "Offline.log")));
        }

        [Fact]
        public void LuminaireIsSentToHostByNodeId()
        {
            // Node id 102 belongs to the article with id 2, as the assertions below require.
            _database.SendToRalneren(102);

            Assert.Equal("Downlight Square", _host.InsertedName);
            Assert.Equal(_database.GetFilePath(_database.Articles[2], ".ldt"), _host.InsertedPhotometryFile);
            Assert.True(File.Exists(_host.InsertedPhotometryFile));
        }

        [Fact]
        public void PhotometryIsCopied()
        {
            _exporter.ExportPhotometry(_database.Articles[2]);

            Assert.Equal(File.ReadAllText(_database.GetFilePath(_database.Articles[2], ".ldt")), File.ReadAllText(Path.Combine(_export, "DL-100.ldt")));
        }

        [Fact]
        public void DatasheetListsFilledDetailsUnderGroupNames()
        {
            _exporter.ExportDatasheet(_database.Articles[2]);

            // Only rows with values appear, in generator order; Power 18 prints as "18 W".
            var expected = new[]
            {
                "Article number: DL-100", "Name: Downlight Square", "Brand: Lumo", "Series: Quadra", "Product type: Downlight",
                "Mounting type: Surface", "Power: 18 W", "Luminous flux: 2000 lm", "Light colour: 4000 K", "IP: IP20"
            };
            Assert.Equal(expected, File.ReadAllLines(Path.Combine(_export, "DL-100.txt")));
        }

        [Fact]
        public void MissingFileIsLoggedNotThrown()
        {
            // No PL-300.xml lies beside the sample table, so File.Copy throws. The log can still
            // be written because Export had already created the folder that holds it.
            _exporter.ExportIesXml(_database.Articles[3]);

            Assert.False(File.Exists(Path.Combine(_export, "PL-300.xml")));
            Assert.Contains("PL-300.xml", File.ReadAllText(Path.Combine(_directory, "Offline.log")));
        }
    }
}

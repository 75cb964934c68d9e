/*
 * Checks ExportSettings end to end: its defaults, how choosing a format swaps the format settings
 * object, the XML round trip, validation messages and path migration. The three helpers work
 * together: Save puts the saved element in a new document, Load reads it back with every element
 * required, and Messages reduces Validate to its texts. Each test builds its own settings, so none
 * depends on the state another leaves.
 */
using CECommon;
using CECommon.Structures;
using CEConnectorGeneral.Settings;
using System.Linq;
using System.Text;
using Xunit;

namespace CEConnectorGeneral.Tests
{
    /// <summary>
    /// One test a job, through ExportSettings as the host uses it.
    /// </summary>
    public class ExportSettingsTests
    {
        /// <summary>
        /// Makes the saved element the document's root, which is the shape Load reads through
        /// DocumentElement.
        /// </summary>
        private static System.Xml.XmlDocument Save(ExportSettings settings)
        {
            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
            xml.AppendChild(settings.SaveToXml(xml));
            return xml;
        }

        /// <summary>
        /// Loads into a new instance with optional false, so each round trip also checks that every
        /// required element was written. The cast needs LoadFromXml to return an ExportSettings.
        /// </summary>
        private static ExportSettings Load(System.Xml.XmlDocument xml)
        {
            return (ExportSettings)new ExportSettings().LoadFromXml(xml.DocumentElement, false);
        }

        /// <summary>
        /// Keeps the messages in the order Validate gives them, so tests can compare whole arrays.
        /// </summary>
        private static string[] Messages(ExportSettings settings)
        {
            return settings.Validate().Select(vr => vr.Message).ToArray();
        }

        [Fact]
        public void NewSettingsCarryTheirDefaults()
        {
            ExportSettings settings = new ExportSettings();

            Assert.Equal("General Export Settings", settings.Name);
            Assert.Equal(Encoding.UTF8.EncodingName, settings.FileEncoding);
            Assert.Equal(ExportSettings.GeneralExportFormats.TextFile, settings.GeneralExportType);
            ExportTypeSettingsText text = Assert.IsType<ExportTypeSettingsText>(settings.ExportTypeSettings);
            Assert.Equal(",", text.Separator);
            Assert.Equal(".csv", text.FileExtension);
        }

        [Fact]
        public void ChoosingTheFormatSwapsTheFormatSettingsOnlyOnAChange()
        {
            ExportSettings settings = new ExportSettings();

            // Setting the same format a second time must keep both the instance and its
            // XslFileName. Only switching to another format replaces the format settings.
            settings.GeneralExportType = ExportSettings.GeneralExportFormats.Xml;
            ExportTypeSettingsXml xmlSettings = Assert.IsType<ExportTypeSettingsXml>(settings.ExportTypeSettings);
            xmlSettings.XslFileName = "transform.xsl";
            settings.GeneralExportType = ExportSettings.GeneralExportFormats.Xml;
            Assert.Same(xmlSettings, settings.ExportTypeSettings);
            Assert.Equal("transform.xsl", xmlSettings.XslFileName);

            settings.GeneralExportType = ExportSettings.GeneralExportFormats.TextFile;
            Assert.IsType<ExportTypeSettingsText>(settings.ExportTypeSettings);
        }

        [Fact]
        public void SavedSettingsLoadBackWithFormatSettingsAndFieldLinks()
        {
            // Name, encoding and format differ from the defaults the first test asserts, so a
            // value lost in the round trip shows up as a mismatch rather than passing by chance.
            ExportSettings settings = new ExportSettings
            {
                Name = "Invoices",
                FileEncoding = Encoding.Unicode.EncodingName,
                IsOverwrite = true,
                IsRequireFolderExists = true,
                ParseValuesAsText = true,
                ExportFileName = "invoices",
                ExportFolder = "/data/export",
                ExportDestination = ExportSettings.ExportDestinations.Documents,
                ExportContentType = ExportSettings.ExportContentTypes.Separate,
                GeneralExportType = ExportSettings.GeneralExportFormats.Xml
            };
            settings.DocumentContentType.FieldLinks.Add(new FieldLink { Name = "Number" });
            settings.DocumentContentType.FieldLinks.Add(new FieldLink { Name = "Total" });
            ExportTypeSettingsXml xmlSettings = (ExportTypeSettingsXml)settings.ExportTypeSettings;
            xmlSettings.IsXslEnabled = true;
            xmlSettings.XslFileName = "/data/invoice.xsl";

            ExportSettings loaded = Load(Save(settings));

            Assert.Equal("Invoices", loaded.Name);
            Assert.Equal(Encoding.Unicode.EncodingName, loaded.FileEncoding);
            Assert.True(loaded.IsOverwrite);
            Assert.True(loaded.IsRequireFolderExists);
            Assert.True(loaded.ParseValuesAsText);
            Assert.Equal("invoices", loaded.ExportFileName);
            Assert.Equal("/data/export", loaded.ExportFolder);
            Assert.Equal(ExportSettings.ExportDestinations.Documents, loaded.ExportDestination);
            Assert.Equal(ExportSettings.ExportContentTypes.Separate, loaded.ExportContentType);
            Assert.Equal(ExportSettings.GeneralExportFormats.Xml, loaded.GeneralExportType);
            Assert.Equal(new[] { "Number", "Total" }, loaded.DocumentContentType.FieldLinks.Select(fl => fl.Name));
            ExportTypeSettingsXml loadedXml = Assert.IsType<ExportTypeSettingsXml>(loaded.ExportTypeSettings);
            Assert.True(loadedXml.IsXslEnabled);
            Assert.Equal("/data/invoice.xsl", loadedXml.XslFileName);

            // The text values are set on the object the switch creates, because switching away
            // from Xml replaces the format settings.
            settings.GeneralExportType = ExportSettings.GeneralExportFormats.TextFile;
            ExportTypeSettingsText text = (ExportTypeSettingsText)settings.ExportTypeSettings;
            text.IsIncludeHeaderRow = true;
            text.IsIncludeFieldNames = true;
            text.IsAddDoubleQuotes = true;
            text.IsAppendToExistingFile = true;
            text.IsTableSeparation = true;
            text.Separator = ";";
            System.Xml.XmlDocument xml = Save(settings);
            // The stored extension is edited to lack its leading dot, and the assertion below
            // expects ".txt" after loading. A stored extension without a dot therefore gains one
            // on load.
            xml.DocumentElement.SelectSingleNode("ExportFormatSettings/FileExtension").InnerText = "txt";

            ExportTypeSettingsText loadedText = Assert.IsType<ExportTypeSettingsText>(Load(xml).ExportTypeSettings);

            Assert.True(loadedText.IsIncludeHeaderRow);
            Assert.True(loadedText.IsIncludeFieldNames);
            Assert.True(loadedText.IsAddDoubleQuotes);
            Assert.True(loadedText.IsAppendToExistingFile);
            Assert.True(loadedText.IsTableSeparation);
            Assert.Equal(";", loadedText.Separator);
            Assert.Equal(".txt", loadedText.FileExtension);
        }

        [Fact]
        public void ValidationReportsWhatStopsAnExport()
        {
            // A single space counts as empty for the folder, just as the empty string does for the
            // file name. The folder message comes first.
            ExportSettings settings = new ExportSettings { ExportFolder = " ", ExportFileName = "" };
            Assert.Equal(new[] { "Exportfolder cannot be empty", "ExportFileName cannot be empty" }, Messages(settings));

            // With destination Documents, the same blank folder and name give no messages at all,
            // so these two checks depend on the destination.
            settings.ExportDestination = ExportSettings.ExportDestinations.Documents;
            Assert.Empty(Messages(settings));

            settings.GeneralExportType = ExportSettings.GeneralExportFormats.Xml;
            ((ExportTypeSettingsXml)settings.ExportTypeSettings).IsXslEnabled = true;
            // "Total" is a valid XML name. "1 bad" is not, because an XML name cannot start with a
            // digit or contain a space.
            settings.DocumentContentType.FieldLinks.Add(new FieldLink { Name = "Total" });
            settings.DocumentContentType.FieldLinks.Add(new FieldLink { Name = "1 bad" });
            string[] messages = Messages(settings);

            // The XSL check is reported before the field check. Only the start of the field
            // message is compared, so its wording after the name is free.
            Assert.Equal(2, messages.Length);
            Assert.Equal("Xsl transformation enabled but no file set", messages[0]);
            Assert.StartsWith("Field 1 bad is not a valid xml name", messages[1]);
        }

        [Fact]
        public void MigrationMovesThePathsToTheNewFolder()
        {
            // ExportFileName also starts with /old yet stays unchanged below, so migration moves
            // only the folder and the XSL file path.
            ExportSettings settings = new ExportSettings
            {
                ExportFolder = "/old/export",
                ExportFileName = "/old/name",
                GeneralExportType = ExportSettings.GeneralExportFormats.Xml
            };
            ExportTypeSettingsXml xmlSettings = (ExportTypeSettingsXml)settings.ExportTypeSettings;
            xmlSettings.XslFileName = "/old/transform.xsl";

            // Trace: "/old/export" starts with "/old", so it becomes "/new" + "/export".
            settings.Migrate(new ConfigMigration("/old", "/new"));

            Assert.Equal("/new/export", settings.ExportFolder);
            Assert.Equal("/old/name", settings.ExportFileName);
            Assert.Equal("/new/transform.xsl", xmlSettings.XslFileName);

            xmlSettings.XslFileName = " ";
            // ConfigMigration alone would turn " " into "/new" + "" = "/new", since " " starts
            // with the old folder. The expected " " shows that ExportSettings leaves a blank
            // XslFileName out of migration.
            settings.Migrate(new ConfigMigration(" ", "/new"));
            Assert.Equal(" ", xmlSettings.XslFileName);
        }
    }
}

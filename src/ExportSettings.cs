/*
 * Holds the settings for a general export: destination, folder and file name, encoding, content
 * type, and a format-specific settings object that is either text or XML. Changing
 * GeneralExportType swaps ExportTypeSettings to the matching class. SaveToXml writes each field as
 * a child element and then appends the format settings. LoadFromXml reads the same names back, and
 * it sets GeneralExportType before ExportTypeSettings parses its nested element, so the right
 * class reads it. Validate collects problems from this profile, from the format settings and, for
 * XML output, from the field names.
 */
using CECommon;
using CECommon.Interfaces;
using CECommon.Structures;
using System;
using System.ComponentModel;
using System.Text;

namespace CEConnectorGeneral.Settings
{
    /// <summary>
    /// Persisted through SaveToXml and LoadFromXml, and checked through Validate, which returns
    /// problems as a list rather than throwing.
    /// </summary>
    [Serializable]
    public class ExportSettings : CECommon.Settings.SettingsProfile, CECommon.Interfaces.IValidate, CECommon.Interfaces.IExportSettings, CECommon.Interfaces.IMigrate
    {
        /// <summary>
        /// The Description texts give the display wording for each member; the same holds for the
        /// two enums below.
        /// </summary>
        public enum ExportContentTypes
        {
            [Description("One file per message or file")]
            Combined,
            [Description("One file per document")]
            Separate
        }
        public enum GeneralExportFormats
        {
            [Description("Text file")]
            TextFile,
            [Description("Xml document")]
            Xml
        }

        public enum ExportDestinations
        {
            [Description("File System")]
            FileSystem,
            [Description("Document collection")]
            Documents
        }
                
        /// <summary>
        /// Stored as its integer value, like the other enums here.
        /// </summary>
        public ExportContentTypes ExportContentType { get; set; }

        /// <summary>
        /// Text output is the default for GeneralExportType because its zero member is TextFile,
        /// and the text settings created here match it. The encoding is kept as the encoding's
        /// display name, not as an Encoding object.
        /// </summary>
        public ExportSettings()
        {
            Name = "General Export Settings";
            DocumentContentType = new CEContentType();
            FileEncoding = Encoding.UTF8.EncodingName;
            ExportTypeSettings = new ExportTypeSettingsText();                                   
        }

        private IExportSettingsGeneralType exportTypeSettings;
        /// <summary>
        /// The lazy getter means a read never returns null. Save, load, validate and migrate can
        /// call through it directly; if null was assigned, the next read puts a fresh text settings
        /// object in its place.
        /// </summary>
        public IExportSettingsGeneralType ExportTypeSettings
        {
            get
            {
                if (exportTypeSettings == null)
                {
                    exportTypeSettings = new ExportTypeSettingsText();
                }
                return exportTypeSettings;
            }
            set
            {
                exportTypeSettings = value;
            }
        }

        private GeneralExportFormats generalExportType;
        public GeneralExportFormats GeneralExportType
        {
            get
            {
                return generalExportType;
            }
            set
            {
                // Assigning the current value does nothing, so the existing format settings and
                // their options survive.
                if (generalExportType != value)
                {
                    generalExportType = value;
                    switch (value)
                    {
                        case GeneralExportFormats.TextFile:
                            // The existing object is kept only if it is already of the right
                            // class. For example, switching Xml to TextFile creates a new text
                            // object with "," and ".csv", so any earlier XSL options are dropped.
                            ExportTypeSettings = ExportTypeSettings is ExportTypeSettingsText ? ExportTypeSettings : new ExportTypeSettingsText();
                            break;
                        case GeneralExportFormats.Xml:
                            ExportTypeSettings = ExportTypeSettings is ExportTypeSettingsXml ? ExportTypeSettings : new ExportTypeSettingsXml();
                            break;
                    }

                }
            }
        }

        #region IExportSettings Members

        public string FileEncoding { get; set; }

        public bool IsOverwrite
        {
            get;
            set;
        }

        public string ExportFileName
        {
            get;
            set;
        }

        public string ExportFolder
        {
            get;
            set;
        }

        public bool ParseValuesAsText
        {
            get;
            set;
        }            

        public bool IsRequireFolderExists
        {
            get;
            set;
        }

        public ExportDestinations ExportDestination
        {
            get;
            set;
        }

        public IExportDestination IDestination
        {
            get;
            set;
        }

        public ICEContentType DocumentContentType
        {
            get;
            set;
        }        

        /// <summary>
        /// Always reads as the empty Guid and discards assignments, so this profile links to no
        /// authentication settings.
        /// </summary>
        public Guid AuthenticationSettingsId
        {
            get
            {
                return default(Guid);
            }
            set
            {
            }
        }

        /// <summary>
        /// Always null, in line with the empty AuthenticationSettingsId above.
        /// </summary>
        public CECommon.Settings.SettingsProfile AuthenticationSettings
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region ISettingsObject Members

        public override System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument xml)
        {
            // The root element is named after the runtime type, for example
            // CEConnectorGeneral.Settings.ExportSettings.
            System.Xml.XmlElement xeRoot = xml.CreateElement(this.GetType().FullName);
            // The base class writes its own fields into the root first, and the returned element
            // is used from here on.
            xeRoot = base.SaveBaseToXml(xml, xeRoot);
            System.Xml.XmlElement xnChild = xml.CreateElement("FileEncoding");
            xnChild.InnerText = FileEncoding;
            xeRoot.AppendChild(xnChild);

            xnChild = xml.CreateElement("IsOverwrite");
            // bool.ToString writes "True" or "False".
            xnChild.InnerText = IsOverwrite.ToString();
            xeRoot.AppendChild(xnChild);

            xnChild = xml.CreateElement("IsRequireFolderExists");
            xnChild.InnerText = IsRequireFolderExists.ToString();
            xeRoot.AppendChild(xnChild);

            xnChild = xml.CreateElement("ParseValuesAsText");
            xnChild.InnerText = ParseValuesAsText.ToString();
            xeRoot.AppendChild(xnChild);

            xnChild = xml.CreateElement("ExportFileName");
            xnChild.InnerText = ExportFileName;
            xeRoot.AppendChild(xnChild);

            xnChild = xml.CreateElement("ExportFolder");
            xnChild.InnerText = ExportFolder;
            xeRoot.AppendChild(xnChild);

            // The content type writes itself as a child named "DocumentContentType", which
            // LoadFromXml looks up by the same name.
            xeRoot.AppendChild( this.DocumentContentType.SaveToXml(xml, "DocumentContentType") );

            xnChild = xml.CreateElement("GeneralExportType");
            // Enums are saved as integers, for example Xml as "1". Reordering or inserting enum
            // members would change what stored files mean.
            xnChild.InnerText = ((int)GeneralExportType).ToString();
            xeRoot.AppendChild(xnChild);

            xnChild = xml.CreateElement("ExportDestination");
            xnChild.InnerText = ((int)ExportDestination).ToString();
            xeRoot.AppendChild(xnChild);

            xnChild = xml.CreateElement("ExportContentType");
            xnChild.InnerText = ((int)ExportContentType).ToString();
            xeRoot.AppendChild(xnChild);
            
            // Both format classes use the element name ExportFormatSettings, so only the saved
            // GeneralExportType tells a reader which class it holds.
            xeRoot.AppendChild(this.ExportTypeSettings.SaveToXml(xml));

            return xeRoot;
        }

        public override ISettingsObject LoadFromXml(System.Xml.XmlNode xnMain, bool optional)
        {
            // Base fields are read before this class's own fields, mirroring SaveToXml.
            base.LoadBaseToXml(xnMain);
            FileEncoding = CECommon.SettingsLoader.LoadString(xnMain, "FileEncoding", optional);
            IsOverwrite = CECommon.SettingsLoader.LoadBoolean(xnMain, "IsOverwrite", optional);
            IsRequireFolderExists = CECommon.SettingsLoader.LoadBoolean(xnMain, "IsRequireFolderExists", optional);
            ParseValuesAsText = CECommon.SettingsLoader.LoadBoolean(xnMain, "ParseValuesAsText", optional);
            ExportFileName = CECommon.SettingsLoader.LoadString(xnMain, "ExportFileName", optional);
            ExportFolder = CECommon.SettingsLoader.LoadString(xnMain, "ExportFolder", optional);
            // Loads into the instance created by the constructor instead of replacing it.
            DocumentContentType.LoadFromXml(xnMain, optional, "DocumentContentType");
            // This must run before the format settings are loaded. The property setter replaces
            // ExportTypeSettings with the class that matches the stored format.
            GeneralExportType = (ExportSettings.GeneralExportFormats)CECommon.SettingsLoader.LoadInteger(xnMain, "GeneralExportType", optional);
            ExportDestination = (ExportSettings.ExportDestinations)CECommon.SettingsLoader.LoadInteger(xnMain, "ExportDestination", optional);
            ExportContentType = (ExportSettings.ExportContentTypes)CECommon.SettingsLoader.LoadInteger(xnMain, "ExportContentType", optional);
            // Reads the nested ExportFormatSettings element into whichever class the line above
            // left in place.
            ExportTypeSettings.LoadFromXml(xnMain, optional);            
            return this;
        }

        /// <summary>
        /// Only the folder path and the format settings' own paths pass through the migration;
        /// ExportFileName is left unchanged.
        /// </summary>
        public override void Migrate(CECommon.ConfigMigration migration)
        {
            ExportFolder = migration.Migrate(ExportFolder);
            ExportTypeSettings.Migrate(migration);
        }

        public override System.Collections.Generic.List<CECommon.Interfaces.ValidateResult> Validate()
        {
            System.Collections.Generic.List<ValidateResult> vrl = new System.Collections.Generic.List<ValidateResult>();
            // Folder and file name are required only for file-system output; the Documents
            // destination skips both checks.
            if (ExportDestination == ExportDestinations.FileSystem)
            {
                if (string.IsNullOrWhiteSpace(ExportFolder))
                {
                    vrl.Add(new ValidateResult("Exportfolder cannot be empty"));                                        
                }

                if (string.IsNullOrWhiteSpace(ExportFileName))
                {                    
                    vrl.Add(new ValidateResult("ExportFileName cannot be empty"));
                }
            }
            // Passes null for the parent ids. The text settings return no results, and the XML
            // settings check their XSL file.
            vrl.AddRange(this.ExportTypeSettings.Validate(null));
            // Field link names are checked as XML names only for XML output. For example, "Order
            // Id" fails because of its space.
            if (this.GeneralExportType == GeneralExportFormats.Xml)
            {
                foreach (FieldLink fl in DocumentContentType.FieldLinks)
                {
                    try
                    {
                        // VerifyName throws for an invalid name. Each failure adds one result, and
                        // the loop goes on to the next field.
                        System.Xml.XmlConvert.VerifyName(fl.Name);
                    }
                    catch (Exception ex)
                    {
                        vrl.Add(new ValidateResult($"Field {fl.Name} is not a valid xml name: {ex.Message}"));
                    }
                }
            }
            // An empty list means the settings passed every check.
            return vrl;
        }

        #endregion
    }
}

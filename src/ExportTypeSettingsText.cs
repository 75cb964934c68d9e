/*
 * Holds the settings for delimited text output: separator, file extension, and flags for header
 * row, field names, double quotes, appending and table separation. SaveToXml writes each property
 * under an ExportFormatSettings element. LoadFromXml finds that child under the node it is given
 * and reads the same names back. Validation finds nothing to report, and Migrate changes nothing.
 */
using System;

namespace CEConnectorGeneral.Settings
{
    [Serializable]
    public class ExportTypeSettingsText : CECommon.Interfaces.IValidate, IExportSettingsGeneralType, CECommon.Interfaces.IMigrate
    {
        /// <summary>
        /// Defaults are a comma separator and ".csv"; the flags start false.
        /// </summary>
        public ExportTypeSettingsText()
        {
            Separator = ",";
            FileExtension = ".csv";
        }
        public bool IsIncludeHeaderRow
        {
            get;
            set;
        }
        public bool IsIncludeFieldNames
        {
            get;
            set;
        }
        public bool IsAddDoubleQuotes
        {
            get;
            set;
        }
        public bool IsAppendToExistingFile
        {
            get;
            set;
        }
        public bool IsTableSeparation
        {
            get;
            set;
        }
        public string Separator
        {
            get;
            set;
        }
        private string fileExtension;
        public string FileExtension
        {
            get
            {
                return fileExtension;
            } 
            // Adds a leading dot when it is missing, so "txt" is stored as ".txt" and ".csv" stays
            // as it is. An empty string becomes ".", and a null value makes StartsWith throw.
            set
            {
                if (!value.StartsWith("."))
                {
                    fileExtension = "." + value;
                }
                else
                {
                    fileExtension = value;
                }
            }
        }

        public System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument xml)
        {
            // The same element name is used by the XML settings, so ExportSettings decides which
            // class reads it back.
            System.Xml.XmlElement xeRoot = xml.CreateElement("ExportFormatSettings");
            System.Xml.XmlElement xnChild = xml.CreateElement("IsIncludeFieldNames");
            xnChild.InnerText = IsIncludeFieldNames.ToString();
            xeRoot.AppendChild(xnChild);

            xnChild = xml.CreateElement("IsIncludeHeaderRow");
            xnChild.InnerText = IsIncludeHeaderRow.ToString();
            xeRoot.AppendChild(xnChild);

            xnChild = xml.CreateElement("IsAddDoubleQuotes");
            xnChild.InnerText = IsAddDoubleQuotes.ToString();
            xeRoot.AppendChild(xnChild);
            xnChild = xml.CreateElement("IsAppendToExistingFile");
            xnChild.InnerText = IsAppendToExistingFile.ToString();
            xeRoot.AppendChild(xnChild);
            xnChild = xml.CreateElement("IsTableSeparation");
            xnChild.InnerText = IsTableSeparation.ToString();
            xeRoot.AppendChild(xnChild);

            xnChild = xml.CreateElement("Separator");
            xnChild.InnerText = Separator;
            xeRoot.AppendChild(xnChild);

            xnChild = xml.CreateElement("FileExtension");
            xnChild.InnerText = FileExtension;
            xeRoot.AppendChild(xnChild);

            return xeRoot;
        }

        public IExportSettingsGeneralType LoadFromXml(System.Xml.XmlNode xnMain, bool optional)
        {
            // The relative name selects a direct child of the given node, that is, the element
            // written by SaveToXml under the export settings root.
            var xn = xnMain.SelectSingleNode("ExportFormatSettings");
            IsIncludeFieldNames = CECommon.SettingsLoader.LoadBoolean(xn, "IsIncludeFieldNames", optional);
            IsIncludeHeaderRow = CECommon.SettingsLoader.LoadBoolean(xn, "IsIncludeHeaderRow", optional);
            IsAddDoubleQuotes = CECommon.SettingsLoader.LoadBoolean(xn, "IsAddDoubleQuotes", optional);            
            IsAppendToExistingFile = CECommon.SettingsLoader.LoadBoolean(xn, "IsAppendToExistingFile", optional);
            IsTableSeparation = CECommon.SettingsLoader.LoadBoolean(xn, "IsTableSeparation", optional);
            Separator = CECommon.SettingsLoader.LoadString(xn, "Separator", optional);
            // Goes through the property setter, so a stored "csv" is read back as ".csv".
            FileExtension = CECommon.SettingsLoader.LoadString(xn, "FileExtension", optional);
            return this;
        }

        /// <summary>
        /// Always returns an empty list and never reads parentIds.
        /// </summary>
        public System.Collections.Generic.List<CECommon.Interfaces.ValidateResult> Validate(System.Collections.Generic.List<System.Guid> parentIds)
        {
            return new System.Collections.Generic.List<CECommon.Interfaces.ValidateResult>();
        }

        /// <summary>
        /// No path-like values are held here, so there is nothing to migrate.
        /// </summary>
        public void Migrate(CECommon.ConfigMigration migration)
        {
        }
    }
}

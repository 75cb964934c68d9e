/*
 * Holds the settings for XML output: whether an XSL transformation is applied, and the file it
 * uses. Both are saved and loaded under an ExportFormatSettings element. Validation requires a
 * file name once the transformation is enabled, and Migrate rewrites a file path that is set.
 */
using System;
using Newtonsoft.Json;

namespace CEConnectorGeneral.Settings
{
    [Serializable]
    public class ExportTypeSettingsXml : IExportSettingsGeneralType, CECommon.Interfaces.IValidate, CECommon.Interfaces.IMigrate
    {
        public ExportTypeSettingsXml()
        {

        }
        public bool IsXslEnabled
        {
            get;
            set;
        }
        public string XslFileName
        {
            get;
            set;
        }

        public System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument xml)
        {
            System.Xml.XmlElement xeRoot = xml.CreateElement("ExportFormatSettings");            
            System.Xml.XmlElement xnChild = xml.CreateElement("IsXslEnabled");
            xnChild.InnerText = IsXslEnabled.ToString();
            xeRoot.AppendChild(xnChild);            
            xnChild = xml.CreateElement("XslFileName");
            xnChild.InnerText = XslFileName;
            xeRoot.AppendChild(xnChild);            
            return xeRoot;
        }

        public IExportSettingsGeneralType LoadFromXml(System.Xml.XmlNode xnMain, bool optional)
        {
            var xn = xnMain.SelectSingleNode("ExportFormatSettings");
            IsXslEnabled = CECommon.SettingsLoader.LoadBoolean(xn, "IsXslEnabled", optional);
            XslFileName = CECommon.SettingsLoader.LoadString(xn, "XslFileName", optional);
            return this;
        }

        public System.Collections.Generic.List<CECommon.Interfaces.ValidateResult> Validate(System.Collections.Generic.List<System.Guid> parentIds)
        {
            System.Collections.Generic.List<CECommon.Interfaces.ValidateResult> vrl = new System.Collections.Generic.List<CECommon.Interfaces.ValidateResult>();
            // For example, enabled with a blank name gives one result, and disabled with a blank
            // name gives none.
            if (IsXslEnabled && string.IsNullOrWhiteSpace(XslFileName))
            {
                vrl.Add(new CECommon.Interfaces.ValidateResult("Xsl transformation enabled but no file set"));
            }
            return vrl;
        }

        public void Migrate(CECommon.ConfigMigration migration)
        {
            // Blank names skip the migration and are left as they are.
            if(!string.IsNullOrWhiteSpace(XslFileName))
            {
                XslFileName = migration.Migrate(XslFileName);
            }
            
        }        
    }
}

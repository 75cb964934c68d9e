/*
 * The contract that lets ExportSettings persist, validate and migrate either the text or the XML
 * format settings.
 */
using CECommon.Interfaces;

namespace CEConnectorGeneral.Settings
{
    public interface IExportSettingsGeneralType : IValidate, IMigrate
    {
        IExportSettingsGeneralType LoadFromXml(System.Xml.XmlNode xnMain, bool optional);
        System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument xml);
    }
}

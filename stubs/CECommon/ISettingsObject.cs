// Stand-in for the host's CECommon library: only what the connector's settings call.
namespace CECommon.Interfaces
{
    /// <summary>
    /// A settings object that is stored as XML, migrated and validated.
    /// </summary>
    public interface ISettingsObject
    {
        System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument xml);
        ISettingsObject LoadFromXml(System.Xml.XmlNode xnMain, bool optional);
        void Migrate(CECommon.ConfigMigration migration);
        System.Collections.Generic.List<ValidateResult> Validate();
    }
}

// Stand-in for the host's CECommon library: only what the connector's settings call.
using System;

namespace CECommon.Settings
{
    /// <summary>
    /// Base of a named settings profile; subclasses store their own values beside the name.
    /// </summary>
    [Serializable]
    public abstract class SettingsProfile : CECommon.Interfaces.ISettingsObject
    {
        public string Name { get; set; }

        /// <summary>
        /// Appends the Name element to root and returns root.
        /// </summary>
        protected System.Xml.XmlElement SaveBaseToXml(System.Xml.XmlDocument xml, System.Xml.XmlElement root)
        {
            System.Xml.XmlElement xnChild = xml.CreateElement("Name");
            xnChild.InnerText = Name;
            root.AppendChild(xnChild);
            return root;
        }

        protected void LoadBaseToXml(System.Xml.XmlNode xnMain)
        {
            Name = CECommon.SettingsLoader.LoadString(xnMain, "Name", true);
        }

        public abstract System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument xml);
        public abstract CECommon.Interfaces.ISettingsObject LoadFromXml(System.Xml.XmlNode xnMain, bool optional);
        public abstract void Migrate(CECommon.ConfigMigration migration);
        public abstract System.Collections.Generic.List<CECommon.Interfaces.ValidateResult> Validate();

        public System.Collections.Generic.List<CECommon.Interfaces.ValidateResult> Validate(System.Collections.Generic.List<Guid> parentIds)
        {
            return Validate();
        }
    }
}

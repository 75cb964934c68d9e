// Stand-in for the host's CECommon library: only what the connector's settings call.
namespace CECommon
{
    /// <summary>
    /// A content type stored as one element with a FieldLink child per field.
    /// </summary>
    public class CEContentType : CECommon.Interfaces.ICEContentType
    {
        public System.Collections.Generic.List<CECommon.Structures.FieldLink> FieldLinks { get; } = new System.Collections.Generic.List<CECommon.Structures.FieldLink>();

        public System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument xml, string name)
        {
            System.Xml.XmlElement xeRoot = xml.CreateElement(name);
            foreach (CECommon.Structures.FieldLink fl in FieldLinks)
            {
                System.Xml.XmlElement xnChild = xml.CreateElement("FieldLink");
                xnChild.InnerText = fl.Name;
                xeRoot.AppendChild(xnChild);
            }
            return xeRoot;
        }

        /// <summary>
        /// Refills FieldLinks from the child element name of parent; a missing element leaves
        /// them empty when optional, else throws.
        /// </summary>
        public void LoadFromXml(System.Xml.XmlNode parent, bool optional, string name)
        {
            System.Xml.XmlNode xn = CECommon.SettingsLoader.LoadNode(parent, name, optional);
            FieldLinks.Clear();
            if (xn != null)
            {
                foreach (System.Xml.XmlNode xnChild in xn.SelectNodes("FieldLink"))
                {
                    FieldLinks.Add(new CECommon.Structures.FieldLink { Name = xnChild.InnerText });
                }
            }
        }
    }
}

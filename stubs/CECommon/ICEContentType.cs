// Stand-in for the host's CECommon library: only what the connector's settings call.
namespace CECommon.Interfaces
{
    /// <summary>
    /// A content type: the fields of the documents that are exported.
    /// </summary>
    public interface ICEContentType
    {
        System.Collections.Generic.List<CECommon.Structures.FieldLink> FieldLinks { get; }
        System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument xml, string name);
        void LoadFromXml(System.Xml.XmlNode parent, bool optional, string name);
    }
}

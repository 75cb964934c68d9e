// Stand-in for the host's CECommon library: only what the connector's settings call.
namespace CECommon.Structures
{
    /// <summary>
    /// One field of a content type.
    /// </summary>
    public class FieldLink
    {
        public string Name { get; set; }
    }
}

// Stand-in for the host's CECommon library: only what the connector's settings call.
namespace CECommon.Interfaces
{
    /// <summary>
    /// The target of an export; the connector's settings only hold one.
    /// </summary>
    public interface IExportDestination
    {
    }
}

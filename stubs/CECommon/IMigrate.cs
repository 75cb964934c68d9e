// Stand-in for the host's CECommon library: only what the connector's settings call.
namespace CECommon.Interfaces
{
    /// <summary>
    /// An object whose paths can be moved by a ConfigMigration.
    /// </summary>
    public interface IMigrate
    {
        void Migrate(CECommon.ConfigMigration migration);
    }
}

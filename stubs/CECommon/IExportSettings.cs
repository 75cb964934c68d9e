// Stand-in for the host's CECommon library: only what the connector's settings call.
namespace CECommon.Interfaces
{
    /// <summary>
    /// The settings that every export connector offers.
    /// </summary>
    public interface IExportSettings
    {
        string FileEncoding { get; set; }
        bool IsOverwrite { get; set; }
        string ExportFileName { get; set; }
        string ExportFolder { get; set; }
        bool ParseValuesAsText { get; set; }
        bool IsRequireFolderExists { get; set; }
        IExportDestination IDestination { get; set; }
        ICEContentType DocumentContentType { get; set; }
        System.Guid AuthenticationSettingsId { get; set; }
        CECommon.Settings.SettingsProfile AuthenticationSettings { get; }
    }
}

// Stand-in for the host's CECommon library: only what the connector's settings call.
namespace CECommon
{
    /// <summary>
    /// Moves paths from an old folder to a new one.
    /// </summary>
    public class ConfigMigration
    {
        private readonly string oldFolder;
        private readonly string newFolder;

        public ConfigMigration(string oldFolder, string newFolder)
        {
            this.oldFolder = oldFolder;
            this.newFolder = newFolder;
        }

        /// <summary>
        /// Returns the path with the old folder at its start replaced by the new folder; any
        /// other path, null included, is returned unchanged.
        /// </summary>
        public string Migrate(string path)
        {
            if (path == null || !path.StartsWith(oldFolder, System.StringComparison.Ordinal))
            {
                return path;
            }
            return newFolder + path.Substring(oldFolder.Length);
        }
    }
}

/*
 * Runs the connector's settings from the command line. Arguments are read first, then a stored
 * profile is loaded, the requested format is applied and paths are migrated, in that order, before
 * validation and output. Because the format is set after loading, --format overrides the format
 * stored in the file. Because migration runs last, it also moves paths in whatever format settings
 * that choice leaves.
 */
using CECommon;
using CECommon.Interfaces;
using CEConnectorGeneral.Settings;
using System;

namespace CEConnectorGeneral.Example
{
    /// <summary>
    /// Does the host's part: loads or creates a settings profile, chooses its format, migrates its
    /// paths, validates it and writes it out as XML.
    /// Usage: [SETTINGS.xml] [--format TextFile|Xml] [--migrate FROM TO]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string settingsFile = null;
            string format = null;
            ConfigMigration migration = null;
            // Each flag consumes its values by advancing i, so a value is never taken as the
            // settings file. Any other argument is the file, and a later one replaces an earlier
            // one.
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--format")
                {
                    format = args[++i];
                }
                else if (args[i] == "--migrate")
                {
                    migration = new ConfigMigration(args[i + 1], args[i + 2]);
                    i += 2;
                }
                else
                {
                    settingsFile = args[i];
                }
            }

            ExportSettings settings = new ExportSettings();
            if (settingsFile != null)
            {
                System.Xml.XmlDocument stored = new System.Xml.XmlDocument();
                stored.Load(settingsFile);
                settings.LoadFromXml(stored.DocumentElement, true);
            }
            if (format != null)
            {
                // Enum.Parse matches the name case-sensitively and throws on a name outside the
                // enum, such as "textfile".
                settings.GeneralExportType = Enum.Parse<ExportSettings.GeneralExportFormats>(format);
            }
            if (migration != null)
            {
                settings.Migrate(migration);
            }

            // Problems are written to standard error, but the XML is still written out afterwards.
            System.Collections.Generic.List<ValidateResult> results = settings.Validate();
            foreach (ValidateResult result in results)
            {
                Console.Error.WriteLine(result.Message);
            }
            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
            xml.AppendChild(settings.SaveToXml(xml));
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(Console.Out, new System.Xml.XmlWriterSettings { Indent = true }))
            {
                xml.Save(writer);
            }
            Console.WriteLine();
            // The exit code is 1 when validation found any problem and 0 otherwise, so a caller
            // can tell from the status alone.
            return results.Count > 0 ? 1 : 0;
        }
    }
}

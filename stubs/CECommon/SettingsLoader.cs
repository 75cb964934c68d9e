// Stand-in for the host's CECommon library: only what the connector's settings call.
namespace CECommon
{
    /// <summary>
    /// Reads the values of settings from the child elements of a stored settings element.
    /// </summary>
    public static class SettingsLoader
    {
        /// <summary>
        /// The child element name of parent; where it or parent is missing, null when optional,
        /// else an exception.
        /// </summary>
        public static System.Xml.XmlNode LoadNode(System.Xml.XmlNode parent, string name, bool optional)
        {
            System.Xml.XmlNode xn = parent?.SelectSingleNode(name);
            if (xn == null && !optional)
            {
                throw new System.Xml.XmlException($"Setting {name} is missing");
            }
            return xn;
        }

        public static string LoadString(System.Xml.XmlNode parent, string name, bool optional)
        {
            return LoadNode(parent, name, optional)?.InnerText;
        }

        public static bool LoadBoolean(System.Xml.XmlNode parent, string name, bool optional)
        {
            string value = LoadString(parent, name, optional);
            return value != null && bool.Parse(value);
        }

        public static int LoadInteger(System.Xml.XmlNode parent, string name, bool optional)
        {
            string value = LoadString(parent, name, optional);
            return value == null ? 0 : int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

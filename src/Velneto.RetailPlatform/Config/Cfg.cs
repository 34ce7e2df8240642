namespace Velneto.RetailPlatform.Config
{
    using System;
    using System.IO;
    using System.Xml.Linq;

    // Reads Station.config; null if the file, section or key is missing.
    public static class Cfg
    {
        public static string GetString( string section, string key )
        {
            // BaseDirectory ends in a separator, so plain concatenation yields the full path.
            string path = AppContext.BaseDirectory + "Station.config";
            return File.Exists(path) ? XDocument.Load(path).Root.Element(section)?.Element(key)?.Value : null;
        }
    }
}

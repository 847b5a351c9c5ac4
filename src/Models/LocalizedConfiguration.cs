/*
 * Holds settings read from Settings.xml. ExportDirectory is made absolute against the plug-in
 * folder after loading.
 */
namespace Dial.PlugIns.Models
{
    public class LocalizedConfiguration
    {
        public string Group1DisplayName { get; set; }
        public string Group2DisplayName { get; set; }
        public bool IsUsingUniXmlExport { get; set; }
        public string ExportDirectory { get; set; }
    }
}

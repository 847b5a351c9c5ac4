/*
 * Describes one luminaire article as XmlSerializer reads it from the table, so property names are
 * also the element names. FilterViewModel reads the string properties it lists by name through
 * reflection, so renaming one breaks its filter. Power and Flux count as unset at zero.
 */
using System.Collections.Generic;

namespace Dial.PlugIns.Models
{
    public class Article
    {
        public int Id { get; set; }
        public int NodeId { get; set; }
        public string ArticleNumber { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Every article needs a non-null list here, because region lists are merged and searched
        /// without null checks.
        /// </summary>
        public List<string> Regions { get; set; }
        public double Power { get; set; }
        public double Flux { get; set; }
        public string Group1 { get; set; }
        public string Group2 { get; set; }
        public string ProductType { get; set; }
        public string Application { get; set; }
        public string MountingType { get; set; }
        public string LampType { get; set; }
        public string Socket { get; set; }
        public string CalculatedLightColour { get; set; }
        public string LightColour { get; set; }
        public string LightDistribution { get; set; }
        public string LightDistributionType { get; set; }
        public string Shape { get; set; }
        public string Ip { get; set; }
        public string Ik { get; set; }
        public string Label { get; set; }
        public string EmergencyLighting { get; set; }
        public string EmergencyPowerSupply { get; set; }
    }
}

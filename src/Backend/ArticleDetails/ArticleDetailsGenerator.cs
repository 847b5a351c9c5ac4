/*
 * Builds the label-to-value list for an article's datasheet. The caller supplies the two group
 * labels, the rows whose value is null or empty are dropped, and what is left becomes a
 * dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Dial.PlugIns.Models;

namespace Dial.PlugIns.Backend.ArticleDetails
{
    public class ArticleDetailsGenerator
    {
        public Dictionary<string, string> GetArticleDetails(Article article, string group1DisplayName, string group2DisplayName)
        {
            // Power and flux become text only when above zero. For example, Power 18 gives "18 W",
            // while 0 gives null and the row is dropped. The number uses the current culture's
            // format.
            var details = new (string Label, string Value)[]
            {
                ("Article number", article.ArticleNumber),
                ("Name", article.Name),
                (group1DisplayName, article.Group1),
                (group2DisplayName, article.Group2),
                ("Product type", article.ProductType),
                ("Application", article.Application),
                ("Mounting type", article.MountingType),
                ("Lamp type", article.LampType),
                ("Socket", article.Socket),
                ("Power", article.Power > 0 ? $"{article.Power} W" : null),
                ("Luminous flux", article.Flux > 0 ? $"{article.Flux} lm" : null),
                ("Calculated light colour", article.CalculatedLightColour),
                ("Light colour", article.LightColour),
                ("Light distribution", article.LightDistribution),
                ("Light distribution type", article.LightDistributionType),
                ("Shape", article.Shape),
                ("IP", article.Ip),
                ("IK", article.Ik),
                ("Label", article.Label),
                ("Emergency lighting", article.EmergencyLighting),
                ("Emergency power supply", article.EmergencyPowerSupply)
            };
            // Each label that survives the filter must be non-null and distinct. ToDictionary
            // throws if a group display name repeats another label, such as "Name", and both
            // values are filled.
            return details.Where(detail => !string.IsNullOrEmpty(detail.Value)).ToDictionary(detail => detail.Label, detail => detail.Value);
        }
    }
}

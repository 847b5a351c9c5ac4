/*
 * Lists the sort choices offered for articles, each pairing a display name with a key selector:
 * two text keys and two numeric keys.
 */
using System.Collections.Generic;

namespace Dial.PlugIns.Backend.ArticleSearch
{
    public class ArticleSortOrder
    {
        public List<SortDefinition> SortOrder { get; } = new List<SortDefinition>
        {
            new SortDefinition("Article number", article => article.ArticleNumber),
            new SortDefinition("Name", article => article.Name),
            new SortDefinition("Power", article => article.Power),
            new SortDefinition("Luminous flux", article => article.Flux)
        };
    }
}

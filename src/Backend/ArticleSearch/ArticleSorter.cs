/*
 * Sorts articles ascending and stably by a definition's key and returns them as a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Dial.PlugIns.Models;

namespace Dial.PlugIns.Backend.ArticleSearch
{
    public class ArticleSorter
    {
        public List<Article> SortArticles(List<Article> articles, SortDefinition sortDefinition) => articles.OrderBy(sortDefinition.Key).ToList();
    }
}

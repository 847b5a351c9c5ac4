/*
 * Keeps the articles whose number or name contains every whitespace-separated word of the query,
 * ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dial.PlugIns.Models;

namespace Dial.PlugIns.Backend.ArticleSearch
{
    public class TextSearch
    {
        public List<Article> SearchByText(List<Article> articles, string text)
        {
            // A null separator splits on whitespace. A blank query gives no words, so All is true
            // and every article passes.
            var words = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            return articles.Where(article => words.All(word => $"{article.ArticleNumber} {article.Name}".IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
        }
    }
}

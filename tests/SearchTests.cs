/*
 * Runs the text search path on the sample data. The current region's articles are matched by text
 * and sorted by a named definition, and their numbers are returned in order.
 */
using System.Collections.Generic;
using System.Linq;
using Dial.PlugIns.Backend.ArticleSearch;
using Dial.PlugIns.Models;
using Dial.PlugIns.Standard.Offline.ViewModel;
using Xunit;

namespace Tests
{
    public class SearchTests
    {
        private readonly FilterViewModel _filter = new FilterViewModel(new SampleDatabase().Open(), new LocalizedConfiguration(), null, new Dictionary<string, string>());

        private List<string> Search(string text, string sortName)
        {
            _filter.ResetFilters();
            var found = new TextSearch().SearchByText(_filter.GetArticlesFromSelectedRegion(), text);
            // Single throws unless the name is one of the four sort names.
            var sorted = new ArticleSorter().SortArticles(found, new ArticleSortOrder().SortOrder.Single(definition => definition.Name == sortName));
            return sorted.Select(article => article.ArticleNumber).ToList();
        }

        [Fact]
        public void TextSearchIgnoresFiltersKeepsRegionAndSorts()
        {
            _filter.Categories["MountingType"].SelectedOption = "Surface";

            // The Surface choice does not narrow the search. DL-100 comes first by power and
            // DL-200 first by name.
            Assert.Equal(new[] { "DL-100", "DL-200" }, Search("downlight", "Power"));
            Assert.Equal(new[] { "DL-200", "DL-100" }, Search("downlight", "Name"));
            Assert.Empty(Search("panel", "Name"));
        }

        [Fact]
        public void EveryWordMustStandInArticleNumberOrName()
        {
            // Case is ignored, and every word must occur: DL-200's name contains "round" but not
            // "square".
            Assert.Equal(new[] { "DL-200" }, Search("ROUND dl-2", "Name"));
            Assert.Empty(Search("dl-2 square", "Name"));
        }
    }
}

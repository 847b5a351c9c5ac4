/*
 * Runs FilterViewModel over the sample database. "Standard" points at the sample table, so it is
 * the database already open, while "Other" is a different one. _shown keeps the sorted article
 * numbers of each published result and stays null until something is published after construction.
 */
using System.Collections.Generic;
using System.Linq;
using Dial.PlugIns.Models;
using Dial.PlugIns.Standard.Offline.ViewModel;
using Xunit;

namespace Tests
{
    public class FilterTests
    {
        private readonly FilterViewModel _filter;
        private List<string> _shown;

        public FilterTests()
        {
            var databases = new Dictionary<string, string> { { "Standard", SampleDatabase.SearchTablePath }, { "Other", "Other.xml" } };
            _filter = new FilterViewModel(new SampleDatabase().Open(), new LocalizedConfiguration(), null, databases);
            _filter.ShowResult += articles => _shown = articles.Select(article => article.ArticleNumber).OrderBy(number => number).ToList();
        }

        [Fact]
        public void SelectionNarrowsResult()
        {
            var mounting = _filter.Categories["MountingType"];
            // These options come from the first region, loaded by the constructor, and are sorted.
            Assert.Equal(new[] { "Recessed", "Surface" }, mounting.Options);

            mounting.SelectedOption = "Surface";
            Assert.Equal(new[] { "DL-100" }, _shown);

            // A null choice matches any article, and this assignment refilters too.
            mounting.SelectedOption = null;
            Assert.Equal(new[] { "DL-100", "DL-200" }, _shown);
        }

        [Fact]
        public void RegionChangeResetsSelectionsAndOptions()
        {
            var reset = false;
            _filter.ResetArticleSearch += () => reset = true;
            _filter.Categories["Ip"].SelectedOption = "IP20";

            // Setting the region clears choices, rebuilds options for North America, raises
            // ResetArticleSearch and publishes that region's articles.
            _filter.SelectedRegion = "North America";

            Assert.True(reset);
            Assert.Null(_filter.Categories["Ip"].SelectedOption);
            Assert.Equal(new[] { "IP44" }, _filter.Categories["Ip"].Options);
            Assert.Equal(new[] { "Recessed", "Suspended" }, _filter.Categories["MountingType"].Options);
            Assert.Equal(new[] { "DL-200", "PL-300" }, _shown);
        }

        [Fact]
        public void AnotherDatabaseIsHandedOn()
        {
            var selected = new List<string>();
            _filter.DatabaseSelected += database => selected.Add(database.Key);

            // Selecting the database already open raises nothing; only "Other" reaches the
            // handler.
            _filter.SelectedDatabase = _filter.Databases.First(database => database.Key == "Standard");
            _filter.SelectedDatabase = _filter.Databases.First(database => database.Key == "Other");

            Assert.Equal(new[] { "Other" }, selected);
        }
    }
}

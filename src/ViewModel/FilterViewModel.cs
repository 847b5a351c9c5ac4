/*
 * Drives filtering for one open database. Seventeen FilterCategory objects, one per name in
 * FilterProperties, call ShowFilteredArticles whenever their choice is assigned. Choosing a region
 * clears those choices, reloads their options from that region's articles and publishes the
 * result. Results, a request to reset the text search and a change of database leave only through
 * events, so nothing is shown until a handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dial.PlugInComponents.Model;
using Dial.PlugIns.Models;
using Dial.PlugIns.Standard.Offline.DataAccess;

namespace Dial.PlugIns.Standard.Offline.ViewModel
{
    internal class FilterViewModel : ViewModelBase
    {
        /// <summary>
        /// Each name must match a string property of Article exactly, since GetProperty looks it up
        /// by name.
        /// </summary>
        private static readonly string[] FilterProperties =
        {
            "Group1", "Group2", "ProductType", "Application", "MountingType", "LampType", "Socket",
            "CalculatedLightColour", "LightColour", "LightDistribution", "LightDistributionType", "Shape",
            "Ip", "Ik", "Label", "EmergencyLighting", "EmergencyPowerSupply"
        };

        private readonly DatabaseAccess _databaseAccess;
        private KeyValuePair<string, string> _selectedDatabase;
        private string _selectedRegion;

        public LocalizedConfiguration Config { get; }
        public Dictionary<string, string> Databases { get; }
        public List<string> Regions { get; }
        public Dictionary<string, FilterCategory> Categories { get; }

        public KeyValuePair<string, string> SelectedDatabase
        {
            get => _selectedDatabase;
            set
            {
                _selectedDatabase = value;
                RaisePropertyChanged(nameof(SelectedDatabase));
                // Reselecting the database already open only raises the notice. Any other path
                // goes out through DatabaseSelected.
                if (value.Value != _databaseAccess.SearchTablePath)
                {
                    DatabaseSelected?.Invoke(value);
                }
            }
        }

        public string SelectedRegion
        {
            get => _selectedRegion;
            set
            {
                _selectedRegion = value;
                RaisePropertyChanged(nameof(SelectedRegion));
                // Clearing comes before reloading, so a choice from the old region cannot hide
                // every article of the new one.
                ResetFilters();
                var articles = GetArticlesFromSelectedRegion();
                foreach (var category in Categories.Values)
                {
                    category.LoadOptions(articles);
                }
                ResetArticleSearch?.Invoke();
                ShowFilteredArticles();
            }
        }

        public FilterViewModel(DatabaseAccess databaseAccess, LocalizedConfiguration config, Controller.LoggingController loggingController, Dictionary<string, string> searchTablePaths)
        {
            _databaseAccess = databaseAccess;
            Config = config;
            Databases = searchTablePaths;
            // This sets the field, not the property, so construction never raises
            // DatabaseSelected. With no matching path it stays the default pair of nulls.
            _selectedDatabase = searchTablePaths.FirstOrDefault(database => database.Value == databaseAccess.SearchTablePath);
            // The categories must exist before SelectedRegion is set below, because its setter
            // loads their options.
            Categories = FilterProperties.ToDictionary(name => name, name => new FilterCategory(typeof(Article).GetProperty(name), ShowFilteredArticles));
            Regions = databaseAccess.Articles.Values.SelectMany(article => article.Regions).Distinct().OrderBy(region => region).ToList();
            // Gets null when no article lists a region. This first publish runs before anyone can
            // subscribe to ShowResult, so its result reaches nobody.
            SelectedRegion = Regions.FirstOrDefault();
        }

        /// <summary>
        /// Applies only the region, not the category choices.
        /// </summary>
        public List<Article> GetArticlesFromSelectedRegion() => _databaseAccess.Articles.Values.Where(article => article.Regions.Contains(SelectedRegion)).ToList();

        public void ResetFilters()
        {
            foreach (var category in Categories.Values)
            {
                category.ResetSelection();
            }
        }

        public void ShowFilteredArticles()
        {
            ShowResult?.Invoke(GetArticlesFromSelectedRegion().Where(article => Categories.Values.All(category => category.Matches(article))).ToList());
        }

        public event Action<List<Article>> ShowResult;
        public event Action ResetArticleSearch;
        public event Action<KeyValuePair<string, string>> DatabaseSelected;
    }
}

/*
 * Pairs a category's option list and current choice with a callback that refilters whenever the
 * choice is assigned. Values are read through a PropertyInfo, so that property must be a string
 * property of Article.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dial.PlugInComponents.Model;
using Dial.PlugIns.Models;

namespace Dial.PlugIns.Standard.Offline.ViewModel
{
    /// <summary>
    /// The options of one Article property among a region's articles; a null selection matches any.
    /// </summary>
    internal class FilterCategory : ViewModelBase
    {
        private readonly PropertyInfo _property;
        private readonly Action _selectionChanged;
        private List<string> _options;
        private string _selectedOption;

        public List<string> Options
        {
            get => _options;
            set
            {
                _options = value;
                RaisePropertyChanged(nameof(Options));
            }
        }

        public string SelectedOption
        {
            get => _selectedOption;
            set
            {
                _selectedOption = value;
                RaisePropertyChanged(nameof(SelectedOption));
                // Runs on every assignment, even of the same value, after the change notice.
                _selectionChanged();
            }
        }

        public FilterCategory(PropertyInfo property, Action selectionChanged)
        {
            _property = property;
            _selectionChanged = selectionChanged;
        }

        public void ResetSelection()
        {
            // Writes the field directly so the callback does not fire, and clearing all categories
            // causes no refilter per category.
            _selectedOption = null;
            RaisePropertyChanged(nameof(SelectedOption));
        }

        public void LoadOptions(List<Article> articles)
        {
            // Null and empty values are not offered. Duplicates collapse, and the rest are sorted
            // with the default string comparer.
            Options = articles.Select(GetValue).Where(value => !string.IsNullOrEmpty(value)).Distinct().OrderBy(value => value).ToList();
        }

        /// <summary>
        /// Compares exactly and case-sensitively: a choice of "IP20" rejects an article whose Ip is
        /// "ip20".
        /// </summary>
        public bool Matches(Article article) => _selectedOption == null || _selectedOption == GetValue(article);

        private string GetValue(Article article) => (string)_property.GetValue(article);
    }
}

/*
 * Coordinates the offline article search screen. It owns the filter, the result list and an
 * optional details panel, and connects their events. Filter results and text searches both go
 * through ShowArticles, which keeps the unsorted list, sorts it by the selected definition and
 * hands it to the list; re-sorting reuses that kept list. Opening a row creates a details view
 * model, and a new result, a re-sort or a filter reset closes it by setting ArticleDetails to
 * null. The filter's database selection is forwarded unchanged through DatabaseSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Dial.PlugInComponents.Model;
using Dial.PlugIns.Backend.ArticleSearch;
using Dial.PlugIns.Backend.ResultList;
using Dial.PlugIns.Models;
using Dial.PlugIns.Standard.Offline.DataAccess;

namespace Dial.PlugIns.Standard.Offline.ViewModel
{
    internal class ArticleSearchViewModel : ViewModelBase
    {
        private readonly DatabaseAccess _databaseAccess;
        private readonly Controller.LoggingController _loggingController;
        private readonly LocalizedConfiguration _config;
        /// <summary>
        /// This holds the last unsorted result set, kept so ChangeSortOrder can re-sort without
        /// searching again.
        /// </summary>
        private List<Article> _articles;
        private readonly ArticleSorter _articleSorter;
        private SortDefinition _selectedSortDefinition;
        private string _searchText;
        private ArticleDetailsViewModel _articleDetails;
        private readonly Dictionary<string, string> _searchTablePaths;

        public ICommand TextSearchCommand { get; set; }
        public ICommand TextSearchButtonCommand { get; set; }
        public ICommand SortArticleListCommand { get; set; }
        public ArticleListViewModel ArticleList { get; set; }
        public FilterViewModel Filter { get; set; }
        public List<SortDefinition> Sorting { get; set; }
        public SortDefinition SelectedSortDefinition
        {
            get => _selectedSortDefinition;
            set
            {
                _selectedSortDefinition = value;
                RaisePropertyChanged(nameof(SelectedSortDefinition));
            }
        }
        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                RaisePropertyChanged(nameof(SearchText));
            }
        }
        public ArticleDetailsViewModel ArticleDetails
        {
            get => _articleDetails;
            set
            {
                _articleDetails = value;
                RaisePropertyChanged(nameof(ArticleDetails));
            }
        }

        public ArticleSearchViewModel(DatabaseAccess databaseAccess, LocalizedConfiguration config, Controller.LoggingController loggingController, Dictionary<string, string> searchTablePaths)
        {
            _databaseAccess = databaseAccess;
            _config = config;
            _loggingController = loggingController;
            _searchTablePaths = searchTablePaths;
            _articleSorter = new ArticleSorter();
            // LoadSorting runs first so SelectedSortDefinition is already set when results are
            // sorted. ArticleList is created before the filter so the filter's result handler has
            // a list to update.
            LoadSorting();
            InitializeCommands();
            InitializeArticleList();
            LoadFilter();
        }

        private void InitializeCommands()
        {
            TextSearchCommand = new RelayCommand(TextSearch);
            TextSearchButtonCommand = new RelayCommand(param => { SearchArticlesForText(SearchText); });
            SortArticleListCommand =  new RelayCommand(param => { ChangeSortOrder(); });
        }

        private void InitializeArticleList()
        {
            ArticleList = new ArticleListViewModel(_databaseAccess);
            ArticleList.ShowArticle += ShowArticleDetails;
        }

        private void LoadFilter()
        {
            Filter = new FilterViewModel(_databaseAccess, _config, _loggingController, _searchTablePaths);
            // A filter result replaces any text search, so the search box is cleared after the
            // list is shown.
            Filter.ShowResult += result => { ShowArticles(result); SearchText = ""; };
            Filter.ResetArticleSearch += ResetArticleSearch;
            Filter.DatabaseSelected += InvokeDatabaseSelected;
        }

        private void LoadSorting()
        {
            var articleSortOrder = new ArticleSortOrder();
            Sorting = articleSortOrder.SortOrder;
            // The first sort order is the default; First throws InvalidOperationException if the
            // list is empty.
            SelectedSortDefinition = Sorting.First();
        }

        private void ShowArticles(List<Article> articles)
        {
            _articles = articles;
            // The original order is kept in _articles, and only the sorted copy goes to the list.
            var sortedArticles = _articleSorter.SortArticles(articles, SelectedSortDefinition);
            ArticleList.ShowArticles(sortedArticles);
            // This closes any open details panel so it does not stay over a new result list.
            ArticleDetails = null;
        }

        private void ShowArticleDetails(int articleId)
        {
            var articleDetails = new ArticleDetailsViewModel(_databaseAccess, articleId, _config, _loggingController);
            // The details view's back command clears the panel through this handler.
            articleDetails.Close += () => { ArticleDetails = null; };
            ArticleDetails = articleDetails;
        }

        private void TextSearch(object param)
        {
            // The search runs only while Return is held, so other keystrokes bound to this command
            // do nothing. A parameter that is not a string becomes null, and the blank check then
            // drops it.
            if (Keyboard.IsKeyDown(Key.Return))
            {
                var value = param as string;
                SearchArticlesForText(value);
            }
        }

        private void SearchArticlesForText(string searchValue)
        {
            // Empty or whitespace-only text leaves the current results and filters untouched.
            if (string.IsNullOrWhiteSpace(searchValue))
            {
                return;
            }

            // Filters are reset first, so a text search covers every article in the selected
            // region rather than the current filter result. The text search then narrows that
            // regional set.
            Filter.ResetFilters();
            var regionalFilteredArticles = Filter.GetArticlesFromSelectedRegion();

            var textSearch = new TextSearch();
            var textFilteredArticles = textSearch.SearchByText(regionalFilteredArticles, searchValue);

            ShowArticles(textFilteredArticles);
        }

        private void ResetArticleSearch()
        {
            ArticleDetails = null;
            SearchText = "";
        }

        private void ChangeSortOrder()
        {
            // This re-sorts the list kept by the last ShowArticles call using the newly selected
            // definition, with no new search.
            var sortedArticles = _articleSorter.SortArticles(_articles, SelectedSortDefinition);
            ArticleList.ShowArticles(sortedArticles);
            ArticleDetails = null;
        }

        public event Action<KeyValuePair<string, string>> DatabaseSelected;

        private void InvokeDatabaseSelected(KeyValuePair<string, string> database)
        {
            // The database pair chosen in the filter is passed on as is to whoever subscribes to
            // this view model.
            DatabaseSelected?.Invoke(database);
        }
    }
}

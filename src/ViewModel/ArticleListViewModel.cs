/*
 * Holds the converted result list shown to the user, the selected row and a notification flag.
 * ShowArticles converts model articles to ResultListArticle items off the UI thread, then
 * publishes them and selects the first one. The row commands receive an article id and ignore ids
 * of zero or less. A valid id either goes to DatabaseAccess.SendToRalneren or is raised through
 * ShowArticle, so the owner can open the details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Dial.PlugInComponents.Model;
using Dial.PlugIns.Backend.ResultList;
using Dial.PlugIns.Models;
using Dial.PlugIns.Standard.Offline.DataAccess;

namespace Dial.PlugIns.Standard.Offline.ViewModel
{
    internal class ArticleListViewModel : ViewModelBase
    {
        private readonly DatabaseAccess _databaseAccess;

        private readonly ArticleToResultListArticleConverter _articleConverter;
        private IEnumerable<ResultListArticle> _articles;
        private ResultListArticle _selectedItem;
        private Visibility _notificationVisibility;
        public Visibility NotificationVisibility
        {
            get => _notificationVisibility;
            set
            {
                _notificationVisibility = value;
                RaisePropertyChanged(nameof(NotificationVisibility));
            }
        }

        public ICommand SendToRalnerenCommand { get; set; }
        public ICommand ViewArticleCommand { get; set; }
        public IEnumerable<ResultListArticle> Articles
        {
            get => _articles;
            set
            {
                _articles = value;
                RaisePropertyChanged(nameof(Articles));
            }
        }

        public ResultListArticle SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                RaisePropertyChanged(nameof(SelectedItem));
            }
        }

        public ArticleListViewModel(DatabaseAccess databaseAccess)
        {
            // The flag starts hidden, and ShowArticles only reveals it from its second call on.
            NotificationVisibility = Visibility.Hidden;
            _databaseAccess = databaseAccess;
            _articleConverter = new ArticleToResultListArticleConverter();
            SendToRalnerenCommand = new RelayCommand(SendToRalneren);
            ViewArticleCommand = new RelayCommand(ViewArticle);
        }

        private bool _loaded;
        /// <summary>
        /// Because this is async void, callers cannot await it, and a failure in the conversion is
        /// not handed back to them. Task.Run converts on the thread pool. When called from the UI
        /// thread, the code after the await resumes there, so the property setters below run on the
        /// UI thread.
        /// </summary>
        public async void ShowArticles(List<Article> articles)
        {
            var convertedArticles = await Task.Run(() => articles.Select(article => _articleConverter.ConvertArticle(article)).ToList());
            Articles = convertedArticles;
            // FirstOrDefault leaves SelectedItem null when the list is empty.
            SelectedItem = Articles.FirstOrDefault();
            // The first load stays silent. Every later load shows the notification: for example,
            // the initial result list shows nothing, and a following filter or search result makes
            // it visible.
            if (_loaded)
            {
                NotificationVisibility = Visibility.Visible;
            }
            else
            {
                _loaded = true;
            }
        }

        private void SendToRalneren(object value)
        {
            // Convert.ToInt32 turns null into 0, so the check below ignores a missing parameter,
            // while a non-numeric string throws FormatException. Example: "42" becomes 42 and is
            // passed on.
            var articleId = Convert.ToInt32(value);
            if (articleId > 0)
            {
                _databaseAccess.SendToRalneren(articleId);
            }
        }

        private void ViewArticle(object value)
        {
            // The same conversion and the same positive-id check apply here before the details are
            // requested.
            var articleId = Convert.ToInt32(value);
            if (articleId > 0)
            {
                InvokeShowArticle(articleId);
            }
        }

        public event Action<int> ShowArticle;

        private void InvokeShowArticle(int articleId)
        {
            ShowArticle?.Invoke(articleId);
        }
    }
}

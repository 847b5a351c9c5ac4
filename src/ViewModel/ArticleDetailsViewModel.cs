/*
 * Backs the details panel for one article. The constructor looks the article up by id in
 * DatabaseAccess, builds an Exporter and the displayed detail pairs, and wires the commands. Those
 * commands send the article on, export it in three formats, or raise Close so the owner can drop
 * this view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Dial.PlugInComponents.Model;
using Dial.PlugIns.Backend.ArticleDetails;
using Dial.PlugIns.Models;
using Dial.PlugIns.Standard.Offline.DataAccess;
using Dial.PlugIns.Standard.Offline.Export;

namespace Dial.PlugIns.Standard.Offline.ViewModel
{
    internal class ArticleDetailsViewModel : ViewModelBase
    {
        private readonly DatabaseAccess _databaseAccess;
        public ICommand BackCommand { get; set; }
        public ICommand SendToRalnerenCommand { get; set; }
        public ICommand ExportPhotometryCommand { get; set; }
        public ICommand ExportIesXmlCommand { get; set; }
        public ICommand ExportDataSheetCommand { get; set; }
        public Visibility ExportIesXmlVisibility { get; set; }
        public Article Article { get; set; }
        public Dictionary<string, string> ArticleDetails { get; set; }
        private readonly Exporter _exporter;

        public ArticleDetailsViewModel(DatabaseAccess databaseAccess, int articleId, LocalizedConfiguration config, Controller.LoggingController loggingController)
        {
            _databaseAccess = databaseAccess;
            _exporter = new Exporter(databaseAccess, config, loggingController);
            Article = _databaseAccess.Articles[articleId];
            InitializeCommands();
            // This is set once here. The property raises no change notification, so a later
            // assignment would not reach a bound view.
            ExportIesXmlVisibility = config.IsUsingUniXmlExport ? Visibility.Visible : Visibility.Collapsed;

            var detailsGenerator = new ArticleDetailsGenerator();
            // The generator gets the article plus the two group display names from the
            // configuration, and returns the name/value pairs the view lists.
            ArticleDetails = detailsGenerator.GetArticleDetails(Article, config.Group1DisplayName, config.Group2DisplayName);
        }

        private void InitializeCommands()
        {
            BackCommand = new RelayCommand(x => InvokeClose());
            // This sends Article.NodeId rather than the lookup id that was passed to the
            // constructor.
            SendToRalnerenCommand = new RelayCommand(param => { _databaseAccess.SendToRalneren(Article.NodeId); });
            ExportPhotometryCommand = new RelayCommand(param => { _exporter.ExportPhotometry(Article); });
            ExportIesXmlCommand = new RelayCommand(param => { _exporter.ExportIesXml(Article); });
            ExportDataSheetCommand = new RelayCommand(param => { _exporter.ExportDatasheet(Article); });
        }

        public event Action Close;

        private void InvokeClose()
        {
            // With no subscriber the back command does nothing, because the invoke is
            // null-conditional.
            Close?.Invoke();
        }
    }
}

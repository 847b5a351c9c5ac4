/*
 * Sets up the plug-in from its assembly folder: settings, log file, and the databases, each a
 * subfolder of Databases holding SearchTable.xml. Opening a database builds fresh data access and
 * a fresh view model and makes it the view's DataContext. When that view model reports another
 * database, the same method runs again with the new path.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Dial.PlugIns.Models;
using Dial.PlugIns.Standard.Offline.Controller;
using Dial.PlugIns.Standard.Offline.DataAccess;
using Dial.PlugIns.Standard.Offline.View;
using Dial.PlugIns.Standard.Offline.ViewModel;
using Ralneren;

namespace Dial.PlugIns.Standard.Offline
{
    public class OfflinePlugIn
    {
        private readonly IRalneren _ralneren;
        private readonly LocalizedConfiguration _config;
        private readonly LoggingController _loggingController;
        private readonly Dictionary<string, string> _searchTablePaths;

        public ArticleSearchView View { get; } = new ArticleSearchView();

        public OfflinePlugIn(IRalneren ralneren)
        {
            _ralneren = ralneren;
            var directory = Path.GetDirectoryName(typeof(OfflinePlugIn).Assembly.Location);
            using (var reader = File.OpenRead(Path.Combine(directory, "Settings.xml")))
            {
                _config = (LocalizedConfiguration)new XmlSerializer(typeof(LocalizedConfiguration)).Deserialize(reader);
            }
            // Path.Combine keeps the configured value as it is when that value is already
            // absolute.
            _config.ExportDirectory = Path.Combine(directory, _config.ExportDirectory);
            _loggingController = new LoggingController(Path.Combine(directory, "Offline.log"));
            // Keys are folder names; for example, Databases/Standard gives the key "Standard".
            _searchTablePaths = Directory.GetDirectories(Path.Combine(directory, "Databases")).ToDictionary(Path.GetFileName, folder => Path.Combine(folder, "SearchTable.xml"));
            // Throws when Databases has no subfolder. The database opened is whichever one
            // GetDirectories lists first.
            OpenDatabase(_searchTablePaths.First().Value);
        }

        private void OpenDatabase(string searchTablePath)
        {
            var viewModel = new ArticleSearchViewModel(new DatabaseAccess(searchTablePath, _ralneren), _config, _loggingController, _searchTablePaths);
            viewModel.DatabaseSelected += database => OpenDatabase(database.Value);
            View.DataContext = viewModel;
            // Publishes the first filtered list once the new view model is in place.
            viewModel.Filter.ShowFilteredArticles();
        }
    }
}

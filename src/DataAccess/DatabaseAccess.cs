/*
 * Reads one database's article table from XML when constructed and keeps it in memory, keyed by
 * article id. Per-article files are found beside the table by article number. An article looked up
 * by node id is passed to the host together with its photometry path.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Dial.PlugIns.Models;
using Ralneren;

namespace Dial.PlugIns.Standard.Offline.DataAccess
{
    public class DatabaseAccess
    {
        private readonly IRalneren _ralneren;
        public string SearchTablePath { get; }
        public Dictionary<int, Article> Articles { get; }

        public DatabaseAccess(string searchTablePath, IRalneren ralneren)
        {
            SearchTablePath = searchTablePath;
            _ralneren = ralneren;
            using (var reader = File.OpenRead(searchTablePath))
            {
                // The XML root must be named Articles. A duplicate id makes ToDictionary throw, so
                // construction fails.
                var articles = (List<Article>)new XmlSerializer(typeof(List<Article>), new XmlRootAttribute("Articles")).Deserialize(reader);
                Articles = articles.ToDictionary(article => article.Id);
            }
        }

        public string GetFilePath(Article article, string extension) => Path.Combine(Path.GetDirectoryName(SearchTablePath), article.ArticleNumber + extension);

        public void SendToRalneren(int nodeId)
        {
            // First throws when no article has this node id.
            var article = Articles.Values.First(a => a.NodeId == nodeId);
            _ralneren.InsertLuminaire(article.Name, GetFilePath(article, ".ldt"));
        }
    }
}

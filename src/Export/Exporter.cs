/*
 * Writes one article's files into the configured export folder. Photometry and XML files are
 * copied from beside the database table, and the datasheet is generated as text. Every export goes
 * through Export, which names the target from article number and extension and logs any failure
 * instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using Dial.PlugIns.Backend.ArticleDetails;
using Dial.PlugIns.Models;
using Dial.PlugIns.Standard.Offline.Controller;
using Dial.PlugIns.Standard.Offline.DataAccess;

namespace Dial.PlugIns.Standard.Offline.Export
{
    public class Exporter
    {
        private readonly DatabaseAccess _databaseAccess;
        private readonly LocalizedConfiguration _config;
        private readonly LoggingController _loggingController;

        public Exporter(DatabaseAccess databaseAccess, LocalizedConfiguration config, LoggingController loggingController)
        {
            _databaseAccess = databaseAccess;
            _config = config;
            _loggingController = loggingController;
        }

        public void ExportPhotometry(Article article) => CopyFile(article, ".ldt");

        public void ExportIesXml(Article article) => CopyFile(article, ".xml");

        public void ExportDatasheet(Article article)
        {
            // This runs before Export's try block, so an error in the detail list reaches the
            // caller rather than the log.
            var details = new ArticleDetailsGenerator().GetArticleDetails(article, _config.Group1DisplayName, _config.Group2DisplayName);
            // Writes one "Label: Value" line per detail, for example "Power: 18 W".
            Export(article, ".txt", path => File.WriteAllLines(path, details.Select(detail => $"{detail.Key}: {detail.Value}")));
        }

        private void CopyFile(Article article, string extension)
        {
            // Overwrites an existing export. A missing source file throws inside the try and is
            // only logged.
            Export(article, extension, path => File.Copy(_databaseAccess.GetFilePath(article, extension), path, true));
        }

        private void Export(Article article, string extension, Action<string> write)
        {
            try
            {
                // This must precede the write; it does nothing when the folder exists.
                Directory.CreateDirectory(_config.ExportDirectory);
                write(Path.Combine(_config.ExportDirectory, article.ArticleNumber + extension));
            }
            catch (Exception exception)
            {
                _loggingController.LogError($"Export of {article.ArticleNumber}{extension} failed", exception);
            }
        }
    }
}

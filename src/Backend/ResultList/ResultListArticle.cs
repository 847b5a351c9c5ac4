/*
 * Holds the four article fields kept for a result-list row.
 */
namespace Dial.PlugIns.Backend.ResultList
{
    public class ResultListArticle
    {
        public int Id { get; set; }
        public int NodeId { get; set; }
        public string ArticleNumber { get; set; }
        public string Name { get; set; }
    }
}

/*
 * Projects an article onto a new ResultListArticle, copying only its id, node id, number and name.
 */
using Dial.PlugIns.Models;

namespace Dial.PlugIns.Backend.ResultList
{
    public class ArticleToResultListArticleConverter
    {
        public ResultListArticle ConvertArticle(Article article) => new ResultListArticle
        {
            Id = article.Id,
            NodeId = article.NodeId,
            ArticleNumber = article.ArticleNumber,
            Name = article.Name
        };
    }
}

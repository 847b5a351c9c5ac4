/*
 * Couples a sort's display name with a selector that returns the key boxed as object; ToString
 * yields only the name.
 */
using System;
using Dial.PlugIns.Models;

namespace Dial.PlugIns.Backend.ArticleSearch
{
    public class SortDefinition
    {
        public string Name { get; }
        public Func<Article, object> Key { get; }

        public SortDefinition(string name, Func<Article, object> key)
        {
            Name = name;
            Key = key;
        }

        public override string ToString() => Name;
    }
}

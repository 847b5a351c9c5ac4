/*
 * Code-behind for the article search view; it only loads the XAML-defined layout.
 */
using System.Windows.Controls;

namespace Dial.PlugIns.Standard.Offline.View
{
    public partial class ArticleSearchView : UserControl
    {
        public ArticleSearchView()
        {
            InitializeComponent();
        }
    }
}

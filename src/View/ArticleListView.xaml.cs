/*
 * Code-behind that only loads the list view's XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace Dial.PlugIns.Standard.Offline.View
{
    public partial class ArticleListView : UserControl
    {
        public ArticleListView()
        {
            InitializeComponent();
        }
    }
}

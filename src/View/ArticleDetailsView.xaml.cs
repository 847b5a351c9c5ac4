/*
 * Code-behind that only loads the details view's XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace Dial.PlugIns.Standard.Offline.View
{
    public partial class ArticleDetailsView : UserControl
    {
        public ArticleDetailsView()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the filter view; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Dial.PlugIns.Standard.Offline.View
{
    public partial class FilterView : UserControl
    {
        public FilterView()
        {
            InitializeComponent();
        }
    }
}

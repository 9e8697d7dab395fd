/*
 * Binds the formatting grid to the alphabetical product list from ExamplesDB once the XAML
 * components are initialized.
 */
using Telerik.Windows.QuickStart;

namespace Telerik.Windows.Examples.GridView.DataFormatting
{
    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        public Example()
        {
            InitializeComponent();
            this.radGridViewDataFormatting.ItemsSource = ExamplesDB.GetAlphabeticalListOfProducts();
        }
    }
}

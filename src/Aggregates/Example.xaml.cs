/*
 * Shows an aggregates grid filled with the customer list from ExamplesDB when the page is built.
 */
namespace Telerik.Windows.Examples.GridView.Aggregates
{
    using System.Windows.Controls;

    public partial class Example : QuickStart.Example
    {
        public Example()
        {
            this.InitializeComponent();
            this.radGridViewAggregates.ItemsSource = ExamplesDB.GetCustomers();
        }
    }
}

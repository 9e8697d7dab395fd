namespace Telerik.Windows.Examples.GridView.Search
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        public Example()
        {
            this.InitializeComponent();
            this.radGridViewSearch.ItemsSource = ExamplesDB.GetCustomers();
        }

        private void TextBoxSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.UpdateFilter();
        }

        private void CheckBoxMatchCase_Changed(object sender, RoutedEventArgs e)
        {
            this.UpdateFilter();
        }

        /// <summary>
        /// Searches every property of the customers (null property names). An empty text clears
        /// the filter, since the filter class matches no row for it. The null check covers events
        /// raised while InitializeComponent still parses the XAML.
        /// </summary>
        private void UpdateFilter()
        {
            if (this.radGridViewSearch == null)
            {
                return;
            }

            string text = this.textBoxSearch.Text;
            this.radGridViewSearch.FilterDescription = string.IsNullOrEmpty(text)
                ? null
                : new CustomFilterDescription(text, (IEnumerable<string>)null, this.checkBoxMatchCase.IsChecked);
        }
    }
}

/*
 * Shows customers in a grid. Once the example control loads, it builds one check box per data
 * column, bound two-way to that column's IsGroupable flag, and places the panel of check boxes in
 * TopRightPanel. Unchecking a box also removes the current grouping on that column, matched by its
 * unique name. The clear button removes every grouping at once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Telerik.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.QuickStart;

namespace Telerik.Windows.Examples.GridView.Grouping
{
    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        public Example()
        {
            InitializeComponent();
            this.radGridViewGrouping.ItemsSource = ExamplesDB.GetCustomers();
            
            this.clearGrouping.Click += new RoutedEventHandler(ClearGrouping_Click);
        }

        private void ClearGrouping_Click(object sender, RoutedEventArgs e)
        {
            this.radGridViewGrouping.GroupDescriptions.Clear();
        }

        private void RemoveGroupDescription(string columnName)
        {
            // The loop stops at the first description whose PropertyName equals the name, so a
            // second grouping on the same property stays; with no match nothing changes.
            for (int i = 0; i < this.radGridViewGrouping.GroupDescriptions.Count; i++)
            {
                RadGroupDescription description = this.radGridViewGrouping.GroupDescriptions[i];
                if (description.PropertyName == columnName)
                {
                    this.radGridViewGrouping.GroupDescriptions.RemoveAt(i);
                    break;
                }
            }
        }

        private void ExampleControl_Loaded(object sender, RoutedEventArgs e)
        {
            StackPanel columns = new StackPanel();

            foreach (GridViewDataColumn column in this.radGridViewGrouping.Columns)
            {
                CheckBox checkBox = CreateCheckBoxForColumn(column);
                // Unchecked fires whenever IsChecked turns false, whether from a click or from the
                // column's IsGroupable changing through the binding.
                checkBox.Unchecked += new RoutedEventHandler(this.OnUnchecked);

                SetUpBinding(checkBox, column);

                columns.Children.Add(checkBox);
            }

            this.TopRightPanel = columns;
        }

        private void OnUnchecked(object sender, RoutedEventArgs e)
        {
            CheckBox source = e.OriginalSource as CheckBox;
            // Tag holds the column's UniqueName set by CreateCheckBoxForColumn; boxes without one
            // are ignored.
            if (source == null || source.Tag == null) return;

            this.RemoveGroupDescription((string)source.Tag);
        }

        private static CheckBox CreateCheckBoxForColumn(GridViewDataColumn column)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Content = " Is '" + column.UniqueName + "' groupable";
            checkBox.Tag = column.UniqueName;
            return checkBox;
        }

        private static void SetUpBinding(CheckBox checkBox, GridViewDataColumn column)
        {
            Binding binding = new Binding("IsGroupable");
            binding.Mode = BindingMode.TwoWay;
            binding.Source = column;
            checkBox.SetBinding(CheckBox.IsCheckedProperty, binding);
        }
    }
}

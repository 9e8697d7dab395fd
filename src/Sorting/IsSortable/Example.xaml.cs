/*
 * Lets the user build a two-level sort on a customers grid. combo1 picks the column for the
 * primary sort, and combo2 lists every other column for the secondary sort. Changing combo1 clears
 * all sorting and unchecks the four radio buttons, so the secondary choice must come after the
 * primary one. The Asc and Desc button pairs replace the whole sort list or only its second entry.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Telerik.Windows.Controls;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;

namespace Telerik.Windows.Examples.GridView.Sorting.IsSortable
{    
    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        public Example()
        {
            InitializeComponent();
            this.radGridView1.ItemsSource = ExamplesDB.GetCustomers();
        }

        private void ExampleControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on Loaded, once the columns exist, and fills combo1 with each column's
            // UniqueName.
            this.combo1.ItemsSource = from column in this.radGridView1.Columns.Cast<GridViewDataColumn>() select column.UniqueName;
        }

        private void ButtonAsc_Click(object sender, RoutedEventArgs e)
        {
            if (this.combo1.SelectedItem != null)
            {
                // Replaces any earlier sort entries with a single one, so this column becomes the
                // only sort, including any secondary sort.
                this.radGridView1.SortDescriptions.Clear();
                this.radGridView1.SortDescriptions.Add(new SortDescription(this.combo1.SelectedItem.ToString(), ListSortDirection.Ascending));
            }
        }

        private void ButtonDesc_Click(object sender, RoutedEventArgs e)
        {
            if (this.combo1.SelectedItem != null)
            {
                this.radGridView1.SortDescriptions.Clear();
                this.radGridView1.SortDescriptions.Add(new SortDescription(this.combo1.SelectedItem.ToString(), ListSortDirection.Descending));
            }
        }

        private void combo1_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.combo1.SelectedItem != null)
            {
                // Works on a copy so that removing the primary column leaves the grid's own
                // Columns untouched.
                List<GridViewColumn> columns = new List<GridViewColumn>(this.radGridView1.Columns);
                columns.Remove(this.radGridView1.Columns[this.combo1.SelectedItem.ToString()]);
                // Clears the old sort so that no secondary entry is left behind that could name
                // the column now chosen as primary.
                ClearAll();
                this.combo2.ItemsSource = from column in columns.Cast<GridViewDataColumn>() select column.UniqueName;
            }
        }

        private void ClearAll()
        {
            this.rb1.IsChecked = false;
            this.rb2.IsChecked = false;
            this.rb3.IsChecked = false;
            this.rb4.IsChecked = false;
            this.radGridView1.SortDescriptions.Clear();
        }

        private void Button1Asc_Click(object sender, RoutedEventArgs e)
        {
            if (this.combo2.SelectedItem != null)
            {
                // Keeps the list to at most two entries by replacing only the secondary one. For
                // example, [A asc, B asc] followed by Desc on C gives [A asc, C desc].
                if (this.radGridView1.SortDescriptions.Count == 2)
                {
                    this.radGridView1.SortDescriptions.RemoveAt(1);
                }

                // Looked up by the UniqueName taken from combo2, which comes from the same column
                // list.
                GridViewColumn column = this.radGridView1.Columns[this.combo2.SelectedItem.ToString()];
                this.radGridView1.SortDescriptions.Add(new SortDescription(column.UniqueName, ListSortDirection.Ascending));
            }
        }

        private void Button1Desc_Click(object sender, RoutedEventArgs e)
        {
            if (this.combo2.SelectedItem != null)
            {
                // If the list is empty, for example right after combo1 changed, the entry added
                // below becomes the only sort.
                if (this.radGridView1.SortDescriptions.Count == 2)
                {
                    this.radGridView1.SortDescriptions.RemoveAt(1);
                }

                GridViewColumn column = this.radGridView1.Columns[this.combo2.SelectedItem.ToString()];
                this.radGridView1.SortDescriptions.Add(new SortDescription(column.UniqueName, ListSortDirection.Descending));
            }
        }
    }
}

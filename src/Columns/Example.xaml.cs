/*
 * Code-behind for a grid demo where check boxes show or hide column headers and footers, radio
 * buttons pick the grid's column-width mode, and another set of radio buttons points a side panel
 * at one of the first four columns. The constructor loads customer rows and turns footers on, so
 * the footer check box should start checked to match. Each check box or width handler sets one
 * grid property. The column handlers all go through SetColumnContext, which makes the chosen
 * column object the panel's DataContext so the panel's bindings edit that column.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Examples.GridView.Columns
{
    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        public Example()
        {
            InitializeComponent();

            this.radGridViewColumns.ItemsSource = ExamplesDB.GetCustomers();
            
            // Enable column footers
            this.radGridViewColumns.ShowColumnFooters = true;

            // Align panel to bottom
            this.BottomRightPanel.VerticalAlignment = VerticalAlignment.Bottom;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The null check covers a handler that runs while the grid field is still unassigned,
            // for example a Checked event raised during InitializeComponent.
            if (this.radGridViewColumns != null)
            {
                this.radGridViewColumns.ShowColumnHeaders = true;
            }
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.radGridViewColumns != null)
            {
                this.radGridViewColumns.ShowColumnHeaders = false;
            }
        }

        private void Footer_CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (this.radGridViewColumns != null)
            {
                this.radGridViewColumns.ShowColumnFooters = true;
            }
        }

        private void Footer_CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.radGridViewColumns != null)
            {
                this.radGridViewColumns.ShowColumnFooters = false;
            }
        }

        /// <summary>
        /// The four column handlers pass fixed indexes 0 to 3, one for each radio button.
        /// </summary>
        private void RadioButtonColumnContactName_Checked(object sender, RoutedEventArgs e)
        {
            this.SetColumnContext(0);
        }

        private void RadioButtonCompanyName_Checked(object sender, RoutedEventArgs e)
        {
            this.SetColumnContext(1);
        }

        private void RadioButtonCountry_Checked(object sender, RoutedEventArgs e)
        {
            this.SetColumnContext(2);
        }

        private void RadioButtonCity_Checked(object sender, RoutedEventArgs e)
        {
            this.SetColumnContext(3);
        }


        /// <summary>
        /// The three width handlers differ only in the ColumnsWidthMode value they assign. The last
        /// one checked decides how the columns share the grid's width.
        /// </summary>
        private void RadioButtonNone_Checked(object sender, RoutedEventArgs e)
        {
            if (this.radGridViewColumns != null)
            {
                this.radGridViewColumns.ColumnsWidthMode = ColumnsWidthMode.None;
            }
        }

        private void RadioButtonFill_Checked(object sender, RoutedEventArgs e)
        {
            if (this.radGridViewColumns != null)
            {
                this.radGridViewColumns.ColumnsWidthMode = ColumnsWidthMode.Fill;
            }
        }

        private void RadioButtonAuto_Checked(object sender, RoutedEventArgs e)
        {
            if (this.radGridViewColumns != null)
            {
                this.radGridViewColumns.ColumnsWidthMode = ColumnsWidthMode.Auto;
            }
        }

        /// <summary>
        /// There is no null check here, so the grid must exist when any column radio button is
        /// checked. An index outside Columns makes the indexer throw.
        /// </summary>
        private void SetColumnContext(int columnIndex)
        {
            this.stackPanelColumns.DataContext = this.radGridViewColumns.Columns[columnIndex];
        }
    }
}

/*
 * Shows employee row details in a grid and lets radio buttons pick the details template, the
 * inline visibility mode, whether the details are frozen, and whether a presenter outside the grid
 * shows them. The external presenter uses the grid's own details provider, so both draw details
 * for the same rows. Choosing the external view collapses inline details, and hiding it returns
 * inline details to showing on selection.
 */
namespace Telerik.Windows.Examples.GridView.RowDetails
{
    using System.Windows;
    using System.Windows.Controls;

    using Telerik.Windows.Controls.GridView;

    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        public Example()
        {
            this.InitializeComponent();

            this.radGridView.ItemsSource = ExamplesDB.GetEmployees();

            this.externalDetailsPresenter.DetailsProvider = this.radGridView.RowDetailsProvider;
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Each branch tests both the sender and IsChecked, so only the radio that became
            // checked acts; the templates come from LayoutRoot resources by key.
            if (sender == this.employeeInfoTemplateRadio && this.employeeInfoTemplateRadio.IsChecked.Value)
            {
                this.radGridView.RowDetailsTemplate = (DataTemplate)this.LayoutRoot.Resources["EmployeeInfoRowDetailsTemplate"];
            }
            else if (sender == this.employeeNotesTemplateRadio && this.employeeNotesTemplateRadio.IsChecked.Value)
            {
                this.radGridView.RowDetailsTemplate = (DataTemplate)this.LayoutRoot.Resources["EmployeeNotesRowDetailsTemplate"];
            }
            else if (sender == this.inlineVisibleRadio && this.inlineVisibleRadio.IsChecked.Value)
            {
                this.radGridView.RowDetailsVisibilityMode = GridViewRowDetailsVisibilityMode.Visible;
            }
            else if (sender == this.inlineVisibleWhenSelectedRadio && this.inlineVisibleWhenSelectedRadio.IsChecked.Value)
            {
                this.radGridView.RowDetailsVisibilityMode = GridViewRowDetailsVisibilityMode.VisibleWhenSelected;
            }
            else if (sender == this.inlineCollapsedRadio && this.inlineCollapsedRadio.IsChecked.Value)
            {
                this.radGridView.RowDetailsVisibilityMode = GridViewRowDetailsVisibilityMode.Collapsed;
            }
            else if (sender == this.externalVisibleRadio && this.externalVisibleRadio.IsChecked.Value)
            {
                this.externalDetailsBorder.Visibility = Visibility.Visible;

                // Checking another radio raises this handler again, and that call sets the inline
                // mode to Collapsed so the details are not shown twice.
                this.inlineCollapsedRadio.IsChecked = true;
            }
            else if (sender == this.externalCollapsedRadio && this.externalCollapsedRadio.IsChecked.Value)
            {
                this.externalDetailsBorder.Visibility = Visibility.Collapsed;

                // Restores inline details for the selected row once the external presenter is
                // hidden.
                this.inlineVisibleWhenSelectedRadio.IsChecked = true;
            }
            else if (sender == this.frozenRadio && this.frozenRadio.IsChecked.Value)
            {
                this.radGridView.AreRowDetailsFrozen = true;
            }
            else if (sender == this.unfrozenRadio && this.unfrozenRadio.IsChecked.Value)
            {
                this.radGridView.AreRowDetailsFrozen = false;
            }
        }
    }
}

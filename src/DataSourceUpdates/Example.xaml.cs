/*
 * Lets the user edit and delete customers shown in a grid grouped by country. The constructor
 * copies the customers into an ObservableCollection, so a removal made through the ItemsSource
 * reaches the grid as a change notification, and it wires the two buttons. After the first data
 * load, the first data record is selected. The edit form follows the grid's current record through
 * its DataContext, and the edit button writes the form's text boxes back into that record's
 * Customer once the company and contact names are filled in.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.QuickStart;

namespace Telerik.Windows.Examples.GridView.DataSourceUpdates
{
    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        public Example()
        {
            InitializeComponent();

            // source
            ObservableCollection<Customer> customers = new ObservableCollection<Customer>();
            foreach (Customer customer in ExamplesDB.GetCustomers())
            {
                customers.Add(customer);
            }
            this.radGridViewDataSourceUpdates.ItemsSource = customers;

            // handle button clicks
            this.deleteCurrentRecord.Click += new RoutedEventHandler(DeleteCurrentRecord_Click);
            this.editCurrentRecord.Click += new RoutedEventHandler(EditCurrentRecord_Click);

            // grouping
            this.radGridViewDataSourceUpdates.GroupDescriptions.Add(new RadGroupDescription("Country", System.ComponentModel.ListSortDirection.Ascending));
            this.radGridViewDataSourceUpdates.DataLoaded += new System.EventHandler<System.EventArgs>(radGridViewDataSourceUpdates_DataLoaded);
        }

        void radGridViewDataSourceUpdates_DataLoaded(object sender, System.EventArgs e)
        {
            // The handler unsubscribes itself first, so the initial selection is made only on the
            // first load and later loads leave the selection alone.
            this.radGridViewDataSourceUpdates.DataLoaded -= new System.EventHandler<System.EventArgs>(radGridViewDataSourceUpdates_DataLoaded);
            //// selection
            if (this.radGridViewDataSourceUpdates.Records.Count > 0)
            {
                DataRecord firstRecord = null;
                // With grouping on, the top-level records are groups, so the first data row is
                // looked for inside the first group; if that group holds only nested groups,
                // OfType finds nothing and no row is selected.
                GroupRecord grGroup = this.radGridViewDataSourceUpdates.Records[0] as GroupRecord;
                if (grGroup != null)
                {
                    firstRecord = grGroup.Records.OfType<DataRecord>().FirstOrDefault();
                }
                else
                {
                    firstRecord = this.radGridViewDataSourceUpdates.Records.OfType<DataRecord>().FirstOrDefault();
                }

                if (firstRecord != null)
                {
                    this.radGridViewDataSourceUpdates.SelectedRecord = firstRecord;
                }
            }
        }

        void EditCurrentRecord_Click(object sender, RoutedEventArgs e)
        {
            if (this.radGridViewDataSourceUpdates.CurrentRecord == null)
            {
                MessageBox.Show("Please select a record to edit.");
                return;
            }

            // ValidateRecord checks only the company and contact name boxes; the other four fields
            // may be empty and are still copied.
            if (this.ValidateRecord())
            {
                // The as cast yields null for a record whose Data is not a Customer, and in that
                // case nothing is written.
                Customer updateddata = ((DataRecord)this.radGridViewDataSourceUpdates.CurrentRecord).Data as Customer;
                if (updateddata != null)
                {
                    updateddata.CompanyName = textBoxCompanyName.Text;
                    updateddata.ContactName = textBoxContactName.Text;
                    updateddata.ContactTitle = textBoxContactTitle.Text;
                    updateddata.Country = textBoxCountry.Text;
                    updateddata.City = textBoxCity.Text;
                    updateddata.Phone = textBoxPhone.Text;
                }
            }
            else
            {
                MessageBox.Show("Please fill all required fields.");
            }
        }

        void DeleteCurrentRecord_Click(object sender, RoutedEventArgs e)
        {
            if (this.radGridViewDataSourceUpdates.CurrentRecord == null)
            {
                MessageBox.Show("Please select a record to delete.");
                return;
            }

            // Removing the Customer from the ObservableCollection behind the grid drops its row;
            // if data is null, nothing is removed.
            Customer data = ((DataRecord)this.radGridViewDataSourceUpdates.CurrentRecord).Data as Customer;

            (this.radGridViewDataSourceUpdates.ItemsSource as IList).Remove(data);
        }

        private bool ValidateRecord()
        {
            if (string.IsNullOrEmpty(textBoxCompanyName.Text)) return false;
            if (string.IsNullOrEmpty(textBoxContactName.Text)) return false;
            return true;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the DataContext empties the edit form's bindings until the grid's current
            // record changes again.
            this.editForm.DataContext = null;
        }

        void RadGridView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only CurrentRecord changes rebind the form, and the DataContext is the record itself
            // rather than its Customer.
            if (e.PropertyName == "CurrentRecord")
            {
                this.editForm.DataContext = this.radGridViewDataSourceUpdates.CurrentRecord;
            }
        }
    }
}

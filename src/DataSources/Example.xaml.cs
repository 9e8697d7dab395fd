/*
 * Lets radio buttons switch one grid between three sources: customer contact names, an observable
 * copy of the customers, and orders shown through nested property-path columns. Each switch resets
 * the grid, loads the chosen source and then rebuilds filter descriptions. The grid starts on the
 * observable customer data.
 */
namespace Telerik.Windows.Examples.GridView.DataSources
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;

    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        public Example()
        {
            this.InitializeComponent();
            this.radGridViewDataBinding.ItemsSource = GetObservableObjectData();
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // The content string must match a case label exactly; any other string still gets the
            // reset and the filter rebuild, with no new source.
            string content = (string)((ContentControl)sender).Content;
            if (content == null)
                return;

            // The handler can run before the grid field is assigned, such as when a radio button
            // is checked while the XAML loads.
            if (this.radGridViewDataBinding == null)
                return;

            this.ResetRadGridView();

            switch (content)
            {
                case "Simple List":
                    this.radGridViewDataBinding.ItemsSource = GetSimpleList();
                    break;

                case "ObservableCollection":
                    this.radGridViewDataBinding.ItemsSource = GetObservableObjectData();

                    this.radGridViewDataBinding.Columns[0].IsVisible = false;
                    this.radGridViewDataBinding.ReorderColumns(2, 3);
                    break;

                case "Property Paths":
                    this.textBlockDescription.Text = "This is a demonstration of binding to a custom .NET object by using property paths. This feature of RadGridView allows you to bind to nested properties of any depth.";
                    // The reset turned auto-generation back on, so this turns it off again and
                    // adds the path columns before the source is set.
                    this.AddColumnsForEmployee();
                    this.radGridViewDataBinding.ItemsSource = GetDataFromPropertyPaths();
                    break;
            }

            this.radGridViewDataBinding.CreateFilterDescriptions();
        }

        private void AddColumnsForEmployee()
        {
            this.radGridViewDataBinding.AutoGenerateColumns = false;
            this.radGridViewDataBinding.Columns.Add(CreateColumn(typeof(int), "OrderID"));
            this.radGridViewDataBinding.Columns.Add(CreateColumn(typeof(string), "Employee.FirstName"));
            this.radGridViewDataBinding.Columns.Add(CreateColumn(typeof(string), "Employee.LastName"));
            this.radGridViewDataBinding.Columns.Add(CreateColumn(typeof(string), "Employee.HomePhone"));
        }

        /// <summary>
        /// Both the unique name and the header are the path, so a header reads e.g.
        /// "Employee.LastName".
        /// </summary>
        private static GridViewDataColumn CreateColumn(Type columnType, string dataPath)
        {
            GridViewDataColumn column = new GridViewDataColumn();
            column.DataType = columnType;
            column.UniqueName = dataPath;
            column.HeaderText = dataPath;
            return column;
        }

        private void ResetRadGridView()
        {
            // Drops every descriptor and column from the previous source, since they may name
            // properties the next source lacks, and re-enables auto-generation for the two sources
            // that rely on it.
            this.radGridViewDataBinding.FilterDescription = null;
            this.radGridViewDataBinding.GroupDescriptions.Clear();
            this.radGridViewDataBinding.SortDescriptions.Clear();
            this.radGridViewDataBinding.Columns.Clear();

            this.radGridViewDataBinding.AutoGenerateColumns = true;
            this.textBlockDescription.Text = string.Empty;
        }

        private static IEnumerable GetSimpleList()
        {
            List<string> customerNames = new List<string>();

            foreach (Customer customer in ExamplesDB.GetCustomers())
            {
                // Only the contact names are kept, so the grid binds to plain strings.
                customerNames.Add(customer.ContactName);
            }

            return customerNames;
        }

        private static ObservableCollection<Customer> GetObservableObjectData()
        {
            ObservableCollection<Customer> customers = new ObservableCollection<Customer>();

            foreach (Customer customer in ExamplesDB.GetCustomers())
            {
                customers.Add(customer);
            }

            return customers;
        }

        private static object GetDataFromPropertyPaths()
        {
            return ExamplesDB.GetOrders();
        }
    }
}

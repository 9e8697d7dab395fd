/*
 * Wraps each employee from the shared database in an EmployeeModel, lists the models in the grid,
 * and sets each row's preview height whenever the model reports that IsExpanded changed.
 */
namespace Telerik.Windows.Examples.GridView.RowPreview
{
    using System.Collections.Generic;
    using System.ComponentModel;

    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        /// <summary>
        /// Height of an expanded row's preview; a collapsed row's details get 0.
        /// </summary>
        private const double PreviewHeight = 120d;

        public Example()
        {
            this.InitializeComponent();

            List<EmployeeModel> employees = new List<EmployeeModel>();
            foreach (global::Examples.GridView.CS.Employee employee in ExamplesDB.GetEmployees())
            {
                EmployeeModel model = new EmployeeModel(employee);
                // Subscribed before the list is handed to the grid, so an expansion made by the
                // grid is always seen.
                model.PropertyChanged += this.EmployeeModel_PropertyChanged;
                employees.Add(model);
            }

            this.radGridViewRowPreview.ItemsSource = employees;
        }

        private void EmployeeModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every other property name, DetailsHeight included, is ignored, so a change this
            // handler causes cannot re-enter this branch.
            if (e.PropertyName == "IsExpanded")
            {
                EmployeeModel model = (EmployeeModel)sender;
                // An expanded model gets 120 and a collapsed one 0.
                model.DetailsHeight = model.IsExpanded ? PreviewHeight : 0d;
            }
        }
    }
}

/*
 * Wraps an Employee for a row-preview grid. It adds two UI state values, the expanded flag and the
 * details height, and both raise PropertyChanged. The Employee data properties pass straight
 * through to the wrapped instance. The expanded flag and details height live only here, so two
 * wrappers over the same employee keep separate state. OrdersVisibility is computed from Orders on
 * every read, not stored.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Services.Client;
using System.Windows;
using Telerik.Windows.Data;
using Examples.GridView.CS;

namespace Telerik.Windows.Examples.GridView.RowPreview
{
    public class EmployeeModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Every pass-through property reads and writes this instance, so edits through the wrapper
        /// change the shared Employee object.
        /// </summary>
        readonly global::Examples.GridView.CS.Employee employee;

        double detailsHeight;
        bool isExpanded;

        Visibility ordersVisibility;
        public EmployeeModel(global::Examples.GridView.CS.Employee employee)
        {
            this.employee = employee;
            // Both backing fields already hold these values, so the setters find no change and
            // raise no event. These lines only state the starting state.
            this.IsExpanded = false;
            this.DetailsHeight = 0d;
        }

        /// <summary>
        /// These pass-through properties raise no PropertyChanged, so a binding will not see a
        /// change unless the property is read again.
        /// </summary>
        public int? ReportsTo { get { return this.employee.ReportsTo; } set { this.employee.ReportsTo = value; } }
        public ObservableCollection<global::Examples.GridView.CS.Order> Orders { get { return this.employee.Orders; } set { this.employee.Orders = value; } }
        public string Notes { get { return this.employee.Notes; } set { this.employee.Notes = value; } }
        public string Photo { get { return this.employee.Photo; } set { this.employee.Photo = value; } }
        public string Extension { get { return this.employee.Extension; } set { this.employee.Extension = value; } }
        public string HomePhone { get { return this.employee.HomePhone; } set { this.employee.HomePhone = value; } }
        public string Country { get { return this.employee.Country; } set { this.employee.Country = value; } }
        public string PostalCode { get { return this.employee.PostalCode; } set { this.employee.PostalCode = value; } }
        public string Region { get { return this.employee.Region; } set { this.employee.Region = value; } }
        public string City { get { return this.employee.City; } set { this.employee.City = value; } }
        public string Address { get { return this.employee.Address; } set { this.employee.Address = value; } }
        public DateTime? HireDate { get { return this.employee.HireDate; } set { this.employee.HireDate = value; } }
        public DateTime? BirthDate { get { return this.employee.BirthDate; } set { this.employee.BirthDate = value; } }
        public string TitleOfCourtesy { get { return this.employee.TitleOfCourtesy; } set { this.employee.TitleOfCourtesy = value; } }
        public string Title { get { return this.employee.Title; } set { this.employee.Title = value; } }
        public string FirstName { get { return this.employee.FirstName; } set { this.employee.FirstName = value; } }
        public string LastName { get { return this.employee.LastName; } set { this.employee.LastName = value; } }
        public int EmployeeID { get { return this.employee.EmployeeID; } set { this.employee.EmployeeID = value; } }

        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }
            set
            {
                // Assigning the value it already holds does nothing. For example, setting true
                // twice raises IsExpanded only once.
                if (this.isExpanded != value)
                {
                    this.isExpanded = value;
                    this.OnPropertyChanged("IsExpanded");
                }
            }
        }

        public double DetailsHeight
        {
            get
            {
                return this.detailsHeight;
            }
            set
            {
                // Compares doubles exactly, so any different value, however small the difference,
                // raises DetailsHeight.
                if (this.detailsHeight != value)
                {
                    this.detailsHeight = value;
                    this.OnPropertyChanged("DetailsHeight");
                }
            }
        }

        public Visibility OrdersVisibility
        {
            get
            {
                // Recomputed from Orders.Count on each read and never announced. An order added
                // later shows only when the binding reads this property again. Zero orders gives
                // Collapsed, and one or more gives Visible.
                return this.Orders.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is checked for null first, so raising an event with no subscribers does
        /// nothing.
        /// </summary>
        private void OnPropertyChanged(string property)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
    }
}

/*
 * Holds one employee record for binding, with each property a plain read and write of its own
 * field and no checks on the values it stores. BirthDate, HireDate and ReportsTo are nullable, so
 * a missing value reads as null rather than as DateTime.MinValue or 0. Orders is the only member
 * with a starting value, and it raises collection events when orders are added or removed.
 * Changing a property or swapping the whole Orders collection raises nothing, so a grid shows such
 * edits only after it rebinds.
 */
using System;
using System.Collections.ObjectModel;

namespace Examples.GridView.CS
{
    /// <summary>
    /// Plain data holder with no change notification. Orders starts empty and is filled when the
    /// repository links orders to their employees.
    /// </summary>
    public class Employee
    {
        int employeeID;
        string lastName;
        string firstName;
        string title;
        string titleOfCourtesy;
        DateTime? birthDate;
        DateTime? hireDate;
        string address;
        string city;
        string region;
        string postalCode;
        string country;
        string homePhone;
        string extension;
        string photo;
        string notes;
        int? reportsTo;
        /// <summary>
        /// Created with the object so Orders is not null until someone sets it to null; filling
        /// this instance keeps any existing binding to it in step.
        /// </summary>
        ObservableCollection<Order> orders = new ObservableCollection<Order>();

        public int EmployeeID { get { return this.employeeID; } set { this.employeeID = value; } }
        public string LastName { get { return this.lastName; } set { this.lastName = value; } }
        public string FirstName { get { return this.firstName; } set { this.firstName = value; } }
        public string Title { get { return this.title; } set { this.title = value; } }
        public string TitleOfCourtesy { get { return this.titleOfCourtesy; } set { this.titleOfCourtesy = value; } }
        public DateTime? BirthDate { get { return this.birthDate; } set { this.birthDate = value; } }
        public DateTime? HireDate { get { return this.hireDate; } set { this.hireDate = value; } }
        public string Address { get { return this.address; } set { this.address = value; } }
        public string City { get { return this.city; } set { this.city = value; } }
        public string Region { get { return this.region; } set { this.region = value; } }
        public string PostalCode { get { return this.postalCode; } set { this.postalCode = value; } }
        public string Country { get { return this.country; } set { this.country = value; } }
        public string HomePhone { get { return this.homePhone; } set { this.homePhone = value; } }
        public string Extension { get { return this.extension; } set { this.extension = value; } }
        public string Photo { get { return this.photo; } set { this.photo = value; } }
        public string Notes { get { return this.notes; } set { this.notes = value; } }
        public int? ReportsTo { get { return this.reportsTo; } set { this.reportsTo = value; } }
        /// <summary>
        /// The setter replaces the collection without notice, so a binding already made to Orders
        /// keeps showing the old collection.
        /// </summary>
        public ObservableCollection<Order> Orders { get { return this.orders; } set { this.orders = value; } }
    }
}

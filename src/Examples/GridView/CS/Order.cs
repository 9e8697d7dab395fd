/*
 * Holds one order for binding as plain fields behind get and set properties, with no checks and no
 * change notification. OrderDate and RequiredDate are non-nullable, so an order that never had
 * them set holds DateTime.MinValue, while ShippedDate can be null. EmployeeID and the Employee
 * reference are separate fields that nothing keeps in agreement, so code that changes one must
 * change the other. An Order can reach its Employee, whose Orders can hold this Order again, so a
 * walk that follows both links has to track what it has already visited.
 */
using System;
using System.Collections.ObjectModel;

namespace Examples.GridView.CS
{
    /// <summary>
    /// Plain data holder with no change notification. OrderDetails starts empty; the repository
    /// fills it and sets Employee. ShippedDate and ShipPostalCode are null when the file leaves
    /// them out.
    /// </summary>
    public class Order
    {
        int orderID;
        string customerID;
        int employeeID;
        DateTime orderDate;
        DateTime requiredDate;
        DateTime? shippedDate;
        int shipVia;
        decimal freight;
        string shipName;
        string shipAddress;
        string shipCity;
        string shipPostalCode;
        string shipCountry;
        Employee employee;
        /// <summary>
        /// Starts as an empty collection, so OrderDetails is not null unless the setter is given
        /// null; adding to it raises collection events, replacing it raises none.
        /// </summary>
        ObservableCollection<Order_Detail> orderDetails = new ObservableCollection<Order_Detail>();

        public int OrderID { get { return this.orderID; } set { this.orderID = value; } }
        public string CustomerID { get { return this.customerID; } set { this.customerID = value; } }
        public int EmployeeID { get { return this.employeeID; } set { this.employeeID = value; } }
        public DateTime OrderDate { get { return this.orderDate; } set { this.orderDate = value; } }
        public DateTime RequiredDate { get { return this.requiredDate; } set { this.requiredDate = value; } }
        public DateTime? ShippedDate { get { return this.shippedDate; } set { this.shippedDate = value; } }
        public int ShipVia { get { return this.shipVia; } set { this.shipVia = value; } }
        /// <summary>
        /// Decimal keeps money amounts exact, so a sum of freight values has no binary rounding
        /// error.
        /// </summary>
        public decimal Freight { get { return this.freight; } set { this.freight = value; } }
        public string ShipName { get { return this.shipName; } set { this.shipName = value; } }
        public string ShipAddress { get { return this.shipAddress; } set { this.shipAddress = value; } }
        public string ShipCity { get { return this.shipCity; } set { this.shipCity = value; } }
        public string ShipPostalCode { get { return this.shipPostalCode; } set { this.shipPostalCode = value; } }
        public string ShipCountry { get { return this.shipCountry; } set { this.shipCountry = value; } }
        public Employee Employee { get { return this.employee; } set { this.employee = value; } }
        public ObservableCollection<Order_Detail> OrderDetails { get { return this.orderDetails; } set { this.orderDetails = value; } }
    }
}

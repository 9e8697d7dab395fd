/*
 * Tests for the XML-backed repository and its data files. Customers parsed from the shipped
 * Customers.xml, a malformed customer record, product lookup by id, and the links built between
 * employees and orders are each checked through XmlRepository. The private `employees` and
 * `orders` fields are filled by reflection. The raw XML files are also checked for matching ids
 * across orders, order details and employees.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Examples.GridView.CS;
using Telerik.Windows.Examples;
using Xunit;

namespace Examples.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Subclass that lets the tests pass their own XDocument to the inherited
        /// GetCustomersFromDocument.
        /// </summary>
        internal class DocumentRepository : XmlRepository
        {
            public ObservableCollection<Customer> Customers(XDocument document)
            {
                return this.GetCustomersFromDocument(document);
            }
        }

        static XDocument Load(string name)
        {
            // Files are read from a DataSources folder under the test run's base directory, so the
            // XML files must be copied to the output folder.
            return XDocument.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataSources", name));
        }

        [Fact]
        public void ShippedCustomersParseWithOptionalPostalCodeAndFax()
        {
            var customers = new DocumentRepository().Customers(Load("Customers.xml"));

            Assert.NotEmpty(customers);
            Assert.All(customers, customer => Assert.Matches("^[A-Z]{5}$", customer.CustomerID));
            // At least one shipped customer has no postal code or no fax, so parsing must leave
            // those properties null instead of failing.
            Assert.Contains(customers, customer => customer.PostalCode == null || customer.Fax == null);
            Assert.Contains(customers, customer => customer.Bool);
            Assert.Contains(customers, customer => !customer.Bool);
            Assert.Contains(customers, customer => customer.Country == "France");
        }

        [Fact]
        public void ACustomerMissingARequiredElementThrows()
        {
            // Only CustomerID and Bool are present. The test expects a NullReferenceException, not
            // a skipped or partly filled record.
            var document = XDocument.Parse("<Root><Customers><CustomerID>ABCDE</CustomerID><Bool>1</Bool></Customers></Root>");

            Assert.Throws<NullReferenceException>(() => new DocumentRepository().Customers(document));
        }

        [Fact]
        public void ProductLookupByIdFindsOrMisses()
        {
            var products = new[] { new Product { ProductID = 1 }, new Product { ProductID = 2 } };

            Assert.Same(products[1], XmlRepository.GetProductByProductID(products, 2));
            // An id that is not in the array gives null rather than an exception.
            Assert.Null(XmlRepository.GetProductByProductID(products, 3));
        }

        [Fact]
        public void RepeatedEmployeeAndOrderReadsLinkEachOrderOnce()
        {
            var repository = new XmlRepository();
            var employee = new Employee { EmployeeID = 1 };
            var order = new Order { OrderID = 10951, EmployeeID = 1 };
            // Fields are found by the names "employees" and "orders". If either is renamed,
            // GetField returns null and SetValue throws.
            typeof(XmlRepository).GetField("employees", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(repository, new ObservableCollection<Employee> { employee });
            typeof(XmlRepository).GetField("orders", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(repository, new ObservableCollection<Order> { order });

            // The order Employees, Orders, Employees checks that reading employees a second time
            // does not add the same order to employee.Orders again.
            repository.GetEmployees();
            repository.GetOrders();
            repository.GetEmployees();

            Assert.Equal(new[] { order }, employee.Orders);
            Assert.Same(employee, order.Employee);
        }

        [Fact]
        public void EveryOrderDetailPointsToAnOrderAndOrder10951HasDetails()
        {
            var orderIds = Load("Orders.xml").Descendants("Orders").Select(order => (int)order.Element("OrderID")).ToList();
            var detailOrderIds = Load("OrderDetails.xml").Descendants("Order_x0020_Details").Select(detail => (int)detail.Element("OrderID")).ToList();
            var employeeIds = Load("Employees.xml").Descendants("Employee").Select(employee => (int)employee.Element("EmployeeID")).ToList();

            Assert.All(detailOrderIds, id => Assert.Contains(id, orderIds));
            Assert.All(Load("Orders.xml").Descendants("Orders"), order => Assert.Contains((int)order.Element("EmployeeID"), employeeIds));
            // Order 10951 must stay the fourth order in Orders.xml (index 3) and must have at
            // least two detail rows.
            Assert.Equal(3, orderIds.IndexOf(10951));
            Assert.True(detailOrderIds.Count(id => id == 10951) >= 2);
        }
    }
}

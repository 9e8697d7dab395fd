/*
 * Abstract data source for the examples: subclasses must supply the five query methods, while the
 * add, delete and save methods default to doing nothing.
 */
namespace Telerik.Windows.Examples
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    using Telerik.Windows.Data;
    using global::Examples.GridView.CS;

    internal abstract class Repository
    {
        public abstract IEnumerable<Customer> GetCustomers();

        public abstract IEnumerable<Employee> GetEmployees();

        public abstract IEnumerable<Order> GetOrders();

        public abstract IEnumerable<AddressBook> GetAddressBook();

        public abstract IEnumerable<Product> GetAlphabeticalListOfProducts();

        /// <summary>
        /// This is empty by default, so a read-only subclass need not override it.
        /// </summary>
        public virtual void AddNewCustomer(Customer customer)
        {
        }

        public virtual void SubmitChanges()
        {
        }

        public virtual void DeleteCustomer(Customer customer)
        {
        }
    }
}

using System.Collections.Generic;
using Examples.GridView.CS;

namespace Telerik.Windows.Examples
{
    /// <summary>
    /// All calls go to one XmlRepository that lives for the whole run, so its caches are shared
    /// by every page: customers added or deleted on one page show on the others.
    /// </summary>
    public static class ExamplesDB
    {
        static readonly XmlRepository repository = new XmlRepository();

        public static IEnumerable<Customer> GetCustomers() { return repository.GetCustomers(); }
        public static IEnumerable<Employee> GetEmployees() { return repository.GetEmployees(); }
        public static IEnumerable<Order> GetOrders() { return repository.GetOrders(); }
        public static IEnumerable<Product> GetAlphabeticalListOfProducts() { return repository.GetAlphabeticalListOfProducts(); }

        internal static Repository GetRepository()
        {
            return repository;
        }
    }
}

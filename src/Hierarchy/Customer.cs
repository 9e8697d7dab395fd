/*
 * Node type for the hierarchy demos, holding a number, name and email plus a RelatedCustomers
 * collection that a grid can follow as a child relation.
 */
using System.Collections.ObjectModel;

namespace Telerik.Windows.Examples.GridView.Hierarchy
{
    public class Customer
    {
        int number;
        string name;
        string email;
        ObservableCollection<Telerik.Windows.Examples.GridView.Hierarchy.Order> orders;
        ObservableCollection<Customer> relatedCustomers;

        public int Number
        {
            get { return this.number; }
            set { this.number = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Email
        {
            get { return this.email; }
            set { this.email = value; }
        }

        /// <summary>
        /// The collection may be null for a leaf, and one collection instance can be assigned to
        /// many customers at once.
        /// </summary>
        public ObservableCollection<Customer> RelatedCustomers
        {
            get { return this.relatedCustomers; }
            set { this.relatedCustomers = value; }
        }
    }
}

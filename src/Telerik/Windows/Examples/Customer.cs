/*
 * Holds one customer for binding to an editable grid. Each setter stores its value and then calls
 * OnPropertyChanged with the property's own name, so every write raises PropertyChanged, even when
 * the new value equals the old one. Nothing validates the values, so null and empty strings are
 * stored as given.
 */
using System.ComponentModel;

namespace Telerik.Windows.Examples
{
    /// <summary>
    /// Every setter raises PropertyChanged, so edits made in place show in a bound grid.
    /// PostalCode and Fax are null when the file leaves them out.
    /// </summary>
    public class Customer : INotifyPropertyChanged
    {
        string customerID;
        string companyName;
        string contactName;
        string contactTitle;
        string address;
        string city;
        string postalCode;
        string country;
        string phone;
        string fax;
        bool isBool;

        /// <summary>
        /// Stays null while nothing is subscribed; OnPropertyChanged checks for that before
        /// raising.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each name string must match its property's name exactly; a property renamed without its
        /// string raises a name that no binding listens for, and its column stops updating.
        /// </summary>
        public string CustomerID { get { return this.customerID; } set { this.customerID = value; this.OnPropertyChanged("CustomerID"); } }
        public string CompanyName { get { return this.companyName; } set { this.companyName = value; this.OnPropertyChanged("CompanyName"); } }
        public string ContactName { get { return this.contactName; } set { this.contactName = value; this.OnPropertyChanged("ContactName"); } }
        public string ContactTitle { get { return this.contactTitle; } set { this.contactTitle = value; this.OnPropertyChanged("ContactTitle"); } }
        public string Address { get { return this.address; } set { this.address = value; this.OnPropertyChanged("Address"); } }
        public string City { get { return this.city; } set { this.city = value; this.OnPropertyChanged("City"); } }
        public string PostalCode { get { return this.postalCode; } set { this.postalCode = value; this.OnPropertyChanged("PostalCode"); } }
        public string Country { get { return this.country; } set { this.country = value; this.OnPropertyChanged("Country"); } }
        public string Phone { get { return this.phone; } set { this.phone = value; this.OnPropertyChanged("Phone"); } }
        public string Fax { get { return this.fax; } set { this.fax = value; this.OnPropertyChanged("Fax"); } }
        /// <summary>
        /// Raised as "Bool", the property's name, not the field's, because bindings match on
        /// property names.
        /// </summary>
        public bool Bool { get { return this.isBool; } set { this.isBool = value; this.OnPropertyChanged("Bool"); } }

        /// <summary>
        /// Shared by all setters, so a change to how notifications are raised is made once here.
        /// </summary>
        private void OnPropertyChanged(string property)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}

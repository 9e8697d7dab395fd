/*
 * Holds one address-book entry as five fields behind plain get and set properties with no checks,
 * so any value, null included, is stored as given, and Picture hands out the same array it holds,
 * so edits to its bytes show to every reader.
 */
namespace Examples.GridView.CS
{
    /// <summary>
    /// Plain data holder with no change notification.
    /// </summary>
    public class AddressBook
    {
        int id;
        string firstName;
        string lastName;
        string phone;
        byte[] picture;

        public int ID { get { return this.id; } set { this.id = value; } }
        public string FirstName { get { return this.firstName; } set { this.firstName = value; } }
        public string LastName { get { return this.lastName; } set { this.lastName = value; } }
        public string Phone { get { return this.phone; } set { this.phone = value; } }
        public byte[] Picture { get { return this.picture; } set { this.picture = value; } }
    }
}

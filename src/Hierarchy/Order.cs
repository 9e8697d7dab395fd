namespace Telerik.Windows.Examples.GridView.Hierarchy
{
    /// <summary>
    /// Named only by an unused field of Customer, so it needs no members.
    /// </summary>
    public class Order
    {
    }
}

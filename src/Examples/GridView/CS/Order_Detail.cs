namespace Examples.GridView.CS
{
    /// <summary>
    /// Plain data holder with no change notification. The repository sets Order, and Product
    /// when Products.xml has the ProductID.
    /// </summary>
    public class Order_Detail
    {
        int orderID;
        int productID;
        decimal unitPrice;
        short quantity;
        float discount;
        Order order;
        Product product;

        public int OrderID { get { return this.orderID; } set { this.orderID = value; } }
        public int ProductID { get { return this.productID; } set { this.productID = value; } }
        public decimal UnitPrice { get { return this.unitPrice; } set { this.unitPrice = value; } }
        public short Quantity { get { return this.quantity; } set { this.quantity = value; } }
        public float Discount { get { return this.discount; } set { this.discount = value; } }
        public Order Order { get { return this.order; } set { this.order = value; } }
        public Product Product { get { return this.product; } set { this.product = value; } }
    }
}

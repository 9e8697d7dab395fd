/*
 * Plain data holder for one product record, in which every field sits behind a get/set property
 * that stores and returns the value unchanged. The class declares no interfaces and raises no
 * change events, so a bound view does not refresh when a property is set in code after binding.
 */
namespace Examples.GridView.CS
{
    /// <summary>
    /// Unset fields keep their defaults: 0 for numbers, false for Discontinued, and null for the
    /// strings and Picture.
    /// </summary>
    public class Product
    {
        int productID;
        string productName;
        int supplierID;
        /// <summary>
        /// CategoryID and CategoryName are stored separately, and nothing here keeps them
        /// consistent with each other.
        /// </summary>
        int categoryID;
        string quantityPerUnit;
        /// <summary>
        /// A decimal keeps prices exact in base ten. For example, 0.1m plus 0.2m equals 0.3m, which
        /// double arithmetic does not give.
        /// </summary>
        decimal unitPrice;
        int unitsInStock;
        int unitsOnOrder;
        /// <summary>
        /// ReorderLevel, UnitsInStock and UnitsOnOrder are independent ints. Nothing enforces
        /// ranges, so negative values are accepted.
        /// </summary>
        int reorderLevel;
        bool discontinued;
        string categoryName;
        string expr1;
        string description;
        /// <summary>
        /// The array is stored by reference. The getter returns the same instance the setter
        /// received, so a caller that changes its bytes changes this product's picture.
        /// </summary>
        byte[] picture;

        #region Properties
        public int ProductID
        {
            get { return this.productID; }
            set { this.productID = value; }
        }

        public string ProductName
        {
            get { return this.productName; }
            set { this.productName = value; }
        }

        public int SupplierID
        {
            get { return this.supplierID; }
            set { this.supplierID = value; }
        }

        public int CategoryID
        {
            get { return this.categoryID; }
            set { this.categoryID = value; }
        }

        public string QuantityPerUnit
        {
            get { return this.quantityPerUnit; }
            set { this.quantityPerUnit = value; }
        }

        public decimal UnitPrice
        {
            get { return this.unitPrice; }
            set { this.unitPrice = value; }
        }

        public int UnitsInStock
        {
            get { return this.unitsInStock; }
            set { this.unitsInStock = value; }
        }

        public int UnitsOnOrder
        {
            get { return this.unitsOnOrder; }
            set { this.unitsOnOrder = value; }
        }

        public int ReorderLevel
        {
            get { return this.reorderLevel; }
            set { this.reorderLevel = value; }
        }

        public bool Discontinued
        {
            get { return this.discontinued; }
            set { this.discontinued = value; }
        }

        public string CategoryName
        {
            get { return this.categoryName; }
            set { this.categoryName = value; }
        }

        public string Expr1
        {
            get { return this.expr1; }
            set { this.expr1 = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public byte[] Picture
        {
            get { return this.picture; }
            set { this.picture = value; }
        }
        #endregion
    }
}

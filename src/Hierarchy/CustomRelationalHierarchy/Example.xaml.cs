/*
 * Sets up a grid of the first 18 orders in which only the order with OrderID 10951 gets a child
 * table, built from its OrderDetails property. The loadDataNeeded flag, shared by the
 * record-creation handler and both buttons, decides whether that child table is added when the
 * record is created. Remove clears the child definitions of one record, and Restore resets the
 * definitions so records are built again.
 */
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using System.Windows;
using Examples.GridView.CS;

namespace Telerik.Windows.Examples.GridView.Hierarchy.CustomRelationalHierarchy
{    
    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        /// <summary>
        /// Read each time a record is created. While false, the order gets no child table or expand
        /// affordance.
        /// </summary>
        bool loadDataNeeded = true;

        public Example()
        {
            InitializeComponent();
            //Create a Relation between Orders and OrderDetails based on the OrderID value
            this.radGridViewCustomRelationalHierarchy.TableDefinition.PreviewDataRecordCreate += MasterTableDefinition_PreviewDataRowCreate;
            // The handler must be attached before ItemsSource is set, because records are created
            // once the source is assigned.
            this.radGridViewCustomRelationalHierarchy.ItemsSource = ExamplesDB.GetOrders().Take(18);
        }

        private void MasterTableDefinition_PreviewDataRowCreate(object sender, DataRecordCreateEventArgs e)
        {
            // The cast assumes every record in this grid wraps an Order, which holds because the
            // source is GetOrders().
            global::Examples.GridView.CS.Order order = (global::Examples.GridView.CS.Order)e.Data;
            if (order.OrderID == 10951)
            {
                if (this.loadDataNeeded)
                {
                    //Tell the RadGridView the order is expandable
                    e.IsExpandableRecord = true;
                    GridViewTableDefinition child = new GridViewTableDefinition();
                    // The child table's rows come from the order's OrderDetails property.
                    child.Relation = new PropertyRelation("OrderDetails");
                    e.ChildTableDefinitions.Add(child);
                }
            }            
        }               

        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            //Remove the ChildTableDefinition 
            loadDataNeeded = false;
            // Gets the fourth record by position. The as-cast gives null if that record is not
            // expandable, and the null check then skips it.
            ExpandableDataRecord record = this.radGridViewCustomRelationalHierarchy.Records[3] as ExpandableDataRecord;
            if (record != null)
            {
                record.ClearChildTableDefinitions();
            }
        }

        private void RestoreButton_Click(object sender, RoutedEventArgs e)
        {
            //Reload the ChildTableDefinition 
            loadDataNeeded = true;
            // loadDataNeeded is set first so that records rebuilt after this reset get their child
            // table again.
            this.radGridViewCustomRelationalHierarchy.TableDefinition.ChildTableDefinitions.Reset();
        }
    }
}

/*
 * Builds a three-level tree of customers and shows it in a grid that follows RelatedCustomers as a
 * self-reference. The relation is set before ItemsSource, so the grid knows how to expand rows
 * when data arrives. One button removes the first child table definition and keeps it in a field.
 * The other puts that stored definition back, so the second button has an effect only after the
 * first has removed something.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Examples.GridView.Hierarchy.SelfReference
{
    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        TableDefinition tableDefinition;
        static string[] names = { "Alan Baker", "Carla Diaz", "Edwin Ford", "Greta Hall", "Irene Kent", "Laura Mills", "Nora Owens", "Peter Quinn", "Ralph Stone", "Tina Upton" };
        static string[] emails = { "Alan@mail.example", "Diaz@mail.example", "EdwinFord@mail.example", "GretaHall@mail.example", "IreneKent@mail.example", "LauraMills@mail.example", "NoraOwens@mail.example", "PeterQuinn@mail.example", "RalphStone@mail.example", "TinaUpton@mail.example" };

        public Example()
        {
            this.InitializeComponent();

            this.radGridView1.TableDefinition.Relation = new PropertyRelation("RelatedCustomers") { IsSelfReference = true };
            this.radGridView1.ItemsSource = BuildCustomers(0);
        }

        /// <summary>
        /// Recursion stops at level 2, so level 0 and level 1 lists get children and level 2
        /// customers get null. Each level builds its child list once, and all ten customers on that
        /// level share that one instance, giving 30 objects in total.
        /// </summary>
        private static ObservableCollection<Customer> BuildCustomers(int level)
        {
            ObservableCollection<Customer> list = new ObservableCollection<Customer>();

            ObservableCollection<Customer> childItems = null;
            if (level < 2)
            {
                childItems = BuildCustomers(level + 1);
            }

            for (int i = 0; i < 10; i++)
            {
                // Number is level * 10 + i. For example, level 1 with i = 3 gives 13, so numbers
                // run 0-9, 10-19 and 20-29.
                list.Add(new Customer() { Email = emails[i % 10], Name = names[i % 10], Number = level * 10 + i, RelatedCustomers = childItems });
            }

            return list;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Only the first child definition is kept. Any others are cleared and lost.
            if(this.radGridView1.TableDefinition.ChildTableDefinitions.Count > 0)
            {
                this.tableDefinition = this.radGridView1.TableDefinition.ChildTableDefinitions[0];
                this.radGridView1.TableDefinition.ChildTableDefinitions.Clear();
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if(this.tableDefinition != null)
            {
                // Clearing before the add means repeated clicks leave exactly one child definition
                // instead of adding it again.
                this.radGridView1.TableDefinition.ChildTableDefinitions.Clear();
                this.radGridView1.TableDefinition.ChildTableDefinitions.Add(this.tableDefinition);
            }
        }
    }
}

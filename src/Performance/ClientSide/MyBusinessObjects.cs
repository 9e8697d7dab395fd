using System;
using System.Collections.Generic;

namespace Telerik.Windows.Examples.GridView.Performance.ClientSide
{
    public class MyBusinessObjects
    {
        /// <summary>
        /// Returns count objects whose values are computed from their index. A List, so the grid
        /// can sort and group it through a collection view.
        /// </summary>
        public List<MyBusinessObject> GetData(int count)
        {
            List<MyBusinessObject> result = new List<MyBusinessObject>(count);
            DateTime start = new DateTime(2000, 1, 1);
            for (int i = 0; i < count; i++)
            {
                result.Add(new MyBusinessObject { ID = i, Name = "Item " + i, Price = (i % 1000) / 10m, Date = start.AddDays(i % 3650), Active = i % 2 == 0 });
            }

            return result;
        }
    }

    /// <summary>
    /// Plain data holder with no change notification.
    /// </summary>
    public class MyBusinessObject
    {
        int id;
        string name;
        decimal price;
        DateTime date;
        bool active;

        public int ID { get { return this.id; } set { this.id = value; } }
        public string Name { get { return this.name; } set { this.name = value; } }
        public decimal Price { get { return this.price; } set { this.price = value; } }
        public DateTime Date { get { return this.date; } set { this.date = value; } }
        public bool Active { get { return this.active; } set { this.active = value; } }
    }
}

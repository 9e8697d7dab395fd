/*
 * Shows how long the grid took to load its data by subtracting a start timestamp when DataLoaded
 * fires. The start is first taken in the constructor, so the first figure also covers page setup
 * up to the Loaded handler that assigns one million generated items. Any property change on the
 * sort or group descriptions resets the start, so the next DataLoaded reports the re-sort or
 * regroup time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace Telerik.Windows.Examples.GridView.Performance.ClientSide
{
    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        private DateTime start;

        public Example()
        {
            this.InitializeComponent();

            this.start = DateTime.Now;
            this.RadGridView1.DataLoaded += new EventHandler<EventArgs>(this.RadGridView1_DataLoaded);
            this.RadGridView1.SortDescriptions.PropertyChanged += this.ResetTime;
            this.RadGridView1.GroupDescriptions.PropertyChanged += this.ResetTime;
        }

        private void ResetTime(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.start = DateTime.Now;
        }

        private void Example_Loaded(object sender, RoutedEventArgs e)
        {
            this.RadGridView1.ItemsSource = new MyBusinessObjects().GetData(1000000);
        }

        private void RadGridView1_DataLoaded(object sender, EventArgs e)
        {
            // Math.Round on a double rounds .5 to even, so 1234.5 ms shows as 1234 and 1234.6 ms
            // as 1235.
            this.TextBlock1.Text = string.Format("Total time to load data: {0} ms", Math.Round((DateTime.Now - this.start).TotalMilliseconds));         
        }
    }
}

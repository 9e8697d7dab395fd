using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Examples
{
    /// <summary>
    /// Lists every example page of this assembly by its namespace below
    /// Telerik.Windows.Examples.GridView, and shows the picked one with its side panels.
    /// </summary>
    public partial class MainWindow : Window
    {
        const string ExamplesNamespace = "Telerik.Windows.Examples.GridView.";

        public MainWindow()
        {
            this.InitializeComponent();
            this.examples.ItemsSource = typeof(MainWindow).Assembly.GetTypes()
                .Where(type => type.IsSubclassOf(typeof(Telerik.Windows.QuickStart.Example)))
                .Select(type => new KeyValuePair<string, Type>(type.Namespace.Substring(ExamplesNamespace.Length), type))
                .OrderBy(pair => pair.Key)
                .ToList();
        }

        private void Examples_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.page.Content = Activator.CreateInstance(((KeyValuePair<string, Type>)this.examples.SelectedItem).Value);
        }
    }
}

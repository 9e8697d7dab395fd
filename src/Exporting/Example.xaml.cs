using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Data;
using Telerik.Windows.QuickStart;
using Telerik.Windows.Controls;

namespace Telerik.Windows.Examples.GridView.Exporting
{
    /// <summary>
    /// This is the example part for the shell. It is here where the behavior of examples is implemented.
    /// </summary>
    public partial class Example : Telerik.Windows.QuickStart.Example
    {

        public Example()
        {
            InitializeComponent();
            this.RadGridView1.ItemsSource = ExamplesDB.GetCustomers();
        }

		/// <summary>
		/// The extension is kept in a field so the upload-completed handler opens a file of the
		/// same type as the last export.
		/// </summary>
		string extension = "";

        private void Button_Click(object sender, RoutedEventArgs e)
        {
			string data = "";
			RadComboBoxItem comboBoxItem = this.ComboBox1.SelectedItem as RadComboBoxItem;
			string itemName = comboBoxItem.Content.ToString();
			// Excel and Word both send HTML, and only the extension differs. An item matching no
			// branch uploads empty data with the previous extension.
			if (itemName == "Excel")
			{
				this.extension = "xls";
				data = this.RadGridView1.ToHtml();
			}
			else if (itemName == "ExcelML")
			{
				this.extension = "xml";
				data = this.RadGridView1.ToExcelML();
			}
			else if (itemName == "Word")
			{
				this.extension = "doc";
				data = this.RadGridView1.ToHtml();
			}
			else if (itemName == "Csv")
			{
				this.extension = "csv";
				data = this.RadGridView1.ToCsv();
			}
			Uri uri = new Uri(HtmlPage.Document.DocumentUri, string.Format("ExportHandler.aspx?type={0}", this.extension));
			System.Net.WebClient wc = new System.Net.WebClient();
			wc.UploadStringCompleted += new System.Net.UploadStringCompletedEventHandler(client_UploadStringCompleted); 
			// The exported file is opened only after the upload completes.
			wc.UploadStringAsync(uri, data);
        }

        void client_UploadStringCompleted(object sender, System.Net.UploadStringCompletedEventArgs e)
        {
			// Once the upload succeeded, this opens Export.<extension> relative to the page in a new
			// window. For example, Csv gives Export.csv. A failed upload opens nothing.
			if (e.Error == null)
			{
				HtmlPage.Window.Navigate(new Uri(HtmlPage.Document.DocumentUri, string.Format("Export.{0}", this.extension)), "_blank");
			}
        }



    }

}

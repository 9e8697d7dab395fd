/*
 * Loads product entries from an XML resource and shows them in a grid. The constructor fetches the
 * stream for the data source path and has XmlRepository parse it into an XDocument. GetProducts
 * then turns each Product element into a Product object, and the resulting list becomes the grid's
 * ItemsSource. ImageConverter turns a product's image file name into a BitmapImage resolved under
 * the same DataSources folder.
 */
using System.Windows;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Xml;
using System.Xml.Linq;
using Telerik.Windows;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.QuickStart;

namespace Telerik.Windows.Examples.GridView.ColumnTypes.TemplateAndUnbound
{
    /// <summary>
    /// This is the example part for the shell. It is here where the behavior of examples is implemented.
    /// </summary>
    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        /// <summary>
        /// Relative resource path that the constructor passes through XmlRepository.GetResourceUri
        /// before loading.
        /// </summary>
        protected const string dataSource = "DataSources/TelerikProducts.xml";

        public Example()
        {
            InitializeComponent();
            StreamResourceInfo xmlStream = Application.GetResourceStream(XmlRepository.GetResourceUri(dataSource));
            XDocument document = XmlRepository.LoadDocument(xmlStream.Stream);

            this.RadGridView1.ItemsSource = GetProducts(document);
        }

        protected IEnumerable<Product> GetProducts(XDocument document)
        {
            List<Product> products = new List<Product>();
            // Descendants matches Product elements at any depth, in document order; a document
            // with none yields an empty list, and the grid shows no rows.
            foreach (XElement element in document.Descendants("Product"))
            {
                // The explicit int cast throws if the ID element is missing or its text is not an
                // integer, and reading Value on any missing child element throws, so one malformed
                // Product stops the whole load.
                Product product = new Product(
                            (int)element.Element("ID"),
                            element.Element("Name").Value,
                            element.Element("Url").Value,
                            element.Element("Description").Value,
                            element.Element("ImageUrl").Value);

                products.Add(product);
            }
            return products;
        }



    }

	public class Product
	{
		private int id;
		private string name;

		private string description;
		private string url;
		private string imageUrl;

		public Product(int ID, string Name, string Url, string Description, string ImageUrl)
		{
			this.ID = ID;
			this.Name = Name;
			this.Url = Url;
			this.Description = Description;
			this.ImageUrl = ImageUrl;
		}



		public int ID
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public string Url
		{
			get { return url; }
			set { url = value; }
		}

		public string ImageUrl
		{
			get { return imageUrl; }
			set { imageUrl = value; }
		}


	}

	public class ImageConverter : IValueConverter
	{
		public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			// For example, a value of logo.png becomes the path DataSources/logo.png before it is
			// turned into a resource URI.
			return new BitmapImage(XmlRepository.GetResourceUri(string.Format("DataSources/{0}", value)));
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			// No reverse mapping is made: whatever the target holds is returned as is.
			return value;
		}
	}
}

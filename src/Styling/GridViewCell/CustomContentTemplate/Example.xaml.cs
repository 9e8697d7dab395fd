/*
 * Loads customers into the grid and, as each ContentPresenter in the custom cell template loads,
 * picks a flag picture from the cell's text. France, Mexico and Germany map to their png files.
 * Any other text leaves the image untouched.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Telerik.Windows.Examples.GridView.Styling.GridViewCell.CustomContentTemplate
{
    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        public Example()
        {
            InitializeComponent();
            this.radGridViewCustomCell.ItemsSource = ExamplesDB.GetCustomers();
        }

        private void ContentPresenter_Loaded(object sender, RoutedEventArgs e)
        {
            ContentPresenter content = (ContentPresenter)sender;
            // FindName looks up "FlagImage" through the presenter's name scope. If nothing is
            // found, image is null and a matched country would then throw when Source is set.
            Image image = (Image)content.FindName("FlagImage");

            string fileName = null;
            // Non-string content makes the cast throw. Null content matches no case, so fileName
            // stays null.
            switch ((string)content.Content)
            {
                case "France":
                    fileName = "franceFlag.png";
                    break;
                case "Mexico":
                    fileName = "mexicoFlag.png";
                    break;
                case "Germany":
                    fileName = "germanyFlag.png";
                    break;
            }

            if (!string.IsNullOrEmpty(fileName))
            {
                // The file name is given as a relative URI, so it is resolved against the
                // application's base location.
                image.Source = new BitmapImage(new System.Uri(fileName, System.UriKind.RelativeOrAbsolute));
            }
        }
    }
}

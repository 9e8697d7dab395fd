// Stand-in for the grid control's group description base.
namespace Telerik.SilverlightExtensions
{
    public class PropertyGroupDescription : System.Windows.Data.PropertyGroupDescription
    {
        public PropertyGroupDescription(string propertyName)
            : base(propertyName)
        {
        }
    }
}

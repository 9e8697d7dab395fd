using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Telerik.Windows.Examples.GridView.RowDetails
{
    /// <summary>
    /// Detailed Row-view that displays the employee's detailed description.
    /// </summary>
    public partial class EmployeeInfoDetailsTemplate : UserControl
    {
        /// <summary>
        /// Shown as a row's details. It binds to the Notes of that row's item.
        /// </summary>
        public EmployeeInfoDetailsTemplate()
        {
            InitializeComponent();
        }
    }
}

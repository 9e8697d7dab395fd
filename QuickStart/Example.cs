using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.QuickStart
{
    /// <summary>
    /// Base page of every example. The start window shows the page with its two side panels
    /// beside it.
    /// </summary>
    public class Example : UserControl
    {
        public static readonly DependencyProperty TopRightPanelProperty =
            DependencyProperty.Register("TopRightPanel", typeof(FrameworkElement), typeof(Example));

        public static readonly DependencyProperty BottomRightPanelProperty =
            DependencyProperty.Register("BottomRightPanel", typeof(FrameworkElement), typeof(Example));

        public FrameworkElement TopRightPanel
        {
            get { return (FrameworkElement)this.GetValue(TopRightPanelProperty); }
            set { this.SetValue(TopRightPanelProperty, value); }
        }

        public FrameworkElement BottomRightPanel
        {
            get { return (FrameworkElement)this.GetValue(BottomRightPanelProperty); }
            set { this.SetValue(BottomRightPanelProperty, value); }
        }
    }
}

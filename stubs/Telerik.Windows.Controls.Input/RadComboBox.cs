// Stand-in for the input controls' combo box, item and colour picker, built on WPF's own controls.
using System;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>A WPF combo box whose SelectionChanged is a plain event with its own args type.</summary>
    public class RadComboBox : ComboBox
    {
        /// <summary>Raised after the selection changes.</summary>
        public new event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        protected override void OnSelectionChanged(System.Windows.Controls.SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            EventHandler<SelectionChangedEventArgs> handler = this.SelectionChanged;
            if (handler != null)
            {
                handler(this, new SelectionChangedEventArgs());
            }
        }
    }

    public class RadComboBoxItem : ComboBoxItem
    {
    }

    /// <summary>Placed in XAML only; nothing reads it.</summary>
    public class RadColorPicker : Control
    {
    }

    public class SelectionChangedEventArgs : EventArgs
    {
    }
}

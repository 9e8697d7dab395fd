// Stand-in for the grid control's columns and cell editor settings.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Only Standard exists in this stub and MaskedTextBoxEditorSettings never reads MaskType,
    /// unlike the grid's own enumeration, which also names other mask kinds such as numeric and
    /// date masks.
    /// </summary>
    public enum MaskType
    {
        Standard
    }

    public class GridViewColumn : DependencyObject
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(GridViewColumn), new PropertyMetadata(OnChanged));

        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(GridViewColumn), new PropertyMetadata(true, OnChanged));

        public object Header
        {
            get { return this.GetValue(HeaderProperty); }
            set { this.SetValue(HeaderProperty, value); }
        }

        public bool IsVisible
        {
            get { return (bool)this.GetValue(IsVisibleProperty); }
            set { this.SetValue(IsVisibleProperty, value); }
        }

        public string UniqueName { get; set; }

        public DataTemplate CellTemplate { get; set; }

        internal RadGridView Owner { get; set; }

        // Header, else HeaderText, else UniqueName.
        internal object DisplayHeader
        {
            get { return this.Header ?? (this as GridViewDataColumn)?.HeaderText ?? this.UniqueName; }
        }

        // The property path of the cell values: DataMemberBinding's path, else UniqueName.
        internal string Path
        {
            get { return (this as GridViewDataColumn)?.DataMemberBinding?.Path?.Path ?? this.UniqueName; }
        }

        internal static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GridViewColumn)d).Owner?.Invalidate(true);
        }
    }

    public class GridViewDataColumn : GridViewColumn
    {
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(GridViewDataColumn), new PropertyMetadata(OnChanged));

        public static readonly DependencyProperty IsGroupableProperty = DependencyProperty.Register("IsGroupable", typeof(bool), typeof(GridViewDataColumn), new PropertyMetadata(true));

        private readonly Collection<AggregateFunction> aggregateFunctions = new Collection<AggregateFunction>();

        public string HeaderText
        {
            get { return (string)this.GetValue(HeaderTextProperty); }
            set { this.SetValue(HeaderTextProperty, value); }
        }

        public bool IsGroupable
        {
            get { return (bool)this.GetValue(IsGroupableProperty); }
            set { this.SetValue(IsGroupableProperty, value); }
        }

        public Binding DataMemberBinding { get; set; }

        public Type DataType { get; set; }

        public Collection<AggregateFunction> AggregateFunctions
        {
            get { return this.aggregateFunctions; }
        }

        public EditorSettings EditorSettings { get; set; }
    }

    // Which editor a data column's cells are edited in; without settings a plain text box.
    public abstract class EditorSettings
    {
        internal static readonly EditorSettings Text = new MaskedTextBoxEditorSettings();

        internal virtual Control CreateEditor(object value)
        {
            return new TextBox { Text = Convert.ToString(value, CultureInfo.CurrentCulture) };
        }

        internal virtual object ReadValue(Control editor)
        {
            return ((TextBox)editor).Text;
        }

        internal virtual bool IsComplete(Control editor)
        {
            return true;
        }
    }

    public class ComboBoxEditorSettings : EditorSettings
    {
        public IEnumerable ItemsSource { get; set; }

        internal override Control CreateEditor(object value)
        {
            return new ComboBox { ItemsSource = this.ItemsSource, SelectedItem = value };
        }

        internal override object ReadValue(Control editor)
        {
            return ((ComboBox)editor).SelectedItem;
        }
    }

    public class DatePickerEditorSettings : EditorSettings
    {
        internal override Control CreateEditor(object value)
        {
            DateTime date;
            return new DatePicker { SelectedDate = value is DateTime ? (DateTime)value : DateTime.TryParse(Convert.ToString(value), out date) ? date : (DateTime?)null };
        }

        internal override object ReadValue(Control editor)
        {
            return ((DatePicker)editor).SelectedDate;
        }
    }

    // A text box that takes only text fitting the mask: "L" a letter, "0" a digit, anything else itself.
    public class MaskedTextBoxEditorSettings : EditorSettings
    {
        public MaskType MaskType { get; set; }

        public string Mask { get; set; }

        internal override Control CreateEditor(object value)
        {
            TextBox box = (TextBox)base.CreateEditor(value);
            string accepted = box.Text;
            box.TextChanged += (s, e) =>
            {
                // Only L and 0 are mask characters in this stub, and every other mask character
                // must be typed as itself, unlike the grid's standard masks, which also give
                // special meaning to characters such as 9, #, ?, A and a.
                if (this.Mask == null || (box.Text.Length <= this.Mask.Length && box.Text.Select((c, i) => this.Mask[i] == 'L' ? char.IsLetter(c) : this.Mask[i] == '0' ? char.IsDigit(c) : c == this.Mask[i]).All(ok => ok)))
                {
                    accepted = box.Text;
                }
                else
                {
                    box.Text = accepted;
                    box.CaretIndex = accepted.Length;
                }
            };
            return box;
        }

        internal override bool IsComplete(Control editor)
        {
            return this.Mask == null || ((TextBox)editor).Text.Length == this.Mask.Length;
        }
    }
}

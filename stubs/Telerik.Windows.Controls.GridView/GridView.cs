// Stand-in for the grid control's rows, cells, event arguments and row details.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls.GridView
{
    public enum GridViewRowDetailsVisibilityMode
    {
        Visible,
        VisibleWhenSelected,
        Collapsed
    }

    // A record's row: its Items are its cells, one per visible column; under them the row details and the child table.
    public class GridViewRow : ItemsControl
    {
        private static readonly ControlTemplate RowTemplate = (ControlTemplate)RadGridView.Parse(
            "<ControlTemplate TargetType='ItemsControl'><Border Background='{TemplateBinding Background}'><StackPanel>"
            + "<StackPanel Orientation='Horizontal'><ToggleButton x:Name='T' Width='18' Content='+' VerticalAlignment='Top'/><ItemsPresenter/></StackPanel>"
            + "<ContentPresenter x:Name='D'/><ContentPresenter x:Name='C' Margin='18,0,0,4'/></StackPanel></Border></ControlTemplate>");

        private static readonly ItemsPanelTemplate HorizontalPanel = (ItemsPanelTemplate)RadGridView.Parse("<ItemsPanelTemplate><StackPanel Orientation='Horizontal'/></ItemsPanelTemplate>");

        private RadGridView grid;
        private object item;
        private ExpandableDataRecord record;
        private ToggleButton toggle;
        private ContentPresenter details;
        private ContentPresenter children;

        public GridViewRow()
        {
            this.Template = RowTemplate;
            this.ItemsPanel = HorizontalPanel;
            this.Focusable = false;
        }

        internal void Attach(RadGridView owner, object data)
        {
            this.grid = owner;
            this.item = data;
            this.ApplyTemplate();
            this.toggle = (ToggleButton)this.GetTemplateChild("T");
            this.toggle.Click += (s, e) => this.ShowChildren();
            this.details = (ContentPresenter)this.GetTemplateChild("D");
            this.children = (ContentPresenter)this.GetTemplateChild("C");
            owner.Invalidated += this.OnInvalidated;
            this.Build();
        }

        internal void Detach()
        {
            this.grid.Invalidated -= this.OnInvalidated;
            this.SetRecord(null);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            this.grid.Select(this.item);
        }

        private void OnInvalidated(bool columns)
        {
            if (columns)
            {
                this.Build();
            }
            else
            {
                this.UpdateState();
            }
        }

        private void Build()
        {
            this.SetRecord(this.grid.FindExpandable(this.item));
            this.Items.Clear();
            int index = 0;
            foreach (GridViewColumn column in this.grid.VisibleColumns)
            {
                this.Items.Add(new GridViewCell(this.grid, column, this.item, index++));
            }

            this.UpdateState();
            this.ShowChildren();
            this.grid.OnRowLoaded(this);
        }

        private void SetRecord(ExpandableDataRecord value)
        {
            if (this.record != null)
            {
                this.record.ChildTableDefinitions.CollectionChanged -= this.OnDefinitionsChanged;
            }

            this.record = value;
            if (value != null)
            {
                value.ChildTableDefinitions.CollectionChanged += this.OnDefinitionsChanged;
            }
        }

        private void OnDefinitionsChanged(object sender, EventArgs e)
        {
            this.UpdateState();
            this.ShowChildren();
        }

        private void UpdateState()
        {
            DataRecord current = this.grid.CurrentRecord as DataRecord;
            bool selected = current != null && Equals(current.Data, this.item);
            GridViewRowDetailsVisibilityMode mode = this.grid.RowDetailsVisibilityMode;
            this.Background = selected ? Brushes.LightSteelBlue : Brushes.Transparent;
            this.details.Content = this.item;
            this.details.ContentTemplate = this.grid.RowDetailsTemplate;
            this.details.Visibility = this.grid.RowDetailsTemplate != null && (mode == GridViewRowDetailsVisibilityMode.Visible || (mode == GridViewRowDetailsVisibilityMode.VisibleWhenSelected && selected)) ? Visibility.Visible : Visibility.Collapsed;
            this.toggle.Visibility = this.record != null && this.record.ChildTableDefinitions.Count > 0 ? Visibility.Visible : Visibility.Hidden;
        }

        // When the toggle is on, a nested grid shows the children read through the first child definition's relation.
        private void ShowChildren()
        {
            this.children.Content = null;
            if (this.toggle.IsChecked == true && this.toggle.Visibility == Visibility.Visible)
            {
                // This stub builds a child table from the first child definition only, unlike the
                // grid, which shows a child table for each of a row's child definitions.
                PropertyRelation relation = this.record.ChildTableDefinitions[0].Relation;
                IEnumerable items = relation == null ? null : RadGridView.ReadPath(this.item, relation.PropertyName) as IEnumerable;
                if (items != null && items.Cast<object>().Any())
                {
                    RadGridView nested = new RadGridView();
                    if (relation.IsSelfReference)
                    {
                        nested.TableDefinition.Relation = relation;
                    }

                    nested.ItemsSource = items;
                    this.children.Content = nested;
                }
            }
        }
    }

    // Shows the column's cell template with the item, else the value read through the column's path. Double-click edits.
    public class GridViewCell : ContentControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(GridViewCell));

        private readonly RadGridView grid;
        private readonly object item;
        private EditorSettings settings;
        private Control editor;

        internal GridViewCell(RadGridView grid, GridViewColumn column, object item, int index)
        {
            this.grid = grid;
            this.item = item;
            this.Column = column;
            this.Template = RadGridView.CellTemplate(index);
            grid.ApplyWidth(this);
            if (column.Path != null)
            {
                this.SetBinding(ValueProperty, new Binding(column.Path) { Source = item, Mode = BindingMode.OneWay });
            }

            this.AddHandler(KeyDownEvent, new KeyEventHandler(this.OnKey), true);
            this.Show();
        }

        public GridViewColumn Column { get; private set; }

        public object Value
        {
            get { return this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            GridViewDataColumn column = this.Column as GridViewDataColumn;
            // Editing starts only from a double-click in this stub; the grid itself also begins an
            // edit on F2 or when the user types into the current cell.
            if (this.editor == null && column != null && column.Path != null)
            {
                this.settings = column.EditorSettings ?? EditorSettings.Text;
                this.editor = this.settings.CreateEditor(this.Value);
                this.editor.Loaded += (s, a) => ((Control)s).Focus();
                this.ContentTemplate = null;
                this.Content = this.editor;
            }
        }

        private void Show()
        {
            this.editor = null;
            if (this.Column.CellTemplate != null)
            {
                this.ContentTemplate = this.Column.CellTemplate;
                this.Content = this.item;
            }
            else
            {
                this.SetBinding(ContentProperty, new Binding("Value") { Source = this });
            }
        }

        // Enter commits when CellValidating leaves the value valid and it writes; Escape cancels.
        private void OnKey(object sender, KeyEventArgs e)
        {
            if (this.editor == null)
            {
                return;
            }

            if (e.Key == Key.Escape)
            {
                // Escape leaves edit mode here without raising CellEditEnded, unlike the grid,
                // which raises that event for a cancelled edit as well.
                this.Show();
            }
            else if (e.Key == Key.Enter && this.settings.IsComplete(this.editor))
            {
                GridViewCellValidatingEventArgs args = new GridViewCellValidatingEventArgs(this, this.settings.ReadValue(this.editor));
                this.grid.OnCellValidating(args);
                if (args.IsValid && RadGridView.WritePath(this.item, this.Column.Path, args.NewValue))
                {
                    BindingExpression binding = this.GetBindingExpression(ValueProperty);
                    if (binding != null)
                    {
                        binding.UpdateTarget();
                    }
                    else
                    {
                        this.Value = args.NewValue;
                    }

                    this.Show();
                    this.grid.OnCellEditEnded(new GridViewCellEditEndedEventArgs());
                }
            }
        }
    }

    public class RowLoadedEventArgs : EventArgs
    {
        internal RowLoadedEventArgs(GridViewRow row)
        {
            this.Row = row;
        }

        public GridViewRow Row { get; private set; }
    }

    /// <summary>
    /// This stub has no ErrorMessage or OldValue, unlike the grid's own validating arguments, so a
    /// handler can only mark the value invalid through IsValid.
    /// </summary>
    public class GridViewCellValidatingEventArgs : EventArgs
    {
        internal GridViewCellValidatingEventArgs(GridViewCell cell, object newValue)
        {
            this.Cell = cell;
            this.NewValue = newValue;
            this.IsValid = true;
        }

        public GridViewCell Cell { get; private set; }

        public object NewValue { get; private set; }

        public bool IsValid { get; set; }
    }

    /// <summary>
    /// Carries no data in this stub, unlike the grid's own arguments, which give the cell, the edit
    /// action and the old and new values.
    /// </summary>
    public class GridViewCellEditEndedEventArgs : EventArgs
    {
    }

    // Follows the grid's current item and its RowDetailsTemplate.
    public class RowDetailsProvider : INotifyPropertyChanged
    {
        private object item;
        private DataTemplate template;

        public event PropertyChangedEventHandler PropertyChanged;

        public object Item
        {
            get { return this.item; }
            set { this.item = value; this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item")); }
        }

        public DataTemplate Template
        {
            get { return this.template; }
            set { this.template = value; this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Template")); }
        }
    }

    // Shows the provider's current item through the provider's template.
    public class DetailsPresenter : ContentControl
    {
        private RowDetailsProvider provider;

        public RowDetailsProvider DetailsProvider
        {
            get
            {
                return this.provider;
            }
            set
            {
                this.provider = value;
                this.SetBinding(ContentProperty, new Binding("Item") { Source = value });
                this.SetBinding(ContentTemplateProperty, new Binding("Template") { Source = value });
            }
        }
    }
}

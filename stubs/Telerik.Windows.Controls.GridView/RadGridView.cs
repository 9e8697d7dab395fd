// Stand-in for the grid control: an ItemsControl whose sorting, grouping and filtering run on its own collection view.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public enum ColumnsWidthMode
    {
        None,
        Fill,
        Auto
    }

    public class RadGridView : ItemsControl, INotifyPropertyChanged
    {
        internal static readonly ItemsPanelTemplate VerticalPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(VirtualizingStackPanel)));

        private static readonly ControlTemplate GridTemplate = (ControlTemplate)Parse(
            "<ControlTemplate TargetType='ItemsControl'><Border BorderBrush='Gray' BorderThickness='1'><DockPanel>"
            + "<StackPanel x:Name='H' DockPanel.Dock='Top' Orientation='Horizontal'/><StackPanel x:Name='F' DockPanel.Dock='Bottom' Orientation='Horizontal'/>"
            + "<ScrollViewer CanContentScroll='True' HorizontalScrollBarVisibility='Auto' Focusable='False'><ItemsPresenter/></ScrollViewer>"
            + "</DockPanel></Border></ControlTemplate>");

        private static readonly List<ControlTemplate> CellTemplates = new List<ControlTemplate>();

        private readonly RadGridViewColumnCollection columns = new RadGridViewColumnCollection();
        private readonly Dictionary<object, ExpandableDataRecord> expandables = new Dictionary<object, ExpandableDataRecord>();
        private IList<Record> records = new List<Record>();
        private Record current;
        private Panel header;
        private Panel footer;
        private bool loadPending;
        private bool showColumnHeaders = true;
        private bool showColumnFooters;
        private ColumnsWidthMode columnsWidthMode;
        private FilterDescription filterDescription;
        private DataTemplate rowDetailsTemplate;
        private GridViewRowDetailsVisibilityMode rowDetailsVisibilityMode = GridViewRowDetailsVisibilityMode.Collapsed;

        public RadGridView()
        {
            this.AutoGenerateColumns = true;
            this.Columns.CollectionChanged += this.OnColumnsChanged;
            this.GroupDescriptions = new NotifyingCollection<RadGroupDescription>();
            this.GroupDescriptions.CollectionChanged += (s, e) => this.CopyToView(this.GroupDescriptions, this.Items.GroupDescriptions);
            this.SortDescriptions = new NotifyingCollection<SortDescription>();
            this.SortDescriptions.CollectionChanged += (s, e) => this.CopyToView(this.SortDescriptions, this.Items.SortDescriptions);
            this.TableDefinition = new GridViewTableDefinition();
            this.TableDefinition.ChildTableDefinitions.CollectionChanged += (s, e) => this.Rebuild();
            this.RowDetailsProvider = new RowDetailsProvider();
            this.Template = GridTemplate;
            this.ItemsPanel = VerticalPanel;
            this.GroupStyle.Add(new GroupStyle { Panel = VerticalPanel, HeaderTemplate = (DataTemplate)Parse("<DataTemplate><TextBlock Text='{Binding Name}' FontWeight='Bold' Margin='2'/></DataTemplate>") });
            VirtualizingPanel.SetIsVirtualizing(this, true);
            VirtualizingPanel.SetIsVirtualizingWhenGrouping(this, true);
            Grid.SetIsSharedSizeScope(this, true);
            this.SizeChanged += (s, e) =>
            {
                if (this.columnsWidthMode == ColumnsWidthMode.Fill)
                {
                    this.Invalidate(true);
                }
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<EventArgs> DataLoaded;

        public event EventHandler<RowLoadedEventArgs> RowLoaded;

        public event EventHandler<GridViewCellValidatingEventArgs> CellValidating;

        public event EventHandler<GridViewCellEditEndedEventArgs> CellEditEnded;

        // Realized rows listen: true to rebuild their cells, false to update their state only.
        internal event Action<bool> Invalidated;

        public bool AutoGenerateColumns { get; set; }

        // Any enumerable; the pages also hand it values typed object.
        public new object ItemsSource
        {
            get { return base.ItemsSource; }
            set { base.ItemsSource = (IEnumerable)value; }
        }

        public RadGridViewColumnCollection Columns
        {
            get { return this.columns; }
        }

        public NotifyingCollection<RadGroupDescription> GroupDescriptions { get; private set; }

        public NotifyingCollection<SortDescription> SortDescriptions { get; private set; }

        public GridViewTableDefinition TableDefinition { get; private set; }

        public RowDetailsProvider RowDetailsProvider { get; private set; }

        public bool AreRowDetailsFrozen { get; set; }

        // GroupRecords when grouped, else DataRecords, in the view's order.
        public IList<Record> Records
        {
            get { return this.records; }
        }

        public bool ShowColumnHeaders
        {
            get { return this.showColumnHeaders; }
            set { this.showColumnHeaders = value; this.BuildLines(); }
        }

        public bool ShowColumnFooters
        {
            get { return this.showColumnFooters; }
            set { this.showColumnFooters = value; this.BuildLines(); }
        }

        public ColumnsWidthMode ColumnsWidthMode
        {
            get { return this.columnsWidthMode; }
            set { this.columnsWidthMode = value; this.Invalidate(true); }
        }

        public FilterDescription FilterDescription
        {
            get { return this.filterDescription; }
            set { this.filterDescription = value; this.Items.Filter = value == null ? null : new Predicate<object>(value.SatisfiesFilter); }
        }

        public DataTemplate RowDetailsTemplate
        {
            get { return this.rowDetailsTemplate; }
            set { this.rowDetailsTemplate = value; this.RowDetailsProvider.Template = value; this.Invalidate(false); }
        }

        public GridViewRowDetailsVisibilityMode RowDetailsVisibilityMode
        {
            get { return this.rowDetailsVisibilityMode; }
            set { this.rowDetailsVisibilityMode = value; this.Invalidate(false); }
        }

        public Record CurrentRecord
        {
            get
            {
                return this.current;
            }
            set
            {
                if (this.current != value)
                {
                    this.current = value;
                    this.RowDetailsProvider.Item = value is DataRecord ? ((DataRecord)value).Data : null;
                    this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentRecord"));
                    this.Invalidate(false);
                }
            }
        }

        public Record SelectedRecord
        {
            get { return this.current; }
            set { this.CurrentRecord = value; }
        }

        internal IEnumerable<GridViewColumn> VisibleColumns
        {
            get { return this.Columns.Where(c => c.IsVisible); }
        }

        public void ReorderColumns(int sourceIndex, int destinationIndex)
        {
            this.Columns.Move(sourceIndex, destinationIndex);
        }

        // The stand-in has no column filter UI: this only refreshes the view for the current columns and source.
        public void CreateFilterDescriptions()
        {
            this.Items.Refresh();
        }

        public string ToHtml()
        {
            return this.Markup("<table>", "tr", "<td>{0}</td>", "</table>");
        }

        public string ToExcelML()
        {
            return this.Markup(
                "<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"Sheet1\"><Table>",
                "Row", "<Cell><Data ss:Type=\"String\">{0}</Data></Cell>", "</Table></Worksheet></Workbook>");
        }

        public string ToCsv()
        {
            return string.Join("\r\n", this.Table().Select(row => string.Join(",", row.Select(
                v => v.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? v : "\"" + v.Replace("\"", "\"\"") + "\""))));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.header = (Panel)this.GetTemplateChild("H");
            this.footer = (Panel)this.GetTemplateChild("F");
            this.BuildLines();
        }

        internal static object Parse(string xaml)
        {
            return XamlReader.Parse(xaml.Insert(xaml.IndexOfAny(new[] { ' ', '>' }), " xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'"));
        }

        // The look of the header, footer and data cells of the visible column at this index; the shared size group keeps them aligned.
        internal static ControlTemplate CellTemplate(int index)
        {
            while (CellTemplates.Count <= index)
            {
                CellTemplates.Add((ControlTemplate)Parse(string.Format(
                    "<ControlTemplate TargetType='ContentControl'><Border BorderBrush='#DDD' BorderThickness='0,0,1,1' Background='{{TemplateBinding Background}}'><Grid>"
                    + "<Grid.ColumnDefinitions><ColumnDefinition SharedSizeGroup='C{0}'/></Grid.ColumnDefinitions><ContentPresenter Margin='4,2'/></Grid></Border></ControlTemplate>",
                    CellTemplates.Count)));
            }

            return CellTemplates[index];
        }

        internal static object ReadPath(object item, string path)
        {
            foreach (string name in path.Split('.'))
            {
                PropertyInfo property = item == null ? null : item.GetType().GetProperty(name);
                item = property == null ? null : property.GetValue(item, null);
            }

            return item;
        }

        // Writes the value converted to the property's type; false if it does not convert. A missing property is not written.
        internal static bool WritePath(object item, string path, object value)
        {
            int dot = path.LastIndexOf('.');
            item = dot < 0 ? item : ReadPath(item, path.Substring(0, dot));
            PropertyInfo property = item == null ? null : item.GetType().GetProperty(path.Substring(dot + 1));
            if (property != null && property.CanWrite)
            {
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                try
                {
                    property.SetValue(item, value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.CurrentCulture), null);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }

        internal void ApplyWidth(FrameworkElement element)
        {
            element.Width = this.columnsWidthMode == ColumnsWidthMode.None ? 120
                : this.columnsWidthMode == ColumnsWidthMode.Fill ? Math.Max(20, (this.ActualWidth - 40) / Math.Max(1, this.VisibleColumns.Count()))
                : double.NaN;
        }

        internal ExpandableDataRecord FindExpandable(object item)
        {
            ExpandableDataRecord record;
            return item != null && this.expandables.TryGetValue(item, out record) ? record : null;
        }

        internal void Select(object item)
        {
            this.CurrentRecord = AllData(this.records).FirstOrDefault(r => Equals(r.Data, item));
        }

        internal void OnRowLoaded(GridViewRow row)
        {
            this.RowLoaded?.Invoke(this, new RowLoadedEventArgs(row));
        }

        internal void OnCellValidating(GridViewCellValidatingEventArgs e)
        {
            this.CellValidating?.Invoke(this, e);
        }

        internal void OnCellEditEnded(GridViewCellEditEndedEventArgs e)
        {
            this.CellEditEnded?.Invoke(this, e);
        }

        internal void Invalidate(bool columns)
        {
            if (columns)
            {
                this.BuildLines();
            }

            this.Invalidated?.Invoke(columns);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new GridViewRow();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is GridViewRow;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            ((GridViewRow)element).Attach(this, item);
        }

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            (element as GridViewRow)?.Detach();
            base.ClearContainerForItemOverride(element, item);
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            this.Rebuild();
        }

        // Regenerates the columns from the items' properties when AutoGenerateColumns is on.
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            if (this.AutoGenerateColumns && newValue != null)
            {
                object first = newValue.Cast<object>().FirstOrDefault();
                Type type = first != null ? first.GetType() : newValue.GetType().GetInterfaces()
                    .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                    .Select(i => i.GetGenericArguments()[0]).FirstOrDefault();
                this.Columns.Clear();
                foreach (PropertyInfo property in type == null ? new PropertyInfo[0] : type.GetProperties())
                {
                    if (property.CanRead && property.GetIndexParameters().Length == 0)
                    {
                        this.Columns.Add(new GridViewDataColumn { UniqueName = property.Name, HeaderText = property.Name, DataType = property.PropertyType });
                    }
                }
            }
        }

        private static IEnumerable<DataRecord> AllData(IEnumerable<Record> records)
        {
            foreach (Record record in records)
            {
                GroupRecord group = record as GroupRecord;
                foreach (DataRecord data in group == null ? new[] { (DataRecord)record } : AllData(group.Records))
                {
                    yield return data;
                }
            }
        }

        // The visible columns' headers, then each data record's values, in view order.
        private IEnumerable<string[]> Table()
        {
            GridViewColumn[] columns = this.VisibleColumns.ToArray();
            yield return columns.Select(c => Convert.ToString(c.DisplayHeader, CultureInfo.CurrentCulture)).ToArray();
            foreach (DataRecord record in AllData(this.records))
            {
                yield return columns.Select(c => c.Path == null ? string.Empty : Convert.ToString(ReadPath(record.Data, c.Path), CultureInfo.CurrentCulture)).ToArray();
            }
        }

        private string Markup(string start, string row, string cell, string end)
        {
            StringBuilder text = new StringBuilder(start);
            foreach (string[] values in this.Table())
            {
                text.Append("<" + row + ">");
                foreach (string value in values)
                {
                    text.AppendFormat(cell, SecurityElement.Escape(value));
                }

                text.Append("</" + row + ">");
            }

            return text.Append(end).ToString();
        }

        private void CopyToView<T>(IEnumerable<T> source, IList target)
        {
            using (this.Items.DeferRefresh())
            {
                target.Clear();
                foreach (T description in source)
                {
                    target.Add(description);
                }
            }
        }

        private void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (GridViewColumn column in this.Columns)
            {
                column.Owner = this;
            }

            this.Invalidate(true);
        }

        // Rebuilds the records from the view, keeps the current item current, and posts DataLoaded once.
        private void Rebuild()
        {
            this.expandables.Clear();
            this.records = this.BuildRecords(this.Items.Groups ?? (IEnumerable)this.Items);
            if (this.current is DataRecord)
            {
                this.Select(((DataRecord)this.current).Data);
            }

            this.Invalidate(true);
            if (!this.loadPending)
            {
                this.loadPending = true;
                this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
                {
                    this.loadPending = false;
                    this.DataLoaded?.Invoke(this, EventArgs.Empty);
                }));
            }
        }

        private IList<Record> BuildRecords(IEnumerable items)
        {
            List<Record> list = new List<Record>();
            foreach (object item in items)
            {
                CollectionViewGroup group = item as CollectionViewGroup;
                list.Add(group != null ? (Record)new GroupRecord(this.BuildRecords(group.Items)) : this.CreateRecord(item));
            }

            return list;
        }

        private DataRecord CreateRecord(object item)
        {
            DataRecordCreateEventArgs e = this.TableDefinition.OnPreviewDataRecordCreate(item);
            IList<TableDefinition> definitions = e != null && e.ChildTableDefinitions.Count > 0 ? e.ChildTableDefinitions : this.TableDefinition.ChildTableDefinitions;
            if ((e != null && e.IsExpandableRecord) || definitions.Count > 0)
            {
                ExpandableDataRecord record = new ExpandableDataRecord(item, definitions);
                if (item != null)
                {
                    this.expandables[item] = record;
                }

                return record;
            }

            return new DataRecord(item);
        }

        // Fills the header line (a click groups by the column, a right click sorts by it) and the footer line (aggregate captions and results).
        private void BuildLines()
        {
            if (this.header == null)
            {
                return;
            }

            this.header.Children.Clear();
            this.footer.Children.Clear();
            this.header.Children.Add(new FrameworkElement { Width = 18 });
            this.footer.Children.Add(new FrameworkElement { Width = 18 });
            int index = 0;
            foreach (GridViewColumn column in this.VisibleColumns)
            {
                GridViewDataColumn dataColumn = column as GridViewDataColumn;
                ContentControl cell = new ContentControl { Content = column.DisplayHeader, Template = CellTemplate(index), FontWeight = FontWeights.Bold, Background = Brushes.Gainsboro };
                // A left click on a header groups by its column in this stub, and only a right
                // click sorts. In Telerik's grid, a left click on a header sorts, and grouping
                // comes from dragging the header onto the group panel.
                cell.MouseLeftButtonUp += (s, e) =>
                {
                    if (dataColumn != null && dataColumn.IsGroupable && dataColumn.Path != null && !this.GroupDescriptions.Any(g => g.PropertyName == dataColumn.Path))
                    {
                        this.GroupDescriptions.Add(new RadGroupDescription(dataColumn.Path, ListSortDirection.Ascending));
                    }
                };
                cell.MouseRightButtonUp += (s, e) =>
                {
                    if (dataColumn != null && dataColumn.Path != null)
                    {
                        bool ascending = this.SortDescriptions.Any(d => d.PropertyName == dataColumn.Path && d.Direction == ListSortDirection.Ascending);
                        this.SortDescriptions.Clear();
                        this.SortDescriptions.Add(new SortDescription(dataColumn.Path, ascending ? ListSortDirection.Descending : ListSortDirection.Ascending));
                    }
                };
                this.ApplyWidth(cell);
                this.header.Children.Add(cell);
                cell = new ContentControl { Template = CellTemplate(index++) };
                if (dataColumn != null)
                {
                    cell.Content = string.Concat(dataColumn.AggregateFunctions.Select(f => f.Caption + f.Calculate(this.Items)));
                }

                this.ApplyWidth(cell);
                this.footer.Children.Add(cell);
            }

            this.header.Visibility = this.showColumnHeaders ? Visibility.Visible : Visibility.Collapsed;
            this.footer.Visibility = this.showColumnFooters ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    // An ObservableCollection whose PropertyChanged event is public.
    public class NotifyingCollection<T> : ObservableCollection<T>
    {
        public new event PropertyChangedEventHandler PropertyChanged
        {
            add { base.PropertyChanged += value; }
            remove { base.PropertyChanged -= value; }
        }
    }

    public class RadGridViewColumnCollection : ObservableCollection<GridViewColumn>
    {
        public GridViewColumn this[string uniqueName]
        {
            get { return this.FirstOrDefault(c => c.UniqueName == uniqueName); }
        }
    }

    public class GridViewTableDefinition : TableDefinition
    {
        public event EventHandler<DataRecordCreateEventArgs> PreviewDataRecordCreate;

        internal DataRecordCreateEventArgs OnPreviewDataRecordCreate(object item)
        {
            if (this.PreviewDataRecordCreate == null)
            {
                return null;
            }

            DataRecordCreateEventArgs e = new DataRecordCreateEventArgs(item);
            this.PreviewDataRecordCreate(this, e);
            return e;
        }
    }
}

// Stand-in for the grid control's data types: records, table definitions, filters and aggregates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Telerik.Windows.Data
{
    // Decides which items the grid shows. Uses no WPF type.
    public abstract class FilterDescription
    {
        public abstract bool SatisfiesFilter(object dataItem);
    }

    // Groups by a property; the groups are ordered by their name in the given direction.
    public class RadGroupDescription : System.Windows.Data.PropertyGroupDescription
    {
        public RadGroupDescription(string propertyName, ListSortDirection direction)
            : base(propertyName)
        {
            this.SortDescriptions.Add(new SortDescription("Name", direction));
        }
    }

    public abstract class Record
    {
    }

    public class DataRecord : Record
    {
        public DataRecord(object data)
        {
            this.Data = data;
        }

        public object Data { get; private set; }
    }

    // A data record whose children are read through its child table definitions' relations.
    public class ExpandableDataRecord : DataRecord
    {
        public ExpandableDataRecord(object data, IEnumerable<TableDefinition> childTableDefinitions)
            : base(data)
        {
            this.ChildTableDefinitions = new TableDefinitionCollection();
            foreach (TableDefinition definition in childTableDefinitions)
            {
                this.ChildTableDefinitions.Add(definition);
            }
        }

        public TableDefinitionCollection ChildTableDefinitions { get; private set; }

        public void ClearChildTableDefinitions()
        {
            this.ChildTableDefinitions.Clear();
        }
    }

    public class GroupRecord : Record
    {
        public GroupRecord(IList<Record> records)
        {
            this.Records = records;
        }

        public IList<Record> Records { get; private set; }
    }

    public class PropertyRelation
    {
        public PropertyRelation(string propertyName)
        {
            this.PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }

        public bool IsSelfReference { get; set; }
    }

    public class TableDefinition
    {
        private readonly TableDefinitionCollection childTableDefinitions = new TableDefinitionCollection();
        private PropertyRelation relation;

        // A self-referencing relation adds a child definition with the same relation.
        public PropertyRelation Relation
        {
            get
            {
                return this.relation;
            }
            set
            {
                this.relation = value;
                if (value != null && value.IsSelfReference)
                {
                    TableDefinition child = new TableDefinition();
                    child.relation = value;
                    this.childTableDefinitions.Add(child);
                }
            }
        }

        public TableDefinitionCollection ChildTableDefinitions
        {
            get { return this.childTableDefinitions; }
        }
    }

    public class TableDefinitionCollection : ObservableCollection<TableDefinition>
    {
        // Tells listeners to read the definitions again.
        public void Reset()
        {
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    public class DataRecordCreateEventArgs : EventArgs
    {
        public DataRecordCreateEventArgs(object data)
        {
            this.Data = data;
            this.ChildTableDefinitions = new TableDefinitionCollection();
        }

        public object Data { get; private set; }

        public bool IsExpandableRecord { get; set; }

        public TableDefinitionCollection ChildTableDefinitions { get; private set; }
    }

    // A column footer value computed over the items the grid shows.
    public abstract class AggregateFunction
    {
        public string Caption { get; set; }

        public string SourceField { get; set; }

        public abstract object Calculate(IEnumerable items);
    }

    public class FirstFunction : AggregateFunction
    {
        public override object Calculate(IEnumerable items)
        {
            object first = items.Cast<object>().FirstOrDefault();
            return first == null ? null : first.GetType().GetProperty(this.SourceField)?.GetValue(first, null);
        }
    }
}

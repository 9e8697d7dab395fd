/*
 * Filter that keeps a Customer when any of the chosen public properties, turned into a string,
 * contains the filter text, using an ordinal comparison that is either case-sensitive or
 * case-insensitive. SatisfiesFilter reads property values by reflection and hands each one to
 * CheckPropertyValue, stopping at the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Telerik.Windows.Data;

namespace Telerik.Windows.Examples.GridView.Search
{
    /// <summary>
    /// Represents a custom filter descriptor that can search case-sensitive and case-insensitive expressions.
    /// </summary>
    public class CustomFilterDescription : FilterDescription
    {
        readonly string filterValue;
        readonly IEnumerable<string> filterPropertyNames;
        readonly bool caseSensitive;

        /// <summary>
        /// Wraps a single property name in a one-element array, so it behaves like the list
        /// constructor.
        /// </summary>
        public CustomFilterDescription(string filter, string propertyName, bool? caseSensitive)
            : this(filter, new string[] { propertyName }, caseSensitive) { }

        public CustomFilterDescription(string filterValue, IEnumerable<string> filterPropertyNames, bool? caseSensitive)
        {
            this.filterValue = filterValue;
            this.filterPropertyNames = filterPropertyNames;
            // A null caseSensitive makes .Value throw InvalidOperationException, so callers must
            // pass true or false.
            this.caseSensitive = caseSensitive.Value;
        }

        /// <summary>
        /// Returns true when the value satisfies the filter descriptor. Overrides the default one provided in the base class.
        /// </summary>
        /// <param name="dataItem">The current item</param>
        public override bool SatisfiesFilter(object dataItem)
        {            
            // A non-Customer item makes this cast throw. A null item passes the cast and is
            // rejected below.
            Customer customer = (Customer)dataItem;
            
            // An empty or null filter rejects every item; it does not keep them all.
            if (string.IsNullOrEmpty(this.filterValue) || customer == null)
            {
                return false;
            }

            Type elementType = customer.GetType();
            // A null name list selects all public properties. Because Select is lazy and Any stops
            // at the first match, GetValue runs only until a property matches.
            IEnumerable<object> values = elementType.GetProperties()                                                   
                                                    .Where(property => this.filterPropertyNames == null || this.filterPropertyNames.Contains(property.Name))
                                                    .Select(property => property.GetValue(customer, null));

            return values.Where(propertyValue => this.CheckPropertyValue(propertyValue)).Any();            
        }

        private bool CheckPropertyValue(object propertyValue)
        {
            if (propertyValue == null)
            {
                return false;
            }

            string stringPropertyValue = propertyValue.ToString();
            // Example: filter "ber" against "Berlin" matches case-insensitively at index 0 but not
            // case-sensitively. Non-strings go through ToString, so an int 42 matches "4".
            StringComparison comparisonOption = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            if (stringPropertyValue.IndexOf(filterValue, comparisonOption) >= 0)
            {
                return true;
            }

            return false;
        }
    }

}

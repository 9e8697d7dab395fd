/*
 * Tests CustomFilterDescription.SatisfiesFilter against a single Customer. They cover the text to
 * find, the property names to search (all properties when null) and case sensitivity. Empty, null
 * and non-Customer inputs are tested as well.
 */
using System;
using Telerik.Windows.Examples;
using Telerik.Windows.Examples.GridView.Search;
using Xunit;

namespace Examples.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Every test shares this customer and only reads it.
        /// </summary>
        static readonly Customer customer = new Customer { CustomerID = "ALFKI", ContactName = "Alan Baker", City = "Berlin" };

        [Fact]
        public void AllPropertiesAreSearchedWhenNoneAreNamed()
        {
            // "Berl" is only part of the City value "Berlin", so a partial match is enough.
            Assert.True(new CustomFilterDescription("Berl", (string[])null, false).SatisfiesFilter(customer));
            Assert.False(new CustomFilterDescription("Paris", (string[])null, false).SatisfiesFilter(customer));
        }

        [Fact]
        public void OnlyTheNamedPropertiesAreSearched()
        {
            Assert.True(new CustomFilterDescription("Berl", "City", false).SatisfiesFilter(customer));
            // "Berl" appears in City but not in ContactName, so naming only ContactName leaves
            // nothing to match.
            Assert.False(new CustomFilterDescription("Berl", "ContactName", false).SatisfiesFilter(customer));
        }

        [Fact]
        public void CaseMattersOnlyWhenCaseSensitive()
        {
            Assert.True(new CustomFilterDescription("alan", "ContactName", false).SatisfiesFilter(customer));
            Assert.False(new CustomFilterDescription("alan", "ContactName", true).SatisfiesFilter(customer));
            Assert.True(new CustomFilterDescription("Alan", "ContactName", true).SatisfiesFilter(customer));
        }

        [Fact]
        public void AnEmptyFilterOrNullItemMatchesNothing()
        {
            // Empty search text matches nothing rather than everything.
            Assert.False(new CustomFilterDescription("", (string[])null, false).SatisfiesFilter(customer));
            Assert.False(new CustomFilterDescription("Alan", (string[])null, false).SatisfiesFilter(null));
        }

        [Fact]
        public void AnItemThatIsNotACustomerThrows()
        {
            // A string item is not cast quietly to Customer; an InvalidCastException is expected.
            Assert.Throws<InvalidCastException>(() => new CustomFilterDescription("Alan", (string[])null, false).SatisfiesFilter("Alan"));
        }
    }
}

/*
 * Checks that MyBusinessObjects.GetData returns exactly the number of items asked for, here 1000.
 */
using Telerik.Windows.Examples.GridView.Performance.ClientSide;
using Xunit;

namespace Examples.Tests
{
    public class PerformanceTests
    {
        [Fact]
        public void BusinessObjectsComeInTheCountAsked()
        {
            Assert.Equal(1000, new MyBusinessObjects().GetData(1000).Count);
        }
    }
}

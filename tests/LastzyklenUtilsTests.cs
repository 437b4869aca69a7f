/*
 * Checks that LastzyklenUtils.getLastzyklenID maps a count to an id, counting each bound in the
 * lower id.
 */
using SharedLib.Utils;
using Xunit;

namespace AnchorDesign.Tests
{
    public class LastzyklenUtilsTests
    {
        /// <summary>
        /// Example: 1000 gives id 1 but 1001 gives 2.
        /// </summary>
        [Theory]
        [InlineData(1, 0)]
        [InlineData(1000, 1)]
        [InlineData(1001, 2)]
        [InlineData(1000001, 8)]
        public void LastzyklenIdFollowsInclusiveUpperBounds(int anzahl, int id)
        {
            Assert.Equal(id, LastzyklenUtils.getLastzyklenID(anzahl));
        }
    }
}

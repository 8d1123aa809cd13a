/*
 * Checks the array helpers: chars and bytes convert into each other element by element, and every
 * append call returns a new, longer array while the source array keeps its items.
 */
using Xunit;

namespace Aldario.Common.CollectionExtensions.Tests
{
    public class ArrayTests
    {
        [Fact]
        public void CharAndByteArraysConvertBothWays()
        {
            Assert.Equal(new byte[] { 65, 98, 255 }, ArrayConverter.CharToByteArray(new[] { 'A', 'b', '\u00ff' }));
            Assert.Equal(new[] { 'A', 'b', '\u00ff' }, ArrayConverter.ByteToCharArray(new byte[] { 65, 98, 255 }));
        }

        [Fact]
        public void CharAbove255KeepsItsLowEightBits()
        {
            // Only the low eight bits survive, so 0x0141 becomes 0x41 and 0x0100 becomes 0x00, and
            // converting back cannot restore such chars.
            Assert.Equal(new byte[] { 0x41, 0x00 }, ArrayConverter.CharToByteArray(new[] { '\u0141', '\u0100' }));
        }

        [Fact]
        public void AppendingReturnsNewArrayAndLeavesSourceUnchanged()
        {
            var source = new[] { 1, 2 };

            Assert.Equal(new[] { 1, 2, 3 }, ArrayFunctions.AddArrayItem(source, 3));
            Assert.Equal(new[] { 1, 2, 3 }, source.AddItem(3));
            Assert.Equal(new[] { 1, 2, 3, 4 }, source.AddItems(3, 4));
            Assert.Equal(new[] { 1, 2, 3, 4 }, source.AddItems(new List<int> { 3, 4 }));
            // This is checked after all four appends, so an in-place change by any of them would
            // show here.
            Assert.Equal(new[] { 1, 2 }, source);
        }
    }
}

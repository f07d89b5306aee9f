/*
 * Checks the RAM profile parser on ASCII text held in memory: lines "@address word" in hex fill a
 * word array of the given size, other lines are skipped, and bad lines or out-of-range addresses
 * raise FormatException.
 */
using System;
using System.IO;
using System.Text;
using Melmevan.FileIO;
using Xunit;

namespace Melmevan.FileIO.Tests
{
    public class ChipRamFileParserTests
    {
        static StreamReader Text(string text)
        {
            return new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(text)));
        }

        [Fact]
        public void ReadsAddressedWordsAndSkipsOtherLines()
        {
            // The second @1A line overwrites 00FF with 0001, a tab also separates address and
            // word, and words no line names stay 0.
            ushort[] ram = new ChipRamFileParser(32).ReadRamProfileDataFromFile(Text("# header\n@1A 00FF\n\n@02\t1234\n@1A 0001\n"));
            Assert.Equal(32, ram.Length);
            Assert.Equal(0x1234, ram[2]);
            Assert.Equal(1, ram[0x1A]);
            Assert.Equal(0, ram[0]);
        }

        [Theory]
        [InlineData("@20 0001\n")]
        [InlineData("@01\n")]
        [InlineData("@01 XYZ\n")]
        public void BadLineOrAddressGivesFormatException(string text)
        {
            // Address 0x20 is 32, one past the last word of a 32-word array; the other two cases
            // have no word or one that is not hex.
            Assert.Throws<FormatException>(() => new ChipRamFileParser(32).ReadRamProfileDataFromFile(Text(text)));
        }
    }
}

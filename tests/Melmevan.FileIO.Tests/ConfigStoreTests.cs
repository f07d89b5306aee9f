using System;
using System.Data;
using System.IO;
using Melmevan.FileIO;
using Xunit;

namespace Melmevan.FileIO.Tests
{
    public class ConfigStoreTests
    {
        static ConfigStore Parse(params string[] lines)
        {
            return ConfigStoreFactory.ParseText(string.Join("\n", lines));
        }

        internal static ConfigStore Written()
        {
            var store = new ConfigStore();
            store.AddSection("S");
            store.Set("S", "name", "x");
            store.Set("S", "ratio", (object)2.5);
            return store;
        }

        internal static void AssertWritten(ConfigStore store)
        {
            Assert.Equal("x", store.Get("S", "name"));
            Assert.Equal(2.5, store.GetDouble("S", "ratio"));
        }

        [Fact]
        public void ParseTextLooksUpOptionsIgnoringCase()
        {
            Assert.Equal("x", Parse("[Main]", "Name = x").Get("Main", "NAME"));
        }

        [Fact]
        public void SavedTextParsesBack()
        {
            var writer = new StringWriter();
            Written().Save(writer);
            AssertWritten(ConfigStoreFactory.ParseText(writer.ToString()));
        }

        [Fact]
        public void TypedGettersConvertValues()
        {
            var store = Parse("[S]", "i = 1", "d = 1.5", "b = true");
            Assert.Equal(1, store.GetInt("S", "i"));
            Assert.Equal(1.5, store.GetDouble("S", "d"));
            Assert.True(store.GetBool("S", "b"));
        }

        [Fact]
        public void MissingOptionGivesDefault()
        {
            Assert.Equal(7, Parse("[S]").GetInt("S", "i", 7));
        }

        [Fact]
        public void MissingMandatoryOptionThrows()
        {
            Assert.Throws<ArgumentException>(() => Parse("[S]").GetMandatoryValue("S", "v"));
        }

        [Fact]
        public void BadValueThrowsFormatExceptionNamingTheOption()
        {
            var e = Assert.Throws<FormatException>(() => Parse("[S]", "i = abc").GetInt("S", "i"));
            Assert.Contains("[S].i", e.Message);
        }

        [Fact]
        public void SetHexReadsBackAsNumber()
        {
            var store = Parse("[S]");
            store.SetHex("S", "l", 0x123456789AL);
            store.SetHex("S", "i", -0x1A);
            Assert.Equal(0x123456789AL, store.GetLong("S", "l"));
            Assert.Equal(-0x1A, store.GetInt("S", "i"));
        }

        [Theory]
        [InlineData(@"{a, b, c}", new[] { "a", "b", "c" })]
        [InlineData(@"a\,b,c", new[] { "a,b", "c" })]
        public void GetStringsSplitsLists(string value, string[] expected)
        {
            Assert.Equal(expected, Parse("[S]", "v = " + value).GetStrings("S", "v"));
        }

        static ConfigStore Table()
        {
            // rows listed out of order: Row10 must come last
            return Parse("[T]", "other = 9", "Row10 = 3, 3.5, z", "Row1 = 1, 1, x", "Row2 = 2, 2.5, y");
        }

        [Fact]
        public void GetStringTableOrdersRowsByNumber()
        {
            var table = Table().GetStringTable("T", "Row");
            Assert.Equal(new[] { "1", "2", "3" }, Array.ConvertAll(table, row => row[0]));
            Assert.Equal(new[] { "3", "3.5", "z" }, table[2]);
        }

        [Fact]
        public void GetObjectTableConvertsToGivenTypes()
        {
            var table = Table().GetObjectTable("T", "Row", new[] { typeof(long), typeof(double), typeof(string) });
            Assert.Equal(new object[] { 2L, 2.5, "y" }, table[1]);
        }

        [Fact]
        public void GetDataTableGuessesColumnTypes()
        {
            var table = Table().GetDataTable("T", "Row");
            Assert.Equal(new[] { typeof(int), typeof(double), typeof(string) },
                new[] { table.Columns[0].DataType, table.Columns[1].DataType, table.Columns[2].DataType });
            Assert.Equal(new object[] { 2, 2.5, "y" }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void DataTableWrittenWithSetReadsBack()
        {
            var written = new DataTable();
            written.Columns.Add("Name", typeof(string));
            written.Columns.Add("Count", typeof(int));
            written.Columns.Add("Ratio", typeof(double));
            written.Rows.Add("a", 1, 0.5);
            written.Rows.Add("b", 2, 2.5);
            var store = new ConfigStore();
            store.Set("T", "Row", written);
            var table = store.GetDataTable("T", "Row");
            Assert.Equal(new[] { "Name", "Count", "Ratio" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName, table.Columns[2].ColumnName });
            Assert.Equal(new object[] { "b", 2, 2.5 }, table.Rows[1].ItemArray);
        }

        [Theory]
        [InlineData("", 1)]
        [InlineData("[S]\nv = 2\n[S.sub]\nw = 0", 2)]
        [InlineData("[S]\nv = 2\n[S.sub]\nv = 3", 3)]
        public void GetFallbackValuePrefersSubSectionThenSectionThenDefault(string text, int expected)
        {
            Assert.Equal(expected, ConfigStoreFactory.ParseText(text).GetFallbackValue("S", "sub", "v", 1));
        }

        [Fact]
        public void GetFallbackValueWithInvalidValueThrows()
        {
            Assert.Throws<FormatException>(() => Parse("[S]", "v = abc").GetFallbackValue("S", "sub", "v", 1));
        }
    }
}

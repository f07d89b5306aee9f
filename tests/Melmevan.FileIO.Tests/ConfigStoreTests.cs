/*
 * Unit tests for ConfigStore on text and in-memory writers. They cover lookup that ignores case,
 * save and parse round trips, equality with matching hash codes, and typed getters with defaults
 * and with errors that name the option. They also cover hex values, list splitting, tables read as
 * strings, objects or a DataTable with rows ordered by their number, and fallback from a
 * sub-section to its section to a default. Written and AssertWritten are internal so the file
 * tests can check a saved file the same way.
 */
using System;
using System.Data;
using System.Globalization;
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
            // The cast passes the double typed as object, so that path of Set must still store a
            // value GetDouble reads back as 2.5.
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

        // Nini's Save(TextWriter) closes the writer; a Nini writer left for the finalizer closes it
        // again there and throws (Mono dies of it, the test host ignores it).
        sealed class CloseCountingWriter : StringWriter
        {
            /// <summary>
            /// Counts every Dispose call, including the one Close makes and any from a finalizer.
            /// </summary>
            public int Closed;
            protected override void Dispose(bool disposing) { Closed++; base.Dispose(disposing); }
        }

        [Fact]
        public void WritingTextLeavesNoWriterForTheFinalizer()
        {
            var store = Parse("[A]", "x = 1");
            var writer = new CloseCountingWriter();
            store.Save(writer);
            // Save writes CRLF line endings, and ToString must give exactly the text Save writes.
            Assert.Equal("[A]\r\nx = 1\r\n", writer.ToString());
            Assert.Equal(writer.ToString(), store.ToString());
            // Forcing a collection and the finalizers makes any writer left behind close the
            // StringWriter a second time, which would push Closed to 2.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.True(writer.Closed < 2);
        }

        [Fact]
        public void EqualsComparesValuesBothWaysAndNullIsUnequal()
        {
            // Each direction is checked because a comparison that only walks the left store's
            // values would miss the extra list item on the right.
            Assert.False(Parse("[S]", "x = 1").Equals(Parse("[S]", "x = 1, 2")));
            Assert.False(Parse("[S]", "x = 1, 2").Equals(Parse("[S]", "x = 1")));
            Assert.False(Parse("[S]").Equals((ConfigStore)null));
        }

        [Fact]
        public void EqualStoresHaveEqualHashCodes()
        {
            // Section order differs and B is empty in both, yet the stores are equal, so their
            // hash codes must not depend on order either.
            ConfigStore a = Parse("[A]", "x = 1", "[B]"), b = Parse("[B]", "[A]", "x = 1");
            Assert.True(a.Equals(b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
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
            // The message names the option as [S].i, so a user can find the bad line.
            var e = Assert.Throws<FormatException>(() => Parse("[S]", "i = abc").GetInt("S", "i"));
            Assert.Contains("[S].i", e.Message);
        }

        [Fact]
        public void SetHexReadsBackAsNumber()
        {
            var store = Parse("[S]");
            // 0x123456789A does not fit in an int, so the long must survive; the negative int
            // checks that the sign survives the hex text.
            store.SetHex("S", "l", 0x123456789AL);
            store.SetHex("S", "i", -0x1A);
            Assert.Equal(0x123456789AL, store.GetLong("S", "l"));
            Assert.Equal(-0x1A, store.GetInt("S", "i"));
        }

        [Theory]
        [InlineData(@"{a, b, c}", new[] { "a", "b", "c" })]
        [InlineData(@"a\,b,c", new[] { "a,b", "c" })]
        [InlineData("{5}", new[] { "5" })]
        public void GetStringsSplitsLists(string value, string[] expected)
        {
            // Braces are optional, spaces after commas are trimmed, and a backslash keeps a comma
            // inside one item.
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
        public void GetStringTableOrdersUnnumberedRowsOrdinally()
        {
            var table = Parse("[T]", "Rowa = 1", "RowB = 2").GetStringTable("T", "Row");
            // Without numbers the names are compared ordinally, and 'B' (0x42) sorts before 'a'
            // (0x61), so RowB comes first.
            Assert.Equal(new[] { "2", "1" }, Array.ConvertAll(table, row => row[0]));
        }

        [Fact]
        public void GetObjectTableConvertsToGivenTypes()
        {
            var table = Table().GetObjectTable("T", "Row", new[] { typeof(long), typeof(double), typeof(string) });
            // Index 1 is Row2, whose cells are converted to long, double and string.
            Assert.Equal(new object[] { 2L, 2.5, "y" }, table[1]);
        }

        [Fact]
        public void GetDataTableGuessesColumnTypes()
        {
            var table = Table().GetDataTable("T", "Row");
            // A column counts as int only if every cell parses as one. The second column holds 1,
            // 2.5 and 3.5, so it becomes double, and Row2's 2.5 stays 2.5.
            Assert.Equal(new[] { typeof(int), typeof(double), typeof(string) },
                new[] { table.Columns[0].DataType, table.Columns[1].DataType, table.Columns[2].DataType });
            Assert.Equal(new object[] { 2, 2.5, "y" }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void GetDataTableThrowsFormatExceptionForBadCellOrShortRow()
        {
            // "x{" is not a bool; the message quotes the cell, and the conversion error is kept as
            // the inner exception.
            var e = Assert.Throws<FormatException>(() => Parse("[T]", "Row1 = x{").GetDataTable("T", "Row", new[] { typeof(bool) }, null));
            Assert.Contains("'x{'", e.Message);
            Assert.NotNull(e.InnerException);
            // Row2 has one cell where Row1 has two.
            Assert.Throws<FormatException>(() => Parse("[T]", "Row1 = 1, 2", "Row2 = 3").GetDataTable("T", "Row"));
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
            // Set writes the rows under the prefix "Row", and the column names must come back with
            // the rows.
            store.Set("T", "Row", written);
            var table = store.GetDataTable("T", "Row");
            Assert.Equal(new[] { "Name", "Count", "Ratio" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName, table.Columns[2].ColumnName });
            Assert.Equal(new object[] { "b", 2, 2.5 }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void ShorterDataTableReplacesEarlierRows()
        {
            var store = Parse("[T]", "other = 9");
            // The table with 3 rows is written first, then one with 1 row. The rows left over from
            // the longer table must be removed, while "other", which is no row, is left alone.
            foreach (int rows in new[] { 3, 1 })
            {
                var written = new DataTable();
                written.Columns.Add("N", typeof(int));
                for (int i = 0; i < rows; i++) written.Rows.Add(i);
                store.Set("T", "Row", written);
            }
            Assert.Equal(1, store.GetDataTable("T", "Row").Rows.Count);
            Assert.Equal("9", store.Get("T", "other"));
        }

        [Theory]
        [InlineData("", 1)]
        [InlineData("[S]\nv = 2\n[S.sub]\nw = 0", 2)]
        [InlineData("[S]\nv = 2\n[S.sub]\nv = 3", 3)]
        public void GetFallbackValuePrefersSubSectionThenSectionThenDefault(string text, int expected)
        {
            // With no text the default 1 wins. Next, the sub-section lacks v, so the section's 2
            // is used. Last, the sub-section's own v = 3 wins.
            Assert.Equal(expected, ConfigStoreFactory.ParseText(text).GetFallbackValue("S", "sub", "v", 1));
        }

        [Theory]
        [InlineData("[S]\nv = abc", "[S].v")]
        [InlineData("[S]\nv = abc\n[S.sub]\nw = 0", "[S].v")]
        [InlineData("[S]\nv = 2\n[S.sub]\nv = abc", "[S.sub].v")]
        public void GetFallbackValueWithInvalidValueThrowsNamingItsSection(string text, string named)
        {
            // A bad section value fails even when the sub-section exists without v, and the
            // message names the section where the bad value sits.
            var e = Assert.Throws<FormatException>(() => ConfigStoreFactory.ParseText(text).GetFallbackValue("S", "sub", "v", 1));
            Assert.Contains(named, e.Message);
        }

        [Fact]
        public void GetFallbackValueParsesDefaultInvariantly()
        {
            var culture = CultureInfo.CurrentCulture;
            try
            {
                // With de-DE the decimal separator is a comma, so the default 1.5 must be turned
                // to text and back with the invariant culture to stay 1.5; finally restores the
                // culture for the other tests.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal(1.5, new ConfigStore().GetFallbackValue("S", "sub", "v", 1.5));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}

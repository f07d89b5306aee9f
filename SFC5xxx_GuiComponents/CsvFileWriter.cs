using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Writes comma separated rows to a UTF-8 file; numbers are formatted in the invariant culture,
    /// so "F5" gives a decimal point.
    /// </summary>
    public class CsvFileWriter : IDisposable
    {
        private StreamWriter _Writer;

        /// <summary>Creates the file, or overwrites it if it exists.</summary>
        public CsvFileWriter(string aPath)
        {
            _Writer = new StreamWriter(aPath, false, Encoding.UTF8);
        }

        public void WriteRow(List<string> aRow)
        {
            _Writer.WriteLine(string.Join(",", aRow));
        }

        public void WriteRow(List<double> aRow, string aFormat)
        {
            WriteRow(aRow.Select(tValue => tValue.ToString(aFormat, CultureInfo.InvariantCulture)).ToList());
        }

        /// <summary>Closes the file.</summary>
        public void Dispose()
        {
            _Writer.Dispose();
        }
    }
}

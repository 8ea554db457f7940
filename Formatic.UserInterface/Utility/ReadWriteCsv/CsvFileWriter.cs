using System;
using System.IO;
using System.Text;

namespace Formatic.UserInterface.Utility.ReadWriteCsv
{
    /// <summary>
    /// Handles writing data to a CSV file. 
    /// </summary>
    public class CsvFileWriter : StreamWriter
    {
        /// <summary>
        /// Constructor for CSV File Writer
        /// </summary>
        /// <param name="stream">Generic stream to write to</param>
        public CsvFileWriter(Stream stream)
            : base(stream)
        {
        }

        /// <summary>
        /// Constructor for the CSV File Writer
        /// </summary>
        /// <param name="filename">File name of the output file</param>
        public CsvFileWriter(string filename)
            : base(filename)
        {
        }

        /// <summary>
        /// Handles writing one row of CSV data to the file
        /// </summary>
        /// <param name="row">A CSV row object</param>
        public void WriteRow(CsvRow row)
        {
            StringBuilder builder = new StringBuilder();

            bool firstColumn = true;
            // Values containing a quote, comma or line break are wrapped in quotes with inner quotes doubled.
            // For example, a"b,c becomes "a""b,c".
            foreach (string value in row)
            {
                //Add Separator if this isn't the first value
                if (!firstColumn)
                    builder.Append(',');

                //Escape content
                if (value.IndexOfAny(new char[] { '"', ',', '\r', '\n' }) != -1)
                    builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                else
                    builder.Append(value);
                firstColumn = false;
            }
            // LineText is stored on the row so the caller can see the exact line that was written.
            row.LineText = builder.ToString();
            // An empty row writes an empty line, which ReadRow reports as false.
            WriteLine(row.LineText);
        }
    }
}

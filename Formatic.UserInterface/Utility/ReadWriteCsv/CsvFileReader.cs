using System;
using System.IO;



namespace Formatic.UserInterface.Utility.ReadWriteCsv
{
    /// <summary>
    /// Class used to read data from a CSV file
    /// </summary>
    public class CsvFileReader : StreamReader
    {
        /// <summary>
        /// Constructor for the CSV File Reader
        /// </summary>
        /// <param name="stream">Generic stream to read from</param>
        public CsvFileReader(Stream stream)
            : base(stream)
        {
        }

        /// <summary>
        /// Constructor for the CSV File Reader
        /// </summary>
        /// <param name="filename">File name with path</param>
        public CsvFileReader(string filename)
            : base(filename)
        {
        }

        /// <summary>
        /// Reads row of data from a CSV
        /// </summary>
        /// <param name="row">A CSV Row object for storing the data</param>
        /// <returns>Returns and boolean indicating operation status</returns>
        public bool ReadRow(CsvRow row)
        {
            // Returns false at end of stream and also on an empty line.
            row.LineText = ReadLine();
            if (String.IsNullOrEmpty(row.LineText))
                return false;

            int pos = 0;
            int rows = 0;

            while (pos <= row.LineText.Length)
            {
                string value;

                //Check if it starts with quotes
                if (pos < row.LineText.Length && row.LineText[pos] == '"')
                {
                    pos++;
                    //Skip quotes

                    int start = pos;
                    while (pos < row.LineText.Length)
                    {
                        // A doubled quote is an escaped quote and scanning continues. A single
                        // quote ends the value.
                        if (row.LineText[pos] == '"')
                        {
                            pos++;

                            if (pos >= row.LineText.Length || row.LineText[pos] != '"')
                            {
                                // Leaves pos on the closing quote so the Substring excludes it.
                                // For "a""b",c the first value is a"b.
                                pos--; // counter-adjust
                                break;
                            }
                        }
                        pos++;
                    }
                    value = row.LineText.Substring(start, pos - start);
                    value = value.Replace("\"\"", "\"");
                }
                else
                {
                    int start = pos;
                    // An unterminated quoted value runs to the end of the line.
                    while (pos < row.LineText.Length && row.LineText[pos] != ',')
                        pos++;
                    value = row.LineText.Substring(start, pos - start);
                }

                //Write column value
                if (rows < row.Count)
                    row[rows] = value;
                else
                    row.Add(value);
                rows++;

                //Goto next delimeter
                while (pos < row.LineText.Length && row.LineText[pos] != ',')
                    pos++;
                if (pos < row.LineText.Length)
                    pos++;
                else
                    break;
            }

            //Delete any unused columns
            while (row.Count > rows)
                row.RemoveAt(rows);

            // Always true once a non-empty line has been read, because at least one value is
            // stored.
            return (row.Count > 0);
        }
    }
}

using System.Collections.Generic;

namespace Formatic.UserInterface.Utility.ReadWriteCsv
{
    /// <summary>
    /// Represents a row of data
    /// </summary>
    public class CsvRow : List<string>
    {
        /// <summary>
        /// Getter and Setter for the LineText 
        /// </summary>
        public string LineText { get; set; }

        /// <summary>
        /// Empty constructor for the CSV row object
        /// </summary>
        public CsvRow()
        {
        }
    }
}

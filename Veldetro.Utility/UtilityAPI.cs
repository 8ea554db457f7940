/*
 * Exposes the CSV operations as a public facade: every method passes its arguments unchanged to
 * the shared FileUtility instance and returns its result. FileUtility and the CSV struct carry no
 * access modifier and so are internal to the assembly; code outside it sees the file data only as
 * an object that it must hand back to these methods and, for edits, replace with each returned
 * object.
 */
using System;

namespace Veldetro.Utility
{
    public class UtilityAPI
    {
        private static UtilityAPI _Instance;

        /// <summary>
        /// Created on first use and reused after that; it holds no state of its own.
        /// </summary>
        public static UtilityAPI Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new UtilityAPI();
                }
                return _Instance;
            }
        }

        public object CreateNewCsvFile(string CsvFile)
        {
            return FileUtility.Instance.CreateNewCsvFile(CsvFile);
        }

        public object LoadCsvFile(string CsvFile)
        {
            return FileUtility.Instance.LoadCsvFile(CsvFile);
        }

        public void SaveChangesToCsvFile(object CsvObject)
        {
            FileUtility.Instance.SaveChangesToCsvFile(CsvObject);
        }

        public int GetKeyNameCount(object CsvObject)
        {
            return FileUtility.Instance.GetKeyNameCount(CsvObject);
        }

        public int GetRowCount(object CsvObject)
        {
            return FileUtility.Instance.GetRowCount(CsvObject);
        }

        /// <summary>
        /// The returned object is the only one with the rows removed; the argument keeps its lines.
        /// </summary>
        public object DeleteAllRows(object CsvObject)
        {
            return FileUtility.Instance.DeleteAllRows(CsvObject);
        }

        public object AddNewKeyName(object CsvObject, string Name)
        {
            return FileUtility.Instance.AddNewKeyName(CsvObject, Name);
        }

        public string GetKeyNameAtIndex(object CsvObject, int Index)
        {
            return FileUtility.Instance.GetKeyNameAtIndex(CsvObject, Index);
        }

        public object SetKeyNameAtIndex(object CsvObject, int Index,
            string Name)
        {
            return FileUtility.Instance.SetKeyNameAtIndex(CsvObject, Index,
                Name);
        }

        public string GetValueAtIndex(object CsvObject, int RowIndex,
            int ColumnIndex)
        {
            return FileUtility.Instance.GetValueAtIndex(CsvObject, RowIndex,
                ColumnIndex);
        }

        public object SetValueAtIndex(object CsvObject, int RowIndex,
            int ColumnIndex, string Value)
        {
            return FileUtility.Instance.SetValueAtIndex(CsvObject, RowIndex,
                ColumnIndex, Value);
        }
    }
}

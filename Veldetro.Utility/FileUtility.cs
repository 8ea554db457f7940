/*
 * Reads, edits and writes CSV files held in memory as a path plus an array of lines, with the
 * first line taken as comma-separated key names and each later line as a row of values. Callers
 * get an object from LoadCsvFile or CreateNewCsvFile, pass it to the editing methods, and finally
 * to SaveChangesToCsvFile. The object boxes a struct, so each method edits an unboxed copy and
 * callers must keep the object each editing method returns. Writes into an existing line also
 * reach the original through the shared line array.
 */
using System;
using System.IO;

namespace Veldetro.Utility
{
    class FileUtility
    {
        private static FileUtility _Instance;

        /// <summary>
        /// Created on first access and reused afterwards, so all calls through Instance share one
        /// lock.
        /// </summary>
        public static FileUtility Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new FileUtility();
                }
                return _Instance;
            }
        }

        private Object _FileUtilityLock = new Object();

        /// <summary>
        /// Returns null for a path whose extension is not .csv in any letter case; otherwise
        /// File.Create makes an empty file, overwriting an existing one, and the result is that
        /// file loaded, which has an empty line array.
        /// </summary>
        public object CreateNewCsvFile(string CsvFile)
        {
            if (Path.GetExtension(CsvFile).ToLower() != ".csv")
            {
                return null;
            }
            lock (_FileUtilityLock)
            {
                FileStream fs = File.Create(CsvFile);
                fs.Flush();
                fs.Close();
            }
            return LoadCsvFile(CsvFile);
        }

        /// <summary>
        /// Returns null when the extension is not .csv or when reading throws for any reason, such
        /// as a missing file; otherwise the boxed object holds the path and every line of the file.
        /// </summary>
        public object LoadCsvFile(string CsvFile)
        {
            CsvFileObject csvObj = new CsvFileObject();

            object result = null;

            csvObj.FileName = null;
            csvObj.FileData = null;

            if (Path.GetExtension(CsvFile).ToLower() != ".csv")
            {
                return null;
            }

            try
            {
                csvObj.FileName = CsvFile;
                lock (_FileUtilityLock)
                {
                    csvObj.FileData = File.ReadAllLines(CsvFile);
                }
                result = csvObj;
            }
            catch
            {
                return null;
            }

            return result;
        }

        public void SaveChangesToCsvFile(object CsvObject)
        {
            // A null argument becomes a default struct only so the cast does not throw; the check
            // below then returns without writing.
            CsvFileObject csvObjectVal = CsvObject == null
                ? new CsvFileObject() : (CsvFileObject)CsvObject;

            if (CsvObject == null || csvObjectVal.FileName == null
                || csvObjectVal.FileName.Length == 0)
            {
                return;
            }

            lock (_FileUtilityLock)
            {
                // Overwrites the whole file with FileData, one array element per line.
                File.WriteAllLines(csvObjectVal.FileName,
                    csvObjectVal.FileData);
            }
        }

        public int GetKeyNameCount(object CsvObject)
        {
            CsvFileObject csvObjectVal = CsvObject == null
                ? new CsvFileObject() : (CsvFileObject)CsvObject;

            int result = 0;

            if (CsvObject == null || csvObjectVal.FileName == null
                || csvObjectVal.FileData == null
                || csvObjectVal.FileData.Length == 0)
            {
                return result;
            }

            // Counts fields in the header line by splitting on every comma, so "id,name,qty" gives
            // 3; a field holding a comma counts as two.
            result = csvObjectVal.FileData[0].Split(',').Length;

            return result;
        }

        public int GetRowCount(object CsvObject)
        {
            CsvFileObject csvObjectVal = CsvObject == null
                ? new CsvFileObject() : (CsvFileObject)CsvObject;

            int result = 0;

            if (CsvObject == null || csvObjectVal.FileName == null
                || csvObjectVal.FileData == null)
            {
                return result;
            }

            // Every line after the header is a row, so 4 lines give 3 rows; an empty line array
            // gives -1.
            result = csvObjectVal.FileData.Length - 1;

            return result;
        }

        public object DeleteAllRows(object CsvObject)
        {
            CsvFileObject csvObjectVal = (CsvFileObject)CsvObject;

            // Replaces the lines with a fresh one-element array holding only the header; the new
            // array lives in the unboxed copy, so the caller's original object keeps its rows and
            // only the returned object is emptied.
            csvObjectVal.FileData = new string[1] { csvObjectVal.FileData[0] };

            return csvObjectVal;
        }

        public object AddNewKeyName(object CsvObject, string Name)
        {
            CsvFileObject csvObjectVal = CsvObject == null
                ? new CsvFileObject() : (CsvFileObject)CsvObject;

            if (CsvObject == null)
            {
                return CsvObject;
            }

            string[] keyNames;

            if (csvObjectVal.FileData == null
                || csvObjectVal.FileData.Length == 0)
            {
                // A newly created file has no lines, so a header slot is made for the first key
                // name; this array exists only in the returned copy.
                csvObjectVal.FileData = new string[1];
            }

            if (csvObjectVal.FileData[0] != null
                && csvObjectVal.FileData[0].Length > 0)
            {
                keyNames = csvObjectVal.FileData[0].Split(',');

                // Adding a name already present returns the input object unchanged, so key names
                // stay unique.
                foreach (string keyName in keyNames)
                {
                    if (keyName == Name)
                    {
                        return CsvObject;
                    }
                }

                // Appends by copying into an array one longer, so "a,b" with Name "c" becomes
                // "a,b,c"; writing FileData[0] changes the shared line array, which the caller's
                // original object also sees.
                string[] tempKeyNames = new string[keyNames.Length + 1];
                Array.Copy(keyNames, tempKeyNames, keyNames.Length);
                tempKeyNames[keyNames.Length] = Name;

                keyNames = tempKeyNames;

                csvObjectVal.FileData[0] = string.Join(",", keyNames);
            }
            else
            {
                csvObjectVal.FileData[0] = Name;
            }

            return csvObjectVal;
        }

        public string GetKeyNameAtIndex(object CsvObject, int Index)
        {
            CsvFileObject csvObjectVal = CsvObject == null
                ? new CsvFileObject() : (CsvFileObject)CsvObject;

            string result = null;

            if (CsvObject == null
                || csvObjectVal.FileData == null
                || csvObjectVal.FileData.Length == 0)
            {
                return result;
            }

            string[] keyNames = csvObjectVal.FileData[0].Split(',');

            // Out-of-range indexes give null rather than throwing.
            if (Index < 0 || Index >= keyNames.Length)
            {
                return result;
            }

            result = keyNames[Index];

            return result;
        }

        public object SetKeyNameAtIndex(object CsvObject, int Index, string Name)
        {
            CsvFileObject csvObjectVal = CsvObject == null
                ? new CsvFileObject() : (CsvFileObject)CsvObject;

            if (CsvObject == null
                || csvObjectVal.FileData == null
                || csvObjectVal.FileData.Length == 0)
            {
                return CsvObject;
            }

            string[] keyNames = csvObjectVal.FileData[0].Split(',');

            if (Index < 0 || Index >= keyNames.Length)
            {
                return CsvObject;
            }

            // Rewrites the header in place in the shared line array, so the change shows in the
            // original object as well as the returned one.
            keyNames[Index] = Name;
            csvObjectVal.FileData[0] = string.Join(",", keyNames);

            return csvObjectVal;
        }

        public string GetValueAtIndex(object CsvObject, int RowIndex,
            int ColumnIndex)
        {
            CsvFileObject csvObjectVal = CsvObject == null
                ? new CsvFileObject() : (CsvFileObject)CsvObject;

            string result = null;

            if (CsvObject == null
                || csvObjectVal.FileData == null
                || csvObjectVal.FileData.Length == 0)
            {
                return result;
            }

            string[] values = csvObjectVal.FileData[RowIndex + 1].Split(',');

            if (ColumnIndex < 0 || ColumnIndex >= values.Length)
            {
                return result;
            }

            result = values[ColumnIndex];

            return result;
        }

        public object SetValueAtIndex(object CsvObject, int RowIndex,
            int ColumnIndex, string Value)
        {
            CsvFileObject csvObjectVal = CsvObject == null
                ? new CsvFileObject() : (CsvFileObject)CsvObject;

            if (CsvObject == null
                || csvObjectVal.FileData == null
                || csvObjectVal.FileData.Length == 0)
            {
                return CsvObject;
            }

            if (RowIndex < 0)
            {
                return CsvObject;
            }

            string[] values, tempValues;

            // With 2 data rows (3 lines), RowIndex 2 or higher adds a fourth line, which is then
            // written as the last line.
            if (RowIndex >= csvObjectVal.FileData.Length - 1)
            {
                tempValues = new string[csvObjectVal.FileData.Length + 1];
                Array.Copy(csvObjectVal.FileData, tempValues,
                    csvObjectVal.FileData.Length);

                csvObjectVal.FileData = tempValues;
                RowIndex = csvObjectVal.FileData.Length - 2;

                if (ColumnIndex == 0)
                {
                    csvObjectVal.FileData[RowIndex + 1] = Value;
                }
                else
                {
                    // The line was just added, so it holds no values yet.
                    values = new string[0];

                    // Joining a one-element array gives that element alone, so the new line holds
                    // only Value whatever ColumnIndex was.
                    tempValues = new string[values.Length + 1];
                    Array.Copy(values, tempValues, values.Length);

                    tempValues[values.Length] = Value;
                    values = tempValues;

                    csvObjectVal.FileData[RowIndex + 1] = string.Join(",",
                        values);
                }

                return csvObjectVal;
            }


            values = csvObjectVal.FileData[RowIndex + 1].Split(',');

            if (ColumnIndex < 0)
            {
                return CsvObject;
            }
            else if (ColumnIndex >= values.Length)
            {
                // A column past the end appends Value as one extra field: ColumnIndex 5 on the
                // line "1,2,3" gives "1,2,3,x" with x at index 3.
                tempValues = new string[values.Length + 1];
                Array.Copy(values, tempValues, values.Length);

                tempValues[values.Length] = Value;
                values = tempValues;

                csvObjectVal.FileData[RowIndex + 1] = 
                    string.Join(",", values);

                return csvObjectVal;
            }

            // An existing column is overwritten in place in the shared line array, so the original
            // object sees the new value too.
            values[ColumnIndex] = Value;
            csvObjectVal.FileData[RowIndex + 1] = string.Join(",", values);

            return csvObjectVal;
        }
    }
}

/*
 * Holds a CSV file's path and its lines; as a value type, each cast from a boxed object yields a
 * separate copy.
 */
namespace Veldetro.Utility
{
    struct CsvFileObject
    {
        string _Filename;
        string[] _FileData;

        public string FileName
        {
            get { return _Filename; }
            set { _Filename = value; }
        }

        public string[] FileData
        {
            get { return _FileData; }
            set { _FileData = value; }
        }
    }
}

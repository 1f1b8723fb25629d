using System.Data;
using System.IO;

namespace BelbeVo
{
    /// <summary>
    /// Reads the price files in DataStocks: the first line names the columns and every later
    /// non-empty line is one row of strings. Every comma splits, so quoted fields are not joined.
    /// </summary>
    public class CSVopps
    {
        public DataTable PopulateDataTableFromUploadedFile(string fileName)
        {
            DataTable dt = new DataTable();
            using (StreamReader sr = new StreamReader(fileName))
            {
                foreach (string colName in sr.ReadLine().Split(','))
                {
                    dt.Columns.Add(colName);
                }

                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // Empty fields stay "" so that callers can compare them with "".
                    if (line != "")
                    {
                        dt.Rows.Add(line.Split(','));
                    }
                }
            }
            return dt;
        }
    }
}

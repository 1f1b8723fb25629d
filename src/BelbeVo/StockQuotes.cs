/*
 * Fetches stock prices from a remote quote service or from local CSV files and returns them as
 * DataTables or a single price. Local files are filtered by date, and on the way the code records
 * a reference date in the public DateAtMax field. For price files that date is the highest close
 * in the 52 weeks before the start date; for the RSI file it is the first qualifying RSI row.
 * Every date comparison goes through YahooDatetoDateTime and the shared en-US culture. The file
 * methods need tables with string "Date" columns in yyyy-MM-dd form and a string "Close" or "RSI"
 * column.
 */
using System.IO;
using System.Data;
using System.Globalization;
using System.Net;
using System.Text;
using System;

namespace BelbeVo
{
    public class StockQuotes
    {
        #region Public Variables

        /// <summary>
        /// Overwritten by each HistoricalFromFile or HistoricalFromFileRSI call, so it only
        /// reflects the most recent one; it stays at default(DateTime) until one of them runs.
        /// </summary>
        public DateTime DateAtMax; //element being returned from find mins & maxes

        #endregion

        /// <summary>
        /// Bracketed tokens are replaced one by one in Historical; month tokens take zero-based
        /// months.
        /// </summary>
        private const string urlHistoricalTemplate = "http://ichart.finance.yahoo.com/table.csv?s=[symbol]&a=[startMonth]&b=[startDay]&c=[startYear]&d=[endMonth]&e=[endDay]&f=[endYear]&g=d&ignore=.csv";
        private const string urlCurrentTemplate = "http://quote.yahoo.com/d/quotes.csv?s=[SYMBOL]&f=sl1d1t1c1ohgvj1pp2owern&e=.csv";

        /// <summary>
        /// Used for number parsing and the calendar so decimals read with '.' whatever the
        /// machine's culture is.
        /// </summary>
        private CultureInfo myUSA;

        public StockQuotes()
        {
            this.myUSA = new CultureInfo("en-US");
 
        }
 

       /// <summary>
       /// Splits on '-' and converts each part with Convert.ToInt32, so "07" becomes 7; input must
       /// be year-month-day or the constructor throws.
       /// </summary>
       public DateTime YahooDatetoDateTime(string YahooDate)
        {
            //      the yahoo dates do not parse normal because of the leading zeros
            string[] dArray = YahooDate.Split('-');
            DateTime dtDate = new DateTime(Convert.ToInt32(dArray[0]), Convert.ToInt32(dArray[1]),Convert.ToInt32(dArray[2]), this.myUSA.Calendar);
            return dtDate;
        }
        
        #region Current Quote Retrieval

        /// <summary>
        /// Returns 0 on any failure: a network error, a parse error, or a first line with no comma.
        /// </summary>
        public double Current(string Symbol)
        {
            double CurrentPrice = 0;

            string url = urlCurrentTemplate;
            try
            {

                // The symbol is inserted as given, without any encoding.
                url = url.Replace("[SYMBOL]", Symbol);

                HttpWebRequest wrlWebRequest = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse httpWRes = (HttpWebResponse)wrlWebRequest.GetResponse();
                string sQuote;
                using (StreamReader responseStreamReader = new StreamReader(httpWRes.GetResponseStream(), Encoding.ASCII))
                {
                    sQuote = responseStreamReader.ReadLine();
                }
                // Only the first response line is read; the second comma-separated field is parsed
                // as the price.
                string[] StrAry = sQuote.Split(',');
                if (StrAry.Length > 1)
                {
                    CurrentPrice = Convert.ToDouble(StrAry[1], this.myUSA);
                }
            }
            catch (Exception)
            {
                CurrentPrice = 0;
            }
            return CurrentPrice;

        }

        #endregion

        
        #region Historical Prices Start Date <-> End Date  - FROM FILE ONLY !!
        /// <summary>
        /// Reads DataStocks\&lt;symbol&gt;.csv under the application startup folder.
        /// </summary>
        public DataTable HistoricalFromFile(string symbol, DateTime startDate, DateTime endDate)
        {

            CSVopps cv = new CSVopps();
            string root = System.Windows.Forms.Application.StartupPath;
            DirectoryInfo DataDir = new DirectoryInfo(root + "\\DataStocks");
            string aFilename = DataDir + "\\" + symbol + ".csv";
            DataTable dtOld = cv.PopulateDataTableFromUploadedFile(aFilename);
            // Must run before CopyDataTable: the 52-week window ends at startDate, and filtering
            // would drop those rows.
            DateAtMax = this.FindHiDate(dtOld, startDate,52);
            dtOld = CopyDataTable(dtOld, startDate, endDate);
            return dtOld;
        }

        public DataTable HistoricalFromFileRSI(string symbol, DateTime startDate, DateTime endDate)
        {

            CSVopps cv = new CSVopps();
            string root = System.Windows.Forms.Application.StartupPath;
            DirectoryInfo DataDir = new DirectoryInfo(root + "\\DataStocks");
            // Always loads aarsi2.csv from the same folder.
            string aFilename = DataDir + "\\aarsi2.csv";
            DataTable dtOld = cv.PopulateDataTableFromUploadedFile(aFilename);
            // The window is the 7 days before startDate, computed on the unfiltered table.
            DateAtMax = this.FindRSI(dtOld, startDate, 1);
            dtOld = CopyDataTable(dtOld, startDate, endDate);
            return dtOld;
        }

        /// <summary>
        /// Walks rows in table order and returns the date of the first row inside the window whose
        /// RSI is above 50 and above the value stored from the previous qualifying row. With RSI 45
        /// then 55, the second row is returned. A first row at 60 is returned at once, because the
        /// stored value starts at 0. Returns windowStart if no row matches.
        /// </summary>
        public DateTime FindRSI(DataTable OldTable, DateTime EndDate, int weeks)
        {
            DateTime dtRes;
            dtRes = new DateTime();
            // Example: weeks = 1 puts windowStart 7 days before EndDate.
            DateTime windowStart = EndDate.AddDays(-1*(weeks * 7));

            DateTime curDate;
            
            double curDouble = 0;
            double mxDouble = 0;
            
            string sDate;
            foreach (DataRow row in OldTable.Rows)
            {
                sDate = (string)row["Date"];

 
                //  old date protection
                if ((string)row["RSI"] != "")
                {
                    curDouble = Convert.ToDouble((string)row["RSI"], this.myUSA);
                    curDate = YahooDatetoDateTime(sDate);
                    // The window is exclusive at both ends: a row dated exactly windowStart or
                    // EndDate is skipped, because only strictly positive or strictly negative day
                    // differences pass.
                    if ((curDate - windowStart).Days > 0)
                    { 
                        if ((curDate - EndDate).Days < 0)
                        {
                                // On a miss the current value becomes the comparison for the next
                                // row.
                                if (mxDouble < curDouble  && curDouble > 50)
                                {
                                    dtRes = DateTime.ParseExact(sDate, "yyyy-MM-dd", null);
                                    return dtRes;
                                }
                                else
                                    mxDouble = curDouble;
                        }
                    }
                }
            }

            return windowStart;
    
        }


        /// <summary>
        /// Returns the date of the highest Close strictly between windowStart and EndDate. On ties
        /// the earlier row wins because the test is strict. It returns default(DateTime) if no row
        /// in the window has a close above 0.
        /// </summary>
        public DateTime FindHiDate(DataTable OldTable, DateTime EndDate, int weeks)
        {

            DateTime dtRes;
            dtRes = new DateTime();
            DateTime windowStart;
            // weeks = 52 gives a window of 364 days.
            windowStart = EndDate.AddDays(-1*(weeks * 7));

            DateTime curDate;
            
            double curDouble = 0;
            double mxDouble = 0;
            
            string sDate;
            foreach (DataRow row in OldTable.Rows)
            {
                sDate = (string)row["Date"];
                // Every row is parsed, even outside the window, so one bad Close value anywhere
                // throws.
                curDouble = Convert.ToDouble((string)row["Close"], this.myUSA);
                curDate = YahooDatetoDateTime(sDate);
                if((curDate - windowStart).Days > 0)
                {
                    if ((curDate - EndDate).Days < 0)
                    {
                        if (curDouble > mxDouble)
                        {
                            mxDouble = curDouble;
                            dtRes = DateTime.ParseExact(sDate, "yyyy-MM-dd", null);
                        }
                    }
                }
            }
            return dtRes;

        }

        /// <summary>
        /// Clone copies only the schema. Rows dated exactly startDate or endDate are excluded,
        /// because both tests are strict.
        /// </summary>
        public DataTable CopyDataTable(DataTable OldTable, DateTime startDate,DateTime endDate)
        {
            DataTable NewTable = new DataTable();
            DataRow row = null;
            try
            {
                NewTable = OldTable.Clone();
                DateTime curDate;
                
                string sDate;
                foreach (DataRow row2 in OldTable.Rows)
                {
                    sDate = (string)row2["Date"];

                    curDate = YahooDatetoDateTime(sDate);
                    if ((curDate - startDate).Days > 0)
                    {
                        if ((curDate - endDate).Days < 0)
                        {
                            row = NewTable.NewRow();
                            // Values are copied through ItemArray because a row from one table
                            // cannot be added to another.
                            row.ItemArray = row2.ItemArray;
                            NewTable.Rows.Add(row);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return NewTable;
 
        }
        #endregion

        #region Historical Prices Start Date <-> End Date

        /// <summary>
        /// A null endDate defaults to now and a null startDate to five years before now. Returns an
        /// empty table with no columns when the download fails with a WebException; other
        /// exceptions propagate.
        /// </summary>
        public DataTable Historical(string symbol, DateTime? startDate, DateTime? endDate)
        {
            string url = urlHistoricalTemplate;

            if (endDate == null) endDate = DateTime.Now;
            if (startDate == null) startDate = DateTime.Now.AddYears(-5);

            if (symbol == null || symbol.Length < 1) throw new ArgumentException("Symbol invalid: " + symbol);

            // The service expects zero-based months, so March (3) is sent as "2" and December as
            // "11".
            string sm = (startDate.Value.Month - 1).ToString();
            string sd = startDate.Value.Day.ToString();
            string sy = startDate.Value.Year.ToString();

            string em = (endDate.Value.Month - 1).ToString();
            string ed = endDate.Value.Day.ToString();
            string ey = endDate.Value.Year.ToString();

            url = url.Replace("[symbol]", symbol);
            url = url.Replace("[startMonth]", sm);
            url = url.Replace("[startDay]", sd);
            url = url.Replace("[startYear]", sy);
            url = url.Replace("[endMonth]", em);
            url = url.Replace("[endDay]", ed);
            url = url.Replace("[endYear]", ey);

            string csvResult = string.Empty;

            WebClient wc = new WebClient();
            try
            {
                csvResult = wc.DownloadString(url);
            }
            catch (WebException)
            {
                // this is OK. It means we don't have the security
                // identifier that's being requested.
            }
            finally
            {
                wc.Dispose();
            }

            DataTable dt = new DataTable();

            // Removing carriage returns keeps them out of the last column when the response uses
            // CRLF line endings.
            csvResult = csvResult.Replace("\r", "");
            if (csvResult.Length == 0)
            {
                return dt;
            }

            string[] rows = csvResult.Split('\n');
            // The first line is the header; columns added by name alone are string-typed.
            string[] columnNames = rows[0].Split(',');
            foreach (string colName in columnNames)
            {
                dt.Columns.Add(colName);
            }

            DataRow row = null;
            for (int i = rows.Length - 1; i > 0; i--) // We do a reverse loop because Yahoo's lists dates in descending order and we want to insert in ascending order.
            {
                string[] stringRowItems = rows[i].Split(',');
                row = dt.NewRow();
                object[] rowItems = ConvertStringArrayToObjectArray(stringRowItems);

                // Skips lines whose first field is empty, such as the one left after a trailing
                // newline; index 0 is never visited, so the header is not added as data.
                if (rowItems[0] != null && (string)rowItems[0] != "")
                {
                    row.ItemArray = rowItems;
                    dt.Rows.Add(row);

                }
            }

            return dt;
        }

        /// <summary>
        /// Copies the string references into an object array so they can be assigned to
        /// DataRow.ItemArray.
        /// </summary>
        private object[] ConvertStringArrayToObjectArray(string[] input)
        {
            int cnt = input.Length;
            object[] oary = new object[cnt];
            input.CopyTo(oary, 0);
            return oary;
        }
        #endregion


    }
}

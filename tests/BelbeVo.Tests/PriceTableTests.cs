/*
 * Builds small price tables and checks the CSV round trip, the RSI values and the date-window
 * helpers of StockQuotes. A table is either parsed from CSV lines in a temp file or built as a
 * single Close column of strings. Cells read from CSV are text, so the helpers are fed strings
 * just as they would be after an export and reload.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace BelbeVo.Tests
{
    /// <summary>
    /// CSVopps, TACalc and StockQuotes on tables written as Utils.OnExportDataTableToCSV writes them.
    /// </summary>
    public class PriceTableTests
    {
        /// <summary>
        /// The first line is the header row; the temp file is removed once it has been parsed.
        /// </summary>
        private static DataTable ReadCsv(params string[] lines)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            DataTable dt = new CSVopps().PopulateDataTableFromUploadedFile(file);
            File.Delete(file);
            return dt;
        }

        /// <summary>
        /// Closes are stored as strings, the same form the CSV reader gives back.
        /// </summary>
        private static DataTable Closes(params double[] closes)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Close");
            foreach (double close in closes)
                dt.Rows.Add(close.ToString());
            return dt;
        }

        [Fact]
        public void CsvoppsReadsWhatOnExportDataTableToCSVWrote()
        {
            DataTable prices = Closes(10, 11, 12);
            prices.Columns.Add("RSI");
            prices.Rows[2]["RSI"] = "61.5";
            string file = Path.GetTempFileName();
            Utils.OnExportDataTableToCSV(prices, file);

            DataTable read = new CSVopps().PopulateDataTableFromUploadedFile(file);
            File.Delete(file);
            Assert.Equal(new[] { "Close", "RSI" }, new[] { read.Columns[0].ColumnName, read.Columns[1].ColumnName });
            Assert.Equal(3, read.Rows.Count);
            Assert.Equal("11", read.Rows[1]["Close"]);
            // An empty exported cell reads back as an empty string, not as DBNull.
            Assert.Equal("", read.Rows[0]["RSI"]);
            Assert.Equal("61.5", read.Rows[2]["RSI"]);

            // A value holding a comma or quote stays one field.
            prices.Rows[0]["RSI"] = "4,5 \"x\"";
            Utils.OnExportDataTableToCSV(prices, file);
            // Index 1 is the first data line after the header; the field is wrapped in quotes and
            // its inner quotes are doubled.
            Assert.Equal("10,\"4,5 \"\"x\"\"\"", File.ReadAllLines(file)[1]);
            File.Delete(file);
        }

        [Fact]
        public void RsiFollowsWilderSmoothingFromRowPeriodOn()
        {
            DataTable dt = Closes(1, 2, 1, 2, 3);
            new TACalc().RSI(dt, 3);
            // With period 3, rows 0 to 2 get no RSI; the first value lands on row 3, after three
            // price changes.
            Assert.Equal(DBNull.Value, dt.Rows[2]["RSI"]);
            // Averages 2/3 up and 1/3 down give 100 - 100 / (1 + 2).
            Assert.Equal(66.6667, Convert.ToDouble(dt.Rows[3]["RSI"]), 4);
            // Smoothed: up (2/3*2 + 1)/3, down (1/3*2)/3, so RS = 3.5.
            Assert.Equal(77.7778, Convert.ToDouble(dt.Rows[4]["RSI"]), 4);
        }

        [Fact]
        public void RsiIsFiftyWithNoMovesAndHundredWithOnlyRises()
        {
            DataTable flat = Closes(5, 5, 5, 5);
            DataTable rising = Closes(1, 2, 3, 4);
            new TACalc().RSI(flat, 2);
            new TACalc().RSI(rising, 2);
            // Flat input would give zero over zero and rising input a zero down average; the
            // expected results show that both cases get fixed values, stored as text.
            Assert.Equal("50", flat.Rows[3]["RSI"]);
            Assert.Equal("100", rising.Rows[3]["RSI"]);
        }

        [Fact]
        public void CopyDataTableKeepsTheRowsStrictlyBetweenTheDates()
        {
            DataTable dt = ReadCsv("Date,Close", "2014-01-02,1", "2014-01-03,2", "2014-01-06,3", "2014-01-07,4");
            DataTable copy = new StockQuotes().CopyDataTable(dt, new DateTime(2014, 1, 2), new DateTime(2014, 1, 7));
            // Rows on the start and end dates are left out, so four rows leave two.
            Assert.Equal(2, copy.Rows.Count);
            Assert.Equal("2014-01-03", copy.Rows[0]["Date"]);
            Assert.Equal("2014-01-06", copy.Rows[1]["Date"]);
        }

        [Fact]
        public void FindHiDateTakesTheHighestCloseInsideTheWindow()
        {
            // The window for 52 weeks before 2014-06-30 runs from 2013-07-01, both ends excluded.
            DataTable dt = ReadCsv("Date,Close", "2013-07-01,90", "2013-07-02,20", "2014-01-10,30",
                "2014-02-10,30", "2014-06-30,99");
            // The 90 and the 99 sit on the excluded ends, and of the two equal 30 closes the
            // earlier date is returned.
            Assert.Equal(new DateTime(2014, 1, 10), new StockQuotes().FindHiDate(dt, new DateTime(2014, 6, 30), 52));
        }

        [Fact]
        public void FindRsiTakesTheFirstRisingRsiAboveFiftyInTheWeekBefore()
        {
            StockQuotes quotes = new StockQuotes();
            DateTime end = new DateTime(2014, 1, 10);
            DataTable dt = ReadCsv("Date,RSI", "2014-01-03,70", "2014-01-06,", "2014-01-07,40",
                "2014-01-08,55", "2014-01-09,60", "2014-01-10,80");
            // The 70 on the window's first day is not picked and neither the blank nor 40
            // qualifies; 55 is above 50 and rises from 40, so its date is returned.
            Assert.Equal(new DateTime(2014, 1, 8), quotes.FindRSI(dt, end, 1));

            DataTable none = ReadCsv("Date,RSI", "2014-01-07,40", "2014-01-08,30");
            // When no RSI in the window is both rising and above 50, the result is the window's
            // start, one week before end.
            Assert.Equal(new DateTime(2014, 1, 3), quotes.FindRSI(none, end, 1));
        }
    }
}

/*
 * Adds a Relative Strength Index column to a price history table, worked out from the "Close"
 * values of consecutive rows. The first period changes are summed and averaged. After that the
 * average gain and loss are smoothed one row at a time, and the index is written to each row from
 * row period on.
 */
using System;
using System.Data;

namespace BelbeVo
{
    public class TACalc
    {
        public TACalc()
        {

        }

        /// <summary>
        /// Needs a Close column readable as invariant-culture numbers; calling it twice on the same
        /// table throws because the RSI column already exists. Rows before index period get no RSI,
        /// so at least period+1 rows are needed for any value.
        /// </summary>
        public void RSI(DataTable symbolHistory, double period)
        {
            double rsi;
            double sumPos = 0.0;
            double sumNeg = 0.0;
            double prevClose;
            double close;
            DataColumn newColumn = new System.Data.DataColumn("RSI", typeof(System.String));
            symbolHistory.Columns.Add(newColumn);

            for (int i = 1; i < symbolHistory.Rows.Count; i++)
            {
                prevClose = Convert.ToDouble(symbolHistory.Rows[i - 1]["Close"], System.Globalization.CultureInfo.InvariantCulture);
                close = Convert.ToDouble(symbolHistory.Rows[i]["Close"], System.Globalization.CultureInfo.InvariantCulture);

                // Change i is the move from row i-1 to row i; an unchanged close goes to the loss
                // side and adds zero.
                if (i < period)
                {
                    if (prevClose < close)
                    {
                        sumPos = sumPos + (close - prevClose);
                    }
                    else
                    {
                        sumNeg = sumNeg + (prevClose - close);
                    }
                }
                else
                {
                    // With period 14, rows 1 to 14 give 14 changes, and their sums divided by 14
                    // become the first average gain and loss.
                    if (i == period) // first rsi
                    {
                        if (prevClose < close)
                        {
                            sumPos = sumPos + (close - prevClose);
                        }
                        else
                        {
                            sumNeg = sumNeg + (prevClose - close);
                        }
                        sumPos = sumPos / period;
                        sumNeg = sumNeg / period;
                    }
                    else
                    {
                        // EMA
                        if (prevClose < close)
                        {
                            sumPos = (sumPos * (period - 1) + (close - prevClose)) / period;
                            sumNeg = (sumNeg * (period - 1)) / period;
                        }
                        else
                        {
                            sumPos = (sumPos * (period - 1)) / period;
                            sumNeg = (sumNeg * (period - 1) + (prevClose - close)) / period;
                        }
                    }

                    // With no losses the index is 100, or 50 when there were no gains either; an
                    // average gain of 1 over an average loss of 0.5 gives 100-100/3 ≈ 66.67.
                    if (sumNeg == 0)
                    {
                        if (sumPos == 0)
                        {
                            rsi = 50;
                        }
                        else
                            rsi = 100;
                    }
                    else
                        rsi = (float)(100 - (100 / (1 + (sumPos / sumNeg))));
                    symbolHistory.Rows[i]["RSI"] = rsi;
                }
            }
        }
    }
}

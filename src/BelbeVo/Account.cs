/*
 * Simulates one trading account that is either all in cash or holds a single long or short
 * position bought with all of its cash, and logs every trade as a row of a DataTable.
 * ExecuteTransaction changes the position state, the cash and the share count, then calls
 * AddTransaction to append the row. AddTransaction fills the row's Gain through CalculateProfit,
 * which reads the row just before the new one. SELL and COVER read the share count and price from
 * the last row, so each must directly follow the BUY or SHORT that opened the position.
 */
using System;
using System.Data;

namespace BelbeVo
{
    class Account
    {
        /// <summary>
        /// Position held, set by ExecuteTransaction and read by GetValue to choose how to value the
        /// account.
        /// </summary>
        public enum AcountStates
        {
            eCash,
            eLong,
            eShort
        }

        public int NumberofTransactions 
        {
            get
            {
            return dtTradeTable.Rows.Count;
            }
        }

        public AcountStates State
        {
            get
            {
                return state;
            }
        }
        /// <summary>
        /// While a position is open this is zero, because opening a position puts all of the cash
        /// into it.
        /// </summary>
        private double cash;
        /// <summary>
        /// Size of the open position, set on BUY or SHORT and set back to zero on SELL or COVER.
        /// </summary>
        private double Shares;

        public DataTable dtTradeTable;

        /// <summary>
        /// Charged once when a position opens and once when it closes.
        /// </summary>
        const double Commission = 10.0;

        private System.Globalization.CultureInfo myUSA ;
        
        private AcountStates state;

        /// <summary>
        /// Num is a 1-based trade number; the other columns are added without a type.
        /// </summary>
        public Account(double money)
        {
            cash = money;
            dtTradeTable = new DataTable();
            myUSA = new System.Globalization.CultureInfo("en-US");

            dtTradeTable.Columns.Add("Num", typeof(int));
            dtTradeTable.Columns.Add("Symbol");
            dtTradeTable.Columns.Add("Price");
            dtTradeTable.Columns.Add("Type");
            dtTradeTable.Columns.Add("Date");
            dtTradeTable.Columns.Add("Shares");
            dtTradeTable.Columns.Add("Gain");
        }

        /// <summary>
        /// The row is added before Gain is worked out, so CalculateProfit's Rows.Count-2 index
        /// lands on the trade before this one.
        /// </summary>
        private void AddTransaction(string Symbol, DateTime TradeDate, double NumOfShares, double Price, string TransactionType)
        {
            dtTradeTable.Rows.Add();
            int index = dtTradeTable.Rows.Count-1;

            dtTradeTable.Rows[index]["Num"] = index+1;
            dtTradeTable.Rows[index]["Symbol"] = Symbol;
            dtTradeTable.Rows[index]["Date"] = TradeDate.ToString(myUSA);
            dtTradeTable.Rows[index]["Shares"] = NumOfShares;
            dtTradeTable.Rows[index]["Price"] = Price;
            dtTradeTable.Rows[index]["Type"] = TransactionType;

            double profit = CalculateProfit(Price, TransactionType);
            dtTradeTable.Rows[index]["Gain"] = profit;
        }

        /// <summary>
        /// Runs only after the new row has been added, so Count-2 is the opening trade of the
        /// position; fewer than two rows gives a negative index.
        /// </summary>
        private double GetAcquiredPrice()
        {
            int index = dtTradeTable.Rows.Count-2;
            return Convert.ToDouble(dtTradeTable.Rows[index]["Price"]);
        }

        private double GetAcquiredShares()
        {
            int index = dtTradeTable.Rows.Count - 2;
            return Convert.ToDouble(dtTradeTable.Rows[index]["Shares"]);
        }

        /// <summary>
        /// Gain is zero when a position opens. With a BUY of 10 shares at 99, a SELL at 110 gives
        /// (110-99)*10 = 110, and a SHORT of 10 at 99 covered at 90 gives (99-90)*10 = 90.
        /// </summary>
        private double CalculateProfit(double Price, string TransactionType)
        {
            if (TransactionType == "BUY" || TransactionType == "SHORT")
            {
                return 0;
            }
            else if (TransactionType == "SELL")
            {
                double price = GetAcquiredPrice();
                double shares = GetAcquiredShares();
                return (Price - price) * shares;
            }
            else if (TransactionType == "COVER")
            {
                double price = GetAcquiredPrice();
                double shares = GetAcquiredShares();
                return (price - Price) * shares;
            }
            return 0;
        }

        /// <summary>
        /// Example: with 1000 cash, a BUY at 99 leaves 990 after commission and buys 990/99 = 10
        /// shares, and cash goes to 0.
        /// </summary>
        public void ExecuteTransaction(string Symbol, DateTime TradeDate, double Price, string TransactionType)
        {
            // must do ALL the computation here....not in Add
            double shares = 0;
            double buyprice = 0;
            
            if (TransactionType == "BUY")
            {
                state = AcountStates.eLong;
                cash -= Commission;
                shares = cash / Price;
                Shares = shares;
                cash = 0;
            }

            if (TransactionType == "SELL")
            {
                state = AcountStates.eCash;
                // The last row is the opening BUY, so its share count is sold; 10 shares at 110
                // gives 1100-10 = 1090 cash.
                shares = Convert.ToDouble(dtTradeTable.Rows[dtTradeTable.Rows.Count-1]["Shares"]);
                cash = shares * Price - Commission;
                Shares = 0;
            }

            if (TransactionType == "SHORT")
            {
                state = AcountStates.eShort;
                cash -= Commission;
                shares = cash / Price;
                Shares = shares;
                cash = 0;
            }

            if (TransactionType == "COVER")
            {
                state = AcountStates.eCash;

                shares = Convert.ToDouble(dtTradeTable.Rows[dtTradeTable.Rows.Count - 1]["Shares"]);

                buyprice = Convert.ToDouble(dtTradeTable.Rows[dtTradeTable.Rows.Count - 1]["Price"]);
                // Returns the short's value at entry plus its gain: 10 shares shorted at 99 and
                // covered at 90 give 990+90-10 = 1070.
                cash = shares * buyprice + shares * (buyprice - Price) - Commission;
                Shares = 0;
            }

            AddTransaction(Symbol, TradeDate, shares, Price, TransactionType);
        }

        public DataTable GetTabel()
        {
            return dtTradeTable;
        }

        public double Cash
        {
            get { return cash; }
            set { cash = value; }
        }

        /// <summary>
        /// A short is valued with the COVER formula, commission included; otherwise cash plus
        /// shares at market, so 10 long shares at 105 give 0+1050 = 1050.
        /// </summary>
        public double GetValue(double Price)
        {
            double shares = 0;
            double buyprice = 0;

            if (state == AcountStates.eShort)
            {
                shares = Convert.ToDouble(dtTradeTable.Rows[dtTradeTable.Rows.Count - 1]["Shares"]);
                buyprice = Convert.ToDouble(dtTradeTable.Rows[dtTradeTable.Rows.Count - 1]["Price"]);
                return shares * buyprice + shares * (buyprice - Price) - Commission;
            }
            return cash + Shares * Price;
        }

        /// <summary>
        /// Clears the trade rows and sets the cash; the state and Shares fields keep their values.
        /// </summary>
        public void ResetAccount(double balance)
        {
            cash = balance;
            dtTradeTable.Clear();
        }
    }
}

/*
 * Checks Account's cash, value, state and trade table through a long round trip, a short round
 * trip and a reset, each starting from 1000 at a price of 20.
 */
using System;
using Xunit;

namespace BelbeVo.Tests
{
    public class AccountTests
    {
        private static readonly DateTime Day = new DateTime(2014, 1, 2);

        [Fact]
        public void BuyThenSellPutsTheGainInCashAndInTheSellRow()
        {
            Account account = new Account(1000);
            account.ExecuteTransaction("ACME", Day, 20, "BUY");
            Assert.Equal(0, account.Cash);
            // The expected values imply that 990 of the 1000 buys 49.5 shares at 20, leaving no
            // cash, and that the open position is valued at the price passed in.
            Assert.Equal(49.5 * 22, account.GetValue(22), 6);

            account.ExecuteTransaction("ACME", Day.AddDays(1), 22, "SELL");
            Assert.Equal(49.5 * 22 - 10, account.Cash, 6);
            Assert.Equal(Account.AcountStates.eCash, account.State);
            Assert.Equal(2, account.NumberofTransactions);
            Assert.Equal("0", account.GetTabel().Rows[0]["Gain"]);
            // The opening row's Gain is the text "0"; the closing row's is 49.5 shares times the
            // 2-point rise.
            Assert.Equal(99.0, Convert.ToDouble(account.GetTabel().Rows[1]["Gain"]), 6);
        }

        [Fact]
        public void ShortThenCoverReturnsTheProceedsPlusTheDrop()
        {
            Account account = new Account(1000);
            account.ExecuteTransaction("ACME", Day, 20, "SHORT");
            Assert.Equal(Account.AcountStates.eShort, account.State);
            // An open short is valued as if covered now.
            Assert.Equal(1079, account.GetValue(18), 6);

            account.ExecuteTransaction("ACME", Day.AddDays(1), 18, "COVER");
            // Shorting the same 49.5 shares and covering 2 points lower ends at the same 1079 cash
            // and 99 gain as the long case.
            Assert.Equal(1079, account.Cash, 6);
            Assert.Equal(99.0, Convert.ToDouble(account.GetTabel().Rows[1]["Gain"]), 6);
        }

        [Fact]
        public void ResetAccountClearsTheTradesAndSetsTheCash()
        {
            Account account = new Account(1000);
            account.ExecuteTransaction("ACME", Day, 20, "BUY");
            account.ResetAccount(500);
            Assert.Equal(0, account.NumberofTransactions);
            Assert.Equal(500, account.Cash);
        }
    }
}

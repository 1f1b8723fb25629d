/*
 * Runs a practice-trading screen. A new round picks a random symbol from the list chosen in the
 * combo box, loads its prices from a random start date up to the To picker, adds a 14-period RSI
 * column and binds the table to the price grid. The trade buttons act on the selected grid row,
 * passing its date and close to one Account whose trade table is bound to the second grid.
 * stockQuotes keeps DateAtMax from its last load, so a label reads it only after the call that
 * sets it.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace BelbeVo
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Used both when the account is built and on Reset, so a reset always returns to the same
        /// balance.
        /// </summary>
        private const double StartingCash = 10000;

        private RandSymbol randSymbol;
        private StockQuotes stockQuotes;
        private TACalc taCalc;
        private Account account;

        public MainForm()
        {
            InitializeComponent();
            Text = Utils.VersionDateCompiled();
            randSymbol = new RandSymbol(Application.StartupPath);
            stockQuotes = new StockQuotes();
            taCalc = new TACalc();
            account = new Account(StartingCash);
            dgvTrades.DataSource = account.GetTabel();
            // Index 0 is "Stocks", so a round can start before the user picks a list.
            cboList.SelectedIndex = 0;
        }

        private void btnNewRound_Click(object sender, EventArgs e)
        {
            // The cast relies on the combo items keeping the same order as the FileType values.
            string symbol = randSymbol.GetSymbol((RandSymbol.FileType)cboList.SelectedIndex);
            // The start is drawn from the From date up to but not including the To date, so each
            // round shows a different stretch that ends on the same day.
            DateTime start = Utils.GetRandomDate(dtpFrom.Value, dtpTo.Value);
            DataTable prices = stockQuotes.HistoricalFromFile(symbol, start, dtpTo.Value);
            taCalc.RSI(prices, 14);
            dgvPrices.DataSource = prices;
            txtSymbol.Text = symbol;
            lblInfo.Text = string.Format("{0} from {1:yyyy-MM-dd}, 52-week high on {2:yyyy-MM-dd}", symbol, start, stockQuotes.DateAtMax);
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable prices = stockQuotes.Historical(txtSymbol.Text, dtpFrom.Value, dtpTo.Value);
                taCalc.RSI(prices, 14);
                dgvPrices.DataSource = prices;
            }
            catch (ArgumentException ex)
            {
                // Only ArgumentException is shown to the user; any other failure leaves the
                // handler.
                MessageBox.Show(ex.Message);
            }
        }

        private void btnQuote_Click(object sender, EventArgs e)
        {
            // Current returns 0 for an unknown symbol, so the label then shows the symbol followed
            // by 0.
            lblQuote.Text = txtSymbol.Text + ": " + stockQuotes.Current(txtSymbol.Text);
        }

        private void btnRsi_Click(object sender, EventArgs e)
        {
            dgvPrices.DataSource = stockQuotes.HistoricalFromFileRSI(txtSymbol.Text, dtpFrom.Value, dtpTo.Value);
            lblInfo.Text = string.Format("RSI signal on {0:yyyy-MM-dd}", stockQuotes.DateAtMax);
        }

        // Buy, Sell, Short and Cover share this handler; each button's text is its transaction type.
        private void Trade_Click(object sender, EventArgs e)
        {
            // The price grid is bound to a DataTable, so the current row's item is a DataRowView
            // whose columns can be read by name.
            DataRowView row = (DataRowView)dgvPrices.CurrentRow.DataBoundItem;
            // Parsed with the invariant culture, so the close reads the same whatever the
            // machine's culture.
            double close = Convert.ToDouble(row["Close"], System.Globalization.CultureInfo.InvariantCulture);
            account.ExecuteTransaction(txtSymbol.Text, stockQuotes.YahooDatetoDateTime((string)row["Date"]), close, ((Button)sender).Text);
            lblStatus.Text = string.Format("Cash: {0:F2}  Value: {1:F2}  State: {2}  Trades: {3}",
                account.Cash, account.GetValue(close), account.State, account.NumberofTransactions);
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            account.ResetAccount(StartingCash);
            lblStatus.Text = "Cash: " + account.Cash;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Utils.WriteFile(account.GetTabel());
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            Utils.ReadXml(account.GetTabel());
        }

        private void btnVersion_Click(object sender, EventArgs e)
        {
            if (Utils.VersionUptoDate(Constants.sVersionPageURL))
                MessageBox.Show("This version is up to date.");
            else
                MessageBox.Show("A newer version is at " + Constants.sHomePageURL);
        }

        private void btnDonate_Click(object sender, EventArgs e)
        {
            Utils.MakeADonationClicked();
        }
    }
}

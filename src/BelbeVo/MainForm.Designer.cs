namespace BelbeVo
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboList = new System.Windows.Forms.ComboBox();
            this.btnNewRound = new System.Windows.Forms.Button();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnQuote = new System.Windows.Forms.Button();
            this.btnRsi = new System.Windows.Forms.Button();
            this.btnBuy = new System.Windows.Forms.Button();
            this.btnSell = new System.Windows.Forms.Button();
            this.btnShort = new System.Windows.Forms.Button();
            this.btnCover = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnVersion = new System.Windows.Forms.Button();
            this.btnDonate = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblQuote = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.dgvPrices = new System.Windows.Forms.DataGridView();
            this.dgvTrades = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrades)).BeginInit();
            this.SuspendLayout();
            // 
            // cboList
            // 
            this.cboList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboList.Items.AddRange(new object[] {
            "Stocks",
            "EFTs",
            "User"});
            this.cboList.Location = new System.Drawing.Point(12, 12);
            this.cboList.Name = "cboList";
            this.cboList.Size = new System.Drawing.Size(90, 21);
            // 
            // btnNewRound
            // 
            this.btnNewRound.Location = new System.Drawing.Point(108, 10);
            this.btnNewRound.Name = "btnNewRound";
            this.btnNewRound.Size = new System.Drawing.Size(90, 25);
            this.btnNewRound.Text = "New round";
            this.btnNewRound.Click += new System.EventHandler(this.btnNewRound_Click);
            // 
            // txtSymbol
            // 
            this.txtSymbol.Location = new System.Drawing.Point(204, 12);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(80, 20);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(290, 12);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(110, 20);
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Value = new System.DateTime(2014, 1, 2, 0, 0, 0, 0);
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(406, 12);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(110, 20);
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Value = new System.DateTime(2014, 3, 31, 0, 0, 0, 0);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(522, 10);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(80, 25);
            this.btnDownload.Text = "Download";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnQuote
            // 
            this.btnQuote.Location = new System.Drawing.Point(608, 10);
            this.btnQuote.Name = "btnQuote";
            this.btnQuote.Size = new System.Drawing.Size(80, 25);
            this.btnQuote.Text = "Quote";
            this.btnQuote.Click += new System.EventHandler(this.btnQuote_Click);
            // 
            // btnRsi
            // 
            this.btnRsi.Location = new System.Drawing.Point(694, 10);
            this.btnRsi.Name = "btnRsi";
            this.btnRsi.Size = new System.Drawing.Size(80, 25);
            this.btnRsi.Text = "RSI signal";
            this.btnRsi.Click += new System.EventHandler(this.btnRsi_Click);
            // 
            // btnBuy
            // 
            this.btnBuy.Location = new System.Drawing.Point(12, 40);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size(70, 25);
            this.btnBuy.Text = "BUY";
            this.btnBuy.Click += new System.EventHandler(this.Trade_Click);
            // 
            // btnSell
            // 
            this.btnSell.Location = new System.Drawing.Point(88, 40);
            this.btnSell.Name = "btnSell";
            this.btnSell.Size = new System.Drawing.Size(70, 25);
            this.btnSell.Text = "SELL";
            this.btnSell.Click += new System.EventHandler(this.Trade_Click);
            // 
            // btnShort
            // 
            this.btnShort.Location = new System.Drawing.Point(164, 40);
            this.btnShort.Name = "btnShort";
            this.btnShort.Size = new System.Drawing.Size(70, 25);
            this.btnShort.Text = "SHORT";
            this.btnShort.Click += new System.EventHandler(this.Trade_Click);
            // 
            // btnCover
            // 
            this.btnCover.Location = new System.Drawing.Point(240, 40);
            this.btnCover.Name = "btnCover";
            this.btnCover.Size = new System.Drawing.Size(70, 25);
            this.btnCover.Text = "COVER";
            this.btnCover.Click += new System.EventHandler(this.Trade_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(316, 40);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(70, 25);
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(392, 40);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(70, 25);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(468, 40);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(70, 25);
            this.btnLoad.Text = "Load";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnVersion
            // 
            this.btnVersion.Location = new System.Drawing.Point(544, 40);
            this.btnVersion.Name = "btnVersion";
            this.btnVersion.Size = new System.Drawing.Size(100, 25);
            this.btnVersion.Text = "Check version";
            this.btnVersion.Click += new System.EventHandler(this.btnVersion_Click);
            // 
            // btnDonate
            // 
            this.btnDonate.Location = new System.Drawing.Point(650, 40);
            this.btnDonate.Name = "btnDonate";
            this.btnDonate.Size = new System.Drawing.Size(80, 25);
            this.btnDonate.Text = "Donate";
            this.btnDonate.Click += new System.EventHandler(this.btnDonate_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 72);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(380, 15);
            // 
            // lblQuote
            // 
            this.lblQuote.Location = new System.Drawing.Point(400, 72);
            this.lblQuote.Name = "lblQuote";
            this.lblQuote.Size = new System.Drawing.Size(300, 15);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 92);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(700, 15);
            // 
            // dgvPrices
            // 
            this.dgvPrices.Location = new System.Drawing.Point(12, 115);
            this.dgvPrices.Name = "dgvPrices";
            this.dgvPrices.Size = new System.Drawing.Size(520, 430);
            this.dgvPrices.AllowUserToAddRows = false;
            // 
            // dgvTrades
            // 
            this.dgvTrades.Location = new System.Drawing.Point(540, 115);
            this.dgvTrades.Name = "dgvTrades";
            this.dgvTrades.Size = new System.Drawing.Size(430, 430);
            this.dgvTrades.AllowUserToAddRows = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 557);
            this.Controls.Add(this.dgvTrades);
            this.Controls.Add(this.dgvPrices);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblQuote);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnDonate);
            this.Controls.Add(this.btnVersion);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnCover);
            this.Controls.Add(this.btnShort);
            this.Controls.Add(this.btnSell);
            this.Controls.Add(this.btnBuy);
            this.Controls.Add(this.btnRsi);
            this.Controls.Add(this.btnQuote);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.txtSymbol);
            this.Controls.Add(this.btnNewRound);
            this.Controls.Add(this.cboList);
            this.Name = "MainForm";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrades)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cboList;
        private System.Windows.Forms.Button btnNewRound;
        private System.Windows.Forms.TextBox txtSymbol;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnQuote;
        private System.Windows.Forms.Button btnRsi;
        private System.Windows.Forms.Button btnBuy;
        private System.Windows.Forms.Button btnSell;
        private System.Windows.Forms.Button btnShort;
        private System.Windows.Forms.Button btnCover;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnVersion;
        private System.Windows.Forms.Button btnDonate;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblQuote;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.DataGridView dgvPrices;
        private System.Windows.Forms.DataGridView dgvTrades;
    }
}

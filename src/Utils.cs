/*
 * Static helpers for a WinForms app: reading web pages through a WebBrowser control to get a
 * title, test for text, pull a bracketed value or check the build date, plus version and
 * build-date strings, random dates, control offsets, and DataTable import and export through file
 * dialogs. Each web helper navigates and then pumps the message loop with Application.DoEvents
 * until the page reports Complete, so it blocks its caller while still letting other UI events
 * run. The file helpers open their dialogs in a folder under the user's Documents from
 * GetDefaultDocumentPath, and WriteFile passes CSV output to OnExportDataTableToCSV.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;

public class Utils
{
    /// <summary>
    /// Returns the loaded page's DocumentTitle, or null if navigation throws.
    /// </summary>
    public static string GetWebPageTitle(string url)
    {
        WebBrowser wb = new WebBrowser();
        try
        {
            wb.Navigate(url);
            // Polls until the control reports Complete; DoEvents processes pending window messages
            // so the page can finish loading on this thread.
            while (wb.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }
        catch
        { return null; }
        int i = wb.DocumentText.IndexOf(BelbeVo.Constants.sWebSubString);
        i++;
        return wb.DocumentTitle;
    }

    /// <summary>
    /// Returns false when navigation throws.
    /// </summary>
    public static bool IsStringOnWebPage(string url, string findString)
    {
        WebBrowser wb = new WebBrowser();
        try
        {
            wb.Navigate(url);
            while (wb.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }
        catch
        { return false; }
        int i = wb.DocumentText.IndexOf(findString);
        if (i >= 0)
            return true;
        return false;
    }

    /// <summary>
    /// Finds the first occurrence of sTag followed by '[' and returns the text up to the next ']'.
    /// Returns "" when navigation throws, the tag is absent, or the text exceeds 255 characters.
    /// For example, with sTag "ver" and a page containing "ver[1.2.3]", the start moves past the 4
    /// characters of "ver[", and the length is 5, giving "1.2.3".
    /// </summary>
    public static string StringFromWebPage(string url, string sTag)
    {
        WebBrowser wb = new WebBrowser();
        string s = "";
        sTag = sTag + '[';
        try
        {
            wb.Navigate(url);
            while (wb.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }
        catch
        { return s; }
        int iBegin = wb.DocumentText.IndexOf(sTag);
        if (iBegin < 0)
            return s;
        int i = 0;
        int iLength = 0;

        // Scans from the tag's start for ']'. If none is found, i ends at the text length, so the
        // rest of the page is taken when it is 255 characters or fewer.
        for (i = iBegin; i < wb.DocumentText.Length; i++)
        {
            if (wb.DocumentText[i] == ']')
            {
                break;
            }
        }

        iBegin = sTag.Length + iBegin;
        iLength = i - iBegin;

        if (iLength < 0)
            return s;
        if (iLength > 255)
            return s;

        s = wb.DocumentText.Substring(iBegin, iLength);
        return s;
    }

    /// <summary>
    /// Formats the four-part assembly version, such as major.minor.build.revision.
    /// </summary>
    public static string VersionCompiled()
    {
        Version v = Assembly.GetExecutingAssembly().GetName().Version;
        return string.Format(@"{0}", v);
    }

    public static string DateCompiled()
    {
        Version v = Assembly.GetExecutingAssembly().GetName().Version;
        // Treats Build as days and Revision as two-second units after the base date. For example,
        // Build 10 and Revision 900 add 10 days and 1800 seconds (30 minutes).
        DateTime dt = (new DateTime(2000, 1, 1)).AddDays(v.Build).AddSeconds(v.Revision * 2);
        // The invariant culture keeps '/' as the separator, so the string can be matched against
        // page text by VersionUptoDate.
        return string.Format(System.Globalization.CultureInfo.InvariantCulture, @"{0:MM/dd/yyyy}", dt);
    }
    public static string VersionDateCompiled()
    {
        return string.Format(@"V:{0}  {1:MM/dd/yyyy}", VersionCompiled(), DateCompiled());
    }

    /// <summary>
    /// Reports up to date when the page text contains this build's DateCompiled string, and also
    /// when navigation throws.
    /// </summary>
    public static bool VersionUptoDate(string url)
    {
        WebBrowser wb = new WebBrowser();
        try
        {
            wb.Navigate(url);
            while (wb.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }
        catch
        { return true; } // internet failure thinks all is up to date
        int i = wb.DocumentText.IndexOf(DateCompiled());
        if (i >= 0)
            return true;
        return false;
    }

    private static Random r = new Random();

    public static DateTime GetRandomDate(DateTime StartDate, DateTime EndDate)
    {
        int iDay;
        TimeSpan ts = EndDate - StartDate;
        // Random.Next excludes its upper bound, so a 10.6-day span rounds to 11 and yields 0 to 10
        // days. Equal dates give 0, and an end before the start makes the bound negative, which
        // Next rejects with an exception.
        iDay = r.Next(0, (int)Math.Round(ts.TotalDays));
        return StartDate.AddDays(iDay);
    }

    // finds the offset of a control to the form
    public static Point GetPositionInForm(Control ctrl)
    {
        Point pt = ctrl.Location;
        Control pCtrl;
        for (pCtrl = ctrl.Parent; !(pCtrl is Form); pCtrl = pCtrl.Parent)
        {
            pt.Offset(pCtrl.Location.X, pCtrl.Location.Y);
        }
        return pt;
    }

    // takes an opened data table and combines with user selected data table
    public static void ReadXml(System.Data.DataTable DataTabeltoLoad)
    {
        OpenFileDialog ofd = new OpenFileDialog();
        String sPath = GetDefaultDocumentPath(false);
        ofd.InitialDirectory = sPath;
        ofd.Filter = "TransactionFile (*.xml)|*.xml";
        if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
        {
            DataTable dt = new DataTable();
            try
            {
                dt.ReadXml(ofd.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            DataTabeltoLoad.Merge(dt);
        }
    }

    public static void WriteToXML(System.Data.DataTable DataTabeltoSave)
    {
        SaveFileDialog sfd = new SaveFileDialog();

        String sPath = GetDefaultDocumentPath(true); // create if missing
        sfd.InitialDirectory = sPath;
        // The default name is a timestamp with the day placed before the month.
        String sFileName = "Account_" + DateTime.Now.ToString("yyyy_dd_MM_HH_mm_ss") + ".xml";
        sfd.FileName = sFileName;
        sfd.Filter = "TransactionFile (*.xml)|*.xml";

        if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
        {
            try
            {
                // Renames the caller's table itself.
                DataTabeltoSave.TableName = "Account";
                // WriteSchema stores column definitions with the data, so ReadXml can rebuild
                // typed columns.
                DataTabeltoSave.WriteXml(sfd.FileName, System.Data.XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }

    public static void WriteFile(System.Data.DataTable DataTabeltoSave)
    {
        SaveFileDialog sfd = new SaveFileDialog();

        String sPath = GetDefaultDocumentPath(true); // create if missing
        sfd.InitialDirectory = sPath;
        String sFileName = "Account_" + DateTime.Now.ToString("yyyy_dd_MM_HH_mm_ss");
        sfd.FileName = sFileName;
        sfd.Filter = "xml (*.xml)|*.xml|csv (*.csv)|*.csv";
        sfd.FilterIndex = 0;
        sfd.RestoreDirectory = true;

        if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
        {
            try
            {
                DataTabeltoSave.TableName = "Account";
                // FilterIndex counts from 1, so 1 is the xml entry; any other choice is written as
                // CSV.
                if (sfd.FilterIndex == 1)
                {
                    DataTabeltoSave.WriteXml(sfd.FileName, System.Data.XmlWriteMode.WriteSchema);
                }
                else
                {
                    OnExportDataTableToCSV(DataTabeltoSave, sfd.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }

    /// <summary>
    /// Returns "" if the Documents path cannot be built or created.
    /// </summary>
    public static string GetDefaultDocumentPath(string AppSubDir, bool CreateIfMissing)
    {
        string sPath;
        try
        {
            sPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sPath = sPath + "\\" + AppSubDir;
            if (CreateIfMissing && !Directory.Exists(sPath))
            {
                Directory.CreateDirectory(sPath);
            }
        }
        catch
        {
            return "";
        }
        return sPath;
    }

    public static string GetDefaultDocumentPath(bool CreateIfMissing)
    {
        // Uses the application's product name as the subfolder, so all file dialogs share one
        // folder.
        return GetDefaultDocumentPath(System.Windows.Forms.Application.ProductName, CreateIfMissing);
    }


    /// <summary>
    /// A value holding a comma, quote or line break is written in quotes, with its quotes doubled.
    /// DBNull is written as an empty field. If writing throws, the writer is never closed.
    /// </summary>
    public static void OnExportDataTableToCSV(DataTable dt, String FileName)
    {
        System.IO.StreamWriter sw = new System.IO.StreamWriter(FileName, false);
        int iColCount = dt.Columns.Count;
        for (int i = 0; i < iColCount; i++)
        {
            // The header row writes each column's ToString without CSV quoting.
            sw.Write(dt.Columns[i]);
            if (i < iColCount - 1)
            {
                sw.Write(",");
            }
        }
        sw.Write(sw.NewLine);
        foreach (DataRow dr in dt.Rows)
        {
            for (int i = 0; i < iColCount; i++)
            {
                if (!Convert.IsDBNull(dr[i]))
                {
                    string s = dr[i].ToString();
                    if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                    {
                        // For example, the value 5" pipe becomes "5"" pipe" when written.
                        s = "\"" + s.Replace("\"", "\"\"") + "\"";
                    }
                    sw.Write(s);
                }
                if (i < iColCount - 1)
                {
                    sw.Write(",");
                }
            }
            sw.Write(sw.NewLine);
        }
        // Close flushes buffered output; rows written before it may not reach the file until it
        // runs.
        sw.Close();
    }


    public static void MakeADonationClicked()
    {
        String url = "";
        String business = "donations@mail.example";
        String item_name = "turtrade";
        String country = "US";
        String currency = "USD";
        // Builds a payment-page query string from the fixed fields above. The values are inserted
        // without URL encoding.
        url += "https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business="
              + business + "&lc=" + country + "&item_name="
              + item_name + "&currency_code=" + currency + "&bn=PP%2dDonationsBF";
        // Process.Start with a URL opens it in the system's default handler, normally the browser.
        System.Diagnostics.Process.Start(url);
    }

}

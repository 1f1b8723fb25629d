/*
 * Declares a chart-update event signature whose argument type carries no data, plus fixed web
 * addresses and the search text that GetWebPageTitle reads.
 */
namespace BelbeVo
{
    public delegate void ChartUpdatedEventHandler(object sender, ChartUpdatedEventArgs e);

    /// <summary>
    /// Carries no data, so handlers learn only that a chart changed and which sender raised it.
    /// </summary>
    public class ChartUpdatedEventArgs : System.EventArgs
    {
    }
}
namespace BelbeVo
{
    static class Constants
    {
        public const string sHomePageURL = "http://www.trading-home.example/";
        public const string sVersionPageURL = "http://appsite.example/one";
        public const string sAppReportingURLone = "http://appsite.example/one";
        public const string sAppReportingURLtwo = "http://appsite.example/two";
        public const string sAppReportingURLthree = "http://appsite.example/three";
        /// <summary>
        /// Search text that Utils.GetWebPageTitle looks for.
        /// </summary>
        public const string sWebSubString = "kogut";
    }
}

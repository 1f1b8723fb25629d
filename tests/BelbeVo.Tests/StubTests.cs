/*
 * Runs the calls that reach the network against a local stub. Each instance starts the stub server
 * script on a free port and points the default web proxy at it, so requests from StockQuotes and
 * Utils are answered by the stub. xUnit builds a new instance for each test and calls Dispose
 * after it, so each test starts and stops its own server.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace BelbeVo.Tests
{
    /// <summary>
    /// The jobs that reach outside the program, through stubs/server.py as the proxy and
    /// stubs/MonoWebKit.cs as the browser engine.
    /// </summary>
    public class StubTests : IDisposable
    {
        private readonly Process server;

        public StubTests()
        {
            // Binding to port 0 lets the system pick an unused port; the listener is then stopped
            // so that the script can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Five levels up from the test output folder reaches the folder that holds stubs.
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/server.py");
            server = Process.Start(new ProcessStartInfo("python3", Path.GetFullPath(script) + " " + port)
                { UseShellExecute = false, RedirectStandardError = true });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
            // Waits up to 100 tries of 100 ms for the server to accept a connection, so the tests
            // do not race its start-up.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            server.Kill();
        }

        [Fact]
        public void HistoricalReturnsTheRowsWithinTheDatesOldestFirst()
        {
            StockQuotes quotes = new StockQuotes();
            DataTable prices = quotes.Historical("ACME", new DateTime(2014, 1, 6), new DateTime(2014, 1, 9));
            // Both end dates are included here, unlike in CopyDataTable, and the rows come oldest
            // first.
            Assert.Equal(4, prices.Rows.Count);
            Assert.Equal("2014-01-06", prices.Rows[0]["Date"]);
            Assert.Equal("2014-01-09", prices.Rows[3]["Date"]);
            Assert.Equal("24.83", prices.Rows[3]["Close"]);
            // An unknown symbol gives a table with no columns.
            Assert.Empty(quotes.Historical("NOSUCH", null, null).Columns);
        }

        [Fact]
        public void CurrentReturnsTheLatestClose()
        {
            StockQuotes quotes = new StockQuotes();
            Assert.Equal(23.61, quotes.Current("ACME"));
            Assert.Equal(0, quotes.Current("NOSUCH"));
            // The service writes a dot, also where the machine's culture writes a comma.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(23.61, quotes.Current("ACME"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void StringFromWebPageReadsTheTaggedText()
        {
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            // Reads the text that the stub page marks with the tag "version".
            Assert.Equal("1.0", Utils.StringFromWebPage(Constants.sAppReportingURLtwo, "version"));
            Assert.True(Utils.IsStringOnWebPage(Constants.sVersionPageURL, Constants.sWebSubString));
        }
    }
}

/*
 * Checks Utils and RandSymbol against local files and the running assembly. It covers symbol lists
 * written to a fresh temp directory, random dates drawn within a range, and the build date derived
 * from the assembly version.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

namespace BelbeVo.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void GetSymbolPicksFromTheChosenListAndFallsBackToRut()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "stocks.txt"), new[] { "ACME", "BOLT" });
            File.WriteAllLines(Path.Combine(dir, "EFTs.txt"), new[] { "IDXF" });
            // User.txt is left empty so that GetSymbol takes its fallback.
            File.WriteAllText(Path.Combine(dir, "User.txt"), "");

            RandSymbol randSymbol = new RandSymbol(dir);
            // The list holds two symbols, so either may come back.
            Assert.Contains(randSymbol.GetSymbol(RandSymbol.FileType.eStocks), new[] { "ACME", "BOLT" });
            Assert.Equal("IDXF", randSymbol.GetSymbol(RandSymbol.FileType.eEfts));
            Assert.Equal("RUT", randSymbol.GetSymbol(RandSymbol.FileType.eUser));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void GetRandomDateStaysFromStartToBeforeEnd()
        {
            DateTime start = new DateTime(2014, 1, 2);
            for (int i = 0; i < 50; i++)
            {
                DateTime date = Utils.GetRandomDate(start, start.AddDays(3));
                // With end three days after start, all 50 draws land no later than two days after
                // start, so the end day itself is never drawn.
                Assert.InRange(date, start, start.AddDays(2));
            }
        }

        [Fact]
        public void DateCompiledReadsTheBuildAndRevision()
        {
            Assembly program = typeof(Utils).Assembly;
            Version v = program.GetName().Version;
            // Under a 1.0.* version, Build counts days from the base date and Revision counts
            // two-second steps since midnight; the expected date is rebuilt the same way.
            DateTime built = new DateTime(2000, 1, 1).AddDays(v.Build).AddSeconds(v.Revision * 2);
            Assert.Equal(built.ToString("MM/dd/yyyy"), Utils.DateCompiled());
            // The version page writes the date with slashes, whatever the machine's culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(built.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), Utils.DateCompiled());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // 1.0.* stamps the local build time, so it lies near the time the program was written.
            Assert.InRange(File.GetLastWriteTime(program.Location) - built, TimeSpan.FromDays(-1), TimeSpan.FromDays(1));
        }
    }
}

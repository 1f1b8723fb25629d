/*
 * Picks a random ticker symbol from one of three text files, one symbol per line, kept in the
 * folder given to the constructor. GetSymbol maps the requested FileType to a file name and calls
 * ReadSymbols. ReadSymbols loads that file into Symbols and keeps it cached until a different file
 * is asked for. Before each load, ReadNumberOfSymbols counts the lines to size the array. When a
 * read fails or the file is empty, "RUT" is returned instead, and any read error is shown in a
 * message box.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace BelbeVo
{
    public class RandSymbol
    {
        private static string StocksFile = "stocks.txt";
        private static string EFTFile = "EFTs.txt";
        private static string UserFile = "User.txt";

        public enum FileType
        {
            eStocks,
            eEfts,
            eUser
        }

        /// <summary>
        /// Lines of the file named by SymbolFileName; NumberOfSymbols is the count of those lines.
        /// </summary>
        public string[] Symbols;
        public int NumberOfSymbols;
        private string FilePath;
        private string SymbolFileName;

        /// <summary>
        /// Set only once a file has been read to its end; together with SymbolFileName it decides
        /// whether ReadSymbols must read the file again.
        /// </summary>
        private bool HasSymbols;

        /// <summary>
        /// Only counts the lines of the stocks file without loading them; if the file can't be
        /// opened the error is shown and the count stays 0.
        /// </summary>
        public RandSymbol(string Path)
        {
            FilePath = Path;

            this.HasSymbols = false;

            string file = Path +"\\"+ StocksFile;
            try
            {
                using (StreamReader sr = new StreamReader(file))
                {
                    string line;
                    // Count the lines until the end of the file is reached.
                    while ((line = sr.ReadLine()) != null)
                    {
                        NumberOfSymbols++;
                    }
                }
            }
            catch (Exception e)
            {
                // Let the user know what went wrong.  
                MessageBox.Show(e.Message);
            }
        }

        public string GetSymbol(FileType RequestedStockType)
        {
            string FileName;
            // A new Random is made on each call.
            Random rnd = new Random();

            switch (RequestedStockType)
            {
                case FileType.eStocks:
                    {
                        FileName = StocksFile;
                        break;
                    }
                case FileType.eEfts:
                    {
                        FileName = EFTFile;
                        break;
                    }

                case FileType.eUser:
                    {
                        FileName = UserFile;
                        break;
                    }
                default:
                    {
                        FileName = StocksFile;
                        break;
                    }
            }

            int result = ReadSymbols(FileName);

            // A failed read returns 1 and an empty file leaves the count at 0; either way the
            // fixed symbol is returned.
            if (result == 0 && NumberOfSymbols > 0)
            {
                // The upper bound of Next is exclusive, so the index runs from 0 to
                // NumberOfSymbols-1.
                return Symbols[rnd.Next(0, NumberOfSymbols)];
            }
            else
            {
                return "RUT";
            }
        }

        /// <summary>
        /// Returns 0 when the file is already cached or has just been loaded, and 1 when loading
        /// failed.
        /// </summary>
        private int ReadSymbols(string FileName)
        {
            int i = 0;

            if (this.SymbolFileName != FileName)
            {
                this.HasSymbols = false;
                this.SymbolFileName = FileName;
            }

            if (this.HasSymbols == false)
            {
                // Each load reads the file twice, first to count its lines and size the array,
                // then to fill it.
                ReadNumberOfSymbols(FileName);
                Symbols = new string[NumberOfSymbols];

                try
                {
                    string line;
                    string file = FilePath + "\\" + FileName;
                    // Read the file line by line.
                    using (System.IO.StreamReader fileReader = new System.IO.StreamReader(file))
                    {
                        // Read the lines until the end of the file is reached.
                        while ((line = fileReader.ReadLine()) != null)
                        {
                            Symbols[i] = line;
                            i++;
                        }
                        this.HasSymbols = true;
                    }
                }
                catch (Exception e)
                {
                    // Let the user know what went wrong.  
                    MessageBox.Show(e.Message);
                    // HasSymbols stays false, so the next call tries the file again.
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// The count is reset first, so a file that can't be opened leaves it at 0.
        /// </summary>
        private void ReadNumberOfSymbols(string FileName)
        {
            string file = FilePath + "\\" + FileName;

            NumberOfSymbols = 0;

            try
            {
                using (StreamReader sr = new StreamReader(file))
                {
                    string line;
                    // Count the lines until the end of the file is reached.
                    while ((line = sr.ReadLine()) != null)
                    {
                        NumberOfSymbols++;
                    }
                }
            }
            catch (Exception e)
            {
                // Let the user know what went wrong.  
                MessageBox.Show(e.Message);
            }
        }
    }
}

using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;

namespace GSconsole
{
    /// <summary>
    /// GSconsole.exe -v | -l | "profile.xml" [test]
    /// </summary>
    class Program
    {
        // no licence mechanism exists: every run is the trial with its limits
        private const bool nolimit = false;

        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("GSconsole.exe -v | -l | \"<profile.xml>\" [test]");
                return 1;
            }
            // Case-sensitive: "-V" is taken as a profile path.
            if (args[0].Equals("-v"))
            {
                Console.Write(Assembly.GetExecutingAssembly().GetName().Version.ToString());
                return 0;
            }
            if (args[0].Equals("-l"))
            {
                Console.Write("Trial Version|Trial Version|Trial Version|ooo-ooooo-ooo");
                return 0;
            }
            // Mono maps no algorithm to the AES-256 XML encryption URI
            CryptoConfig.AddAlgorithm(typeof(RijndaelManaged), EncryptedXml.XmlEncAES256Url);
            // Only the second argument is checked, ignoring case; further arguments are ignored.
            bool test = args.Length > 1 && args[1].Equals("test", StringComparison.OrdinalIgnoreCase);
            // The constructor performs the whole run.
            new DataFileHandler(args[0], nolimit, test);
            // The exit code is 1 if any error entry was logged, even when no file or event log
            // recorded it.
            return Logger.GetErrorCounter() > 0 ? 1 : 0;
        }
    }
}

/*
 * Runs the console program on generated profiles and checks what each transfer and log setting
 * produces. Profile builds an export or import profile around a transport element and an optional
 * log element, and Run executes it and returns the captured output. Tests then inspect that
 * output, the Maildir, FTP and share folders, log files, event log entries, or mail attachments.
 * Export and import tests pair up: the import fetches what the export sent and must yield the same
 * data file. Error cases use a missing share or a bad FTP login, so the logging tests always have
 * an error to record.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace GALsync.Tests
{
    /// <summary>Transfers by mail, FTP and file share, and the file log, event log and report mail, through the
    /// stand-ins that stubs/start starts (SMTP and mailbox Maildir, FTP folder, share folder, directory).</summary>
    public class TransferTests
    {
        private const string Maildir = "/tmp/galsync/Maildir";
        private const string FtpFolder = "/tmp/galsync/ftp";
        private const string ShareFolder = "/server/share";
        /// <summary>
        /// A fresh folder for each test instance keeps data files from different tests apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "galsync-tests", "transfer-" + Guid.NewGuid().ToString("N"));

        public TransferTests()
        {
            Directory.CreateDirectory(dir);
        }

        private static string Protect(string text)
        {
            // Profiles carry passwords in this form: UTF-8 bytes protected with machine scope and
            // no extra entropy, then Base64.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.LocalMachine));
        }

        // an export of OU=Staff (corp) or an import into OU=GALsync (partner); the data file lies in this test's folder
        private string Profile(string name, string direction, string typ, string transfer, string log)
        {
            // An export selects OU=Staff and its cn and displayName properties. An import only
            // names the target OU=GALsync.
            string domain = direction == "export"
                ? "<domain id=\"1\" ldapPath=\"LDAP://DC=corp,DC=example\" username=\"\" password=\"\" selection=\"objects\">" +
                  "<node1 text=\"OU=Staff\" checkstate=\"1\" objectGUID=\"c0000000-0000-4000-8000-000000000010\"/>" +
                  "<properties1><prop1 name=\"cn\"/><prop1 name=\"displayName\"/></properties1></domain>"
                : "<domain id=\"1\" ldapPath=\"LDAP://DC=partner,DC=example\" username=\"\" password=\"\">" +
                  "<node1 text=\"OU=GALsync\" checkstate=\"1\" objectGUID=\"d0000000-0000-4000-8000-000000000010\"/></domain>";
            // The transfer element holds the data-file path plus the transport element, and the
            // log element follows it. An empty string leaves logging at the profile's defaults.
            return GSconsoleRunner.WriteProfile(name, "<xmlconfig profil=\"" + name + "\" direction=\"" + direction + "\" version=\"1.00080520\">" +
                "<domains>" + domain + "</domains><transfer typ=\"" + typ + "\"><datafile name=\"" + DataFile(name) + "\"/>" + transfer +
                "</transfer>" + log + "</xmlconfig>");
        }

        private string DataFile(string name)
        {
            // For example, transfer-ftp-export gives <dir>/transfer-ftp-exportData.xml.
            return Path.Combine(dir, name + "Data.xml");
        }

        private static string Run(string profile)
        {
            string output;
            // Only the captured output is kept; anything Run returns is discarded.
            GSconsoleRunner.Run(out output, profile);
            return output;
        }

        /// <summary>
        /// Accepts adding or editing the contact, with or without CN=, so the check holds whether
        /// or not Jane Doe already exists in the target.
        /// </summary>
        private const string Contact = "(Add|Edit) contact (CN=)?Jane Doe";

        private static void AssertImported(string output)
        {
            Assert.Contains("Import contacts successful.", output);
            Assert.Matches(Contact, output);
        }

        // the message files of a Maildir folder ("" = Inbox) whose text contains the marker
        private static string[] Mails(string folder, string marker)
        {
            // Searches both new and cur under Maildir/<folder>; folder "" is the Inbox itself.
            // Missing folders are skipped, so an archive that was never created yields an empty
            // array.
            return new[] { "new", "cur" }.Select(d => Path.Combine(Maildir, folder, d)).Where(Directory.Exists)
                .SelectMany(Directory.GetFiles).Where(f => File.ReadAllText(f).Contains(marker)).ToArray();
        }

        // the decoded attachment of a mail
        private static string Attachment(string mail, string fileName)
        {
            // Captures the Base64 block after the blank line that follows the attachment's
            // filename header. FromBase64String tolerates the embedded line breaks.
            Match m = Regex.Match(File.ReadAllText(mail), "filename=" + Regex.Escape(fileName) + @"\s*\n\s*\n([A-Za-z0-9+/=\s]+)");
            return Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value));
        }

        [Fact]
        public void MailExportSendsTheDataFileAndImportTakesItFromTheMailboxIntoTheArchive()
        {
            // a damaged archive in the newest mail: nothing is imported, the mail stays in the Inbox
            string damaged = "transfer-mail-damaged " + Guid.NewGuid();
            // The file has a .gzip name but holds plain text.
            File.WriteAllText(Path.Combine(dir, "damagedData.gzip"), "not gzip");
            // The GUID in the subject lets Mails find exactly this message among others in the
            // mailbox.
            using (var mail = new System.Net.Mail.MailMessage("galsync@corp.example", "galsync@partner.example", damaged, "Datafile"))
            using (var smtp = new System.Net.Mail.SmtpClient("127.0.0.1"))
            {
                mail.Attachments.Add(new System.Net.Mail.Attachment(Path.Combine(dir, "damagedData.gzip")));
                smtp.Send(mail);
            }
            string mailbox = "<mailbox exchangeserver=\"http://127.0.0.1/exchange\" logonname=\"galsync\" domain=\"PARTNER\" username=\"svc\" password=\"" +
                Protect("any") + "\"/>";
            string output = Run(Profile("transfer-maildamaged-import", "import", "email", mailbox, ""));
            Assert.Contains("Finished to download the attachment: damagedData.gzip", output);
            Assert.DoesNotContain("Load data file", output);
            Assert.Empty(Mails(".GALsyncArchiv", damaged));
            // Single also asserts the mail is still in the Inbox exactly once. Deleting it keeps
            // the damaged mail from being the newest when the real import runs below.
            File.Delete(Mails("", damaged).Single());

            string subject = "transfer-mail " + Guid.NewGuid();
            Run(Profile("transfer-mail-export", "export", "email", "<smtp smtphost=\"127.0.0.1\" from=\"galsync@corp.example\" " +
                "to=\"galsync@partner.example\" cc=\"\" bc=\"\" subject=\"" + subject + "\"/>", ""));
            string[] sent = Mails("", subject);
            Assert.Single(sent);
            // The attachment is named after the export profile plus Data.gzip.
            Assert.Contains("filename=transfer-mail-exportData.gzip", File.ReadAllText(sent[0]));

            output = Run(Profile("transfer-mail-import", "import", "email", mailbox, ""));
            Assert.Contains("Finished to download the attachment: transfer-mail-exportData.gzip", output);
            AssertImported(output);
            // The import's data file must match the export's byte for byte after the mail round
            // trip.
            Assert.Equal(File.ReadAllText(DataFile("transfer-mail-export")), File.ReadAllText(DataFile("transfer-mail-import")));
            Assert.Empty(Mails("", subject));
            // After a good import the mail leaves the Inbox and is kept in .GALsyncArchiv.
            Assert.Single(Mails(".GALsyncArchiv", subject));
        }

        /// <summary>
        /// The remote file name is fixed, so the export and import profiles below share one file on
        /// the server.
        /// </summary>
        private const string Ftp = "<ftp ftphost=\"ftp://127.0.0.1/transfer-ftpData.xml\" ftpuser=\"galsync\" ftppassword=\"{0}\"/>";

        [Fact]
        public void FtpExportUploadsAndImportDownloadsTheDataFile()
        {
            Run(Profile("transfer-ftp-export", "export", "ftp", string.Format(Ftp, Protect("galsync")), ""));
            Assert.Equal(File.ReadAllText(DataFile("transfer-ftp-export")), File.ReadAllText(Path.Combine(FtpFolder, "transfer-ftpData.xml")));

            string output = Run(Profile("transfer-ftp-import", "import", "ftp", string.Format(Ftp, Protect("galsync")), ""));
            Assert.Contains("Download file successfull", output);
            AssertImported(output);
        }

        [Fact]
        public void FtpImportWithAWrongPasswordLogsTheFtpErrorAndImportsNothing()
        {
            string output = Run(Profile("transfer-ftpwrong-import", "import", "ftp", string.Format(Ftp, Protect("wrong")), ""));
            Assert.Contains("Error 627", output);
            // 530 is the FTP reply for a login that failed.
            Assert.Contains("530", output);
            Assert.DoesNotContain("Import contacts successful.", output);
            Assert.DoesNotMatch(Contact, output);

            // a host without ftp://: the data file of an earlier transfer is not imported again
            File.Copy(Path.Combine(GSconsoleRunner.Data, "importData.xml"), DataFile("transfer-ftphost-import"));
            output = Run(Profile("transfer-ftphost-import", "import", "ftp", string.Format(Ftp.Replace("ftp://", ""), Protect("galsync")), ""));
            Assert.Contains(" Error 628 ", output);
            Assert.DoesNotContain("Import contacts successful.", output);
        }

        private const string Share = "<share sharefolder=\"{0}\" sharedomain=\"PARTNER\" shareuser=\"svc\" sharepassword=\"{1}\"/>";
        /// <summary>
        /// The export's copy is expected under ShareFolder, /server/share.
        /// </summary>
        private const string SharePath = @"\\server\share\transfer-shareData.xml";
        private const string NoSharePath = @"\\server\nosuchshare\transfer-data.xml";

        [Fact]
        public void FileShareExportCopiesTheDataFileToTheShareAndImportCopiesItBack()
        {
            Run(Profile("transfer-share-export", "export", "fileshare", string.Format(Share, SharePath, Protect("any")), ""));
            Assert.Equal(File.ReadAllText(DataFile("transfer-share-export")), File.ReadAllText(Path.Combine(ShareFolder, "transfer-shareData.xml")));

            string output = Run(Profile("transfer-share-import", "import", "fileshare", string.Format(Share, SharePath, Protect("any")), ""));
            Assert.Contains("Transfer file successfull.", output);
            AssertImported(output);

            // a share that cannot be read: the data file of the earlier transfer is not imported again
            File.Copy(DataFile("transfer-share-import"), DataFile("transfer-noshare-import"));
            output = Run(Profile("transfer-noshare-import", "import", "fileshare", string.Format(Share, NoSharePath, Protect("any")), ""));
            Assert.Contains(" Error 724 ", output);
            Assert.DoesNotContain("Import contacts successful.", output);
        }

        [Fact]
        public void FileLogWritesEachLevelAndDeletesFilesOlderThanItsDays()
        {
            // the share does not exist: each level has an error to write
            string[] levels = { "basic", "advanced", "expert", "support" };
            string[] typs = { " Information ", " DirectoryData ", " ProcessData " };
            Directory.CreateDirectory(GSconsoleRunner.LogFolder);
            for (int level = 0; level < levels.Length; level++)
            {
                string name = "transfer-filelog-" + levels[level];
                string profile = Profile(name, "export", "fileshare", string.Format(Share, NoSharePath, Protect("any")), "<log logevent=\"False\" logfile=\"True\" logfiledetails=\"" +
                    levels[level] + "\" logfiledays=\"7\" logreports=\"False\"/>");
                // With logfiledays 7, a log dated nine days back must be deleted and one dated
                // three days back kept.
                string old = Path.Combine(GSconsoleRunner.LogFolder, name + DateTime.Now.AddDays(-9).ToString("yyyyMMdd") + ".log");
                string recent = Path.Combine(GSconsoleRunner.LogFolder, name + DateTime.Now.AddDays(-3).ToString("yyyyMMdd") + ".log");
                File.WriteAllText(old, "");
                File.WriteAllText(recent, "");
                Run(profile);
                Assert.False(File.Exists(old));
                Assert.True(File.Exists(recent));
                string log = File.ReadAllText(GSconsoleRunner.LogFile(name));
                Assert.Contains(" Error ", log);
                for (int t = 0; t < typs.Length; t++)
                {
                    // Each level adds one entry type: basic has none of the three, advanced has
                    // Information, expert adds DirectoryData, and support adds ProcessData.
                    Assert.Equal(t < level, log.Contains(typs[t]));
                }
            }
        }

        [Fact]
        public void EventLogGetsTheEntriesOfItsLevel()
        {
            // the share does not exist: the export logs an error besides its information
            string[] levels = { "low", "medium", "high", "ultimate" };
            int[] counts = new int[levels.Length];
            // Kept so the variable can be reset after the loop.
            string before = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");
            for (int level = 0; level < levels.Length; level++)
            {
                string eventlog = Path.Combine(dir, "eventlog-" + levels[level]);
                // The local: prefix makes Mono keep event entries as files under this folder, one
                // folder per log, such as Application.
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + eventlog);
                Run(Profile("transfer-eventlog-" + levels[level], "export", "fileshare", string.Format(Share, NoSharePath, Protect("any")), "<log logevent=\"True\" logeventdetails=\"" + levels[level] +
                    "\" logfile=\"False\" logreports=\"False\"/>"));
                string[] entries = Directory.GetFiles(Path.Combine(eventlog, "Application"), "*.log").Select(File.ReadAllText)
                    .Where(e => e.Contains("Source: GALsync")).ToArray();
                counts[level] = entries.Length;
                // EntryType 1 is Error, and it appears at every level.
                Assert.Contains(entries, e => e.Contains("EntryType: 1") && e.Contains("Error to transfer file."));
                // EntryType 4 is Information, which appears only at high and ultimate (index 2 and
                // above).
                Assert.Equal(level >= 2, entries.Any(e => e.Contains("EntryType: 4")));
                // directory data (527 "Add text attribute. <name>") at ultimate only, its process data twin (528) never
                Assert.Equal(level == 3, entries.Any(e => e.StartsWith("InstanceID: 527")));
                Assert.DoesNotContain(entries, e => e.StartsWith("InstanceID: 528"));
            }
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", before);
            // Low and medium may log the same number of entries, but each level above medium must
            // log strictly more than the one before.
            Assert.True(counts[0] <= counts[1] && counts[1] < counts[2] && counts[2] < counts[3]);
        }

        [Fact]
        public void ReportMailArrivesWithTheLogAttached()
        {
            foreach (string details in new[] { "error", "summery" })
            {
                string subject = "transfer-report-" + details + " " + Guid.NewGuid();
                Run(Profile("transfer-report-" + details, "export", "fileshare", string.Format(Share, NoSharePath, Protect("any")), "<log logevent=\"False\" logfile=\"False\" logreports=\"True\" logreportsdetails=\"" +
                    details + "\"><smtp smtphost=\"127.0.0.1\" from=\"galsync@partner.example\" to=\"admin@partner.example\" cc=\"\" bc=\"\" subject=\"" +
                    subject + "\"/></log>"));
                // Exactly one report mail must carry the subject; its LogReport.txt is decoded.
                string report = Attachment(Mails("", subject).Single(), "LogReport.txt");
                Assert.Contains(" Error 724 ", report);
                // Only the summery detail adds the 716 summary line; both settings include the 724
                // error.
                Assert.Equal(details == "summery", report.Contains(" Summery 716 "));
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

namespace GALsync.Tests
{
    /// <summary>The export and import jobs against the directory stand-in (slapd, started by stubs/start), on the
    /// profiles and data under tests/data; their data files lie in bin/Export and bin/Import.</summary>
    public class DirectoryTests
    {
        /// <summary>
        /// Full DN of the default global address list in the partner directory, which imported
        /// contacts must name in showInAddressBook.
        /// </summary>
        private const string Gal = "CN=Default Global Address List,CN=All Global Address Lists,CN=Address Lists Container," +
            "CN=Partner,CN=Microsoft Exchange,CN=Services,CN=Configuration,DC=partner,DC=example";

        /// <summary>
        /// xUnit builds a new instance for each test, so both output folders exist before every
        /// run; CreateDirectory does nothing when they already exist.
        /// </summary>
        public DirectoryTests()
        {
            Directory.CreateDirectory(Path.Combine(GSconsoleRunner.Bin, "Export"));
            Directory.CreateDirectory(Path.Combine(GSconsoleRunner.Bin, "Import"));
        }

        private static string Run(string profile, params string[] more)
        {
            string output;
            // The exit code is ignored here; callers check the output text.
            GSconsoleRunner.Run(out output, new[] { profile }.Concat(more).ToArray());
            return output;
        }

        private static string Shipped(string name)
        {
            return Path.Combine(GSconsoleRunner.Data, name + ".xml");
        }

        private static string DataFile(string folder, string name)
        {
            return Path.Combine(GSconsoleRunner.Bin, folder, name + "Data.xml");
        }

        // an OpenLDAP client run: ldapsearch (one entry per paragraph, unwrapped) or ldapdelete
        private static string Ldap(string tool, params string[] args)
        {
            // -x asks for a simple bind and -H gives the server URI; each argument is wrapped in
            // double quotes, so DNs with spaces and commas stay one argument.
            var psi = new ProcessStartInfo(tool, "-x -H ldap://127.0.0.1:389 " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process p = Process.Start(psi))
            {
                // Standard output is read to the end before WaitForExit, so a large search result
                // cannot fill the pipe and stall the tool.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        private static string Search(string ou, string filter = "(objectClass=contact)")
        {
            // -LLL prints plain LDIF without comments or version line, and ldif-wrap=no keeps each
            // attribute on one line, so Contains and the ^dn: pattern see whole values.
            return Ldap("ldapsearch", "-LLL", "-o", "ldif-wrap=no", "-b", ou + ",DC=partner,DC=example", filter);
        }

        private static string Contact(string ou, string cn)
        {
            return Search(ou, "(cn=" + cn + ")");
        }

        private static void EmptyOu(string ou)
        {
            // Multiline lets ^ and $ match at each line, one dn per entry; all DNs go to one
            // ldapdelete call, skipped for an empty OU because ldapdelete given no DN reads DNs
            // from standard input.
            string[] dns = Regex.Matches(Search(ou), "^dn: (.*)$", RegexOptions.Multiline).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            if (dns.Length > 0)
            {
                Ldap("ldapdelete", dns);
            }
        }

        // a shipped profile with a changed root element, written as a new profile file
        private static string Variant(string name, Action<XmlElement> change)
        {
            var doc = new XmlDocument();
            doc.Load(Shipped(name));
            change(doc.DocumentElement);
            // Only the root's OuterXml is written, so the shipped file's XML declaration is not
            // carried over.
            return GSconsoleRunner.WriteProfile(name + "-variant", doc.DocumentElement.OuterXml);
        }

        private static string Protect(string text)
        {
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.LocalMachine));
        }

        private static string WithSecurity(string name, string crypt, string key)
        {
            return Variant(name, root =>
            {
                XmlElement security = root.OwnerDocument.CreateElement("security");
                security.SetAttribute("crypt", crypt);
                // InnerXml parses the key as markup: an XML key becomes child elements, a Base64
                // string becomes text.
                security.InnerXml = key;
                root.AppendChild(security);
            });
        }

        // export of OU=Groups (the mail-enabled group Sales) with the key, import into OU=Crypto with the partner key
        private static void AssertEncryptedTransfer(string crypt, string exportKey, string importKey)
        {
            EmptyOu("OU=Crypto");
            Run(WithSecurity("export-crypto", crypt, exportKey));
            string data = File.ReadAllText(DataFile("Export", "export-crypto"));
            // The data file holds EncryptedData and not the group's plain address, so the address
            // was written only in encrypted form.
            Assert.Contains("EncryptedData", data);
            Assert.DoesNotContain("sales@corp.example", data);

            Assert.Contains("Import contacts successful.", Run(WithSecurity("import-crypto", crypt, importKey)));
            Assert.Contains("mail: sales@corp.example", Contact("OU=Crypto", "Sales"));
        }

        [Fact]
        public void ExportObjectsWritesTheMailEnabledObjectsOfTheCheckedNodes()
        {
            Run(Shipped("export-objects"));
            string data = File.ReadAllText(DataFile("Export", "export-objects"));
            Assert.Contains("distinguishedName=\"CN=Jane Doe,OU=Staff,DC=corp,DC=example\"", data);
            Assert.Contains("title=\"Sales Manager\"", data);
            Assert.Contains("targetAddress=\"SMTP:john.smith@corp.example\"", data);
            Assert.Contains("mail=\"erika.mustermann@corp.example\"", data);
            Assert.Contains("targetAddress=\"SMTP:alex@vendor.example\"", data);
            // hidden from address lists, marked nogalsync, without mail
            Assert.DoesNotContain("Max Hidden", data);
            Assert.DoesNotContain("Nora Private", data);
            Assert.DoesNotContain("Paul Nomail", data);

            // an apostrophe in the name, the object checked itself and through its OU: written once
            string ldif = Path.Combine(Path.GetTempPath(), "oneil.ldif");
            string dn = "CN=Pat O'Neil,OU=Staff,DC=corp,DC=example";
            File.WriteAllText(ldif, "dn: " + dn + "\nobjectClass: user\ncn: Pat O'Neil\nname: Pat O'Neil\ndistinguishedName: " + dn +
                "\nmail: pat.oneil@corp.example\nobjectGUID:: " + Convert.ToBase64String(new Guid("c0000000-0000-4000-8000-0000000000a1").ToByteArray()) + "\n");
            Ldap("ldapadd", "-f", ldif);
            try
            {
                // InnerXml += appends a node for the entry, by its GUID, to the first domain
                // beside the nodes the shipped profile already checks.
                string output = Run(Variant("export-objects", root => root.SelectSingleNode("domains/domain").InnerXml +=
                    "<node1 text=\"CN=Pat O'Neil\" checkstate=\"1\" objectGUID=\"c0000000-0000-4000-8000-0000000000a1\" />"));
                Assert.DoesNotContain(" Error ", output);
                // Either an escaped or a literal apostrophe is accepted; exactly one match means
                // the object was not written twice.
                Assert.Single(Regex.Matches(File.ReadAllText(DataFile("Export", "export-objects")), "distinguishedName=\"CN=Pat O&apos;Neil|distinguishedName=\"CN=Pat O'Neil"));
            }
            finally
            {
                // finally removes the added entry even when an assert fails, so later tests see
                // the directory without it.
                Ldap("ldapdelete", dn);
            }
        }

        [Fact]
        public void ExportGroupmembershipWritesTheMembersOfTheCheckedGroup()
        {
            Run(Shipped("export-groups"));
            string data = File.ReadAllText(DataFile("Export", "export-groups"));
            // Every text attribute in the data file is collected and sorted, so exactly these
            // three members and no other object may be written.
            Assert.Equal(new[] { "Alex Vendor", "Jane Doe", "John Smith" },
                Regex.Matches(data, "text=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(t => t));
        }

        [Fact]
        public void SymmetricExportIsEncryptedAndImportDecryptsIt()
        {
            // RijndaelManaged creates a random key and IV; both are wrapped in XML and protected,
            // and the same protected string serves export and import.
            using (var aes = new RijndaelManaged())
            {
                string key = Protect("<RijndaelManagedKey format='B64'><Key>" + Convert.ToBase64String(aes.Key) + "</Key><IV>" +
                    Convert.ToBase64String(aes.IV) + "</IV></RijndaelManagedKey>");
                AssertEncryptedTransfer("symmetric", key, key);
            }
        }

        [Fact]
        public void AsymmetricExportIsEncryptedWithThePublicKeyAndImportDecryptsIt()
        {
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                // Export gets only the public key as plain XML; import gets the key pair,
                // ToXmlString(true) including the private parts, protected.
                AssertEncryptedTransfer("asymmetric", rsa.ToXmlString(false), Protect(rsa.ToXmlString(true)));
            }
        }

        [Fact]
        public void ExportWithAKeyThatCannotBeReadWritesNoDataFile()
        {
            foreach (string crypt in new[] { "symmetric", "asymmetric" })
            {
                // The old data file is removed first, so the absence check cannot pass on a file
                // from an earlier run.
                File.Delete(DataFile("Export", "export-crypto"));
                string output = Run(WithSecurity("export-crypto", crypt, "<RSAKeyValue>not a key</RSAKeyValue>"));
                // " Error 50" matches any logged error whose code starts with 50.
                Assert.Contains(" Error 50", output);
                Assert.False(File.Exists(DataFile("Export", "export-crypto")), crypt);
            }
        }

        [Fact]
        public void ImportCreatesContactsAndASecondImportUpdatesAndDeletes()
        {
            EmptyOu("OU=Corp");
            Assert.Contains("Import contacts successful.", Run(Shipped("import")));
            string anna = Contact("OU=Corp", "Anna Berg");
            // Compared ignoring case, so the DN as returned need not match the constant's
            // capitalisation.
            Assert.Contains("showInAddressBook: " + Gal, anna, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("proxyAddresses: SMTP:anna.berg@corp.example", anna);
            Assert.Contains("extensionAttribute9: CN=Anna Berg,OU=Sales,DC=corp,DC=example", anna);
            // the rules of properties1: a suffix for displayName, find and replace in company
            Assert.Contains("displayName: Anna Berg (Corp)", anna);
            Assert.Contains("company: Corp Ltd", anna);
            Assert.Contains("cn: Clara Lind", Contact("OU=Corp", "Clara Lind"));

            // The second profile's data, as the asserts show, changes Ben Kurz, drops Clara Lind
            // and leaves three contacts in the OU.
            Run(Shipped("import-second"));
            string ben = Contact("OU=Corp", "Ben Kurz");
            Assert.Contains("title: Head of Sales", ben);
            Assert.Contains("telephoneNumber: +1 555 0202", ben);
            Assert.Contains("displayName: Ben Kurz (Corp)", ben);
            Assert.Equal("", Contact("OU=Corp", "Clara Lind"));
            Assert.Equal(3, Regex.Matches(Search("OU=Corp"), "^dn: ", RegexOptions.Multiline).Count);
        }

        [Fact]
        public void ImportWhileTheGlobalCatalogDoesNotAnswerCreatesNoDuplicates()
        {
            EmptyOu("OU=Corp");
            Run(Shipped("import"));
            // the global catalog's port in GSconsole's .config pointed at a closed port for one run
            string config = Path.Combine(GSconsoleRunner.Bin, "GSconsole.exe.config");
            string settings = File.ReadAllText(config);
            // The config file is rewritten for one run and restored in finally, so later tests get
            // the original port even when the run throws.
            File.WriteAllText(config, settings.Replace("key=\"GCPort\" value=\"3268\"", "key=\"GCPort\" value=\"1\""));
            string output;
            try
            {
                output = Run(Shipped("import"));
            }
            finally
            {
                File.WriteAllText(config, settings);
            }
            Assert.Contains(" Error 481 ", output);
            // Four entries after the first import are still four after the failed second one, so
            // nothing was added twice.
            Assert.Equal(4, Regex.Matches(Search("OU=Corp"), "^dn: ", RegexOptions.Multiline).Count);
        }

        [Fact]
        public void TestRunReadsAndLogsButChangesNothing()
        {
            EmptyOu("OU=Corp");
            // objectClass=* also returns the OU entry itself, so any change at all shows up in the
            // comparison.
            string before = Search("OU=Corp", "(objectClass=*)");
            string output = Run(Shipped("import"), "test");
            Assert.Contains("Add contact CN=Anna Berg", output);
            Assert.Equal(before, Search("OU=Corp", "(objectClass=*)"));
        }

        [Fact]
        public void TrialExportAndImportStopAtTheLimit()
        {
            Run(Shipped("export-trial"));
            Assert.Equal(75, Regex.Matches(File.ReadAllText(DataFile("Export", "export-trial")), "<object ").Count);

            EmptyOu("OU=Trial");
            // Eighty objects are written straight into bin/Import as trialData.xml, the data file
            // the import-trial run reads.
            File.WriteAllText(DataFile("Import", "trial"), "<xmlobjects>" + string.Concat(Enumerable.Range(1, 80).Select(i => string.Format(
                "<object mail=\"t{0}@trial.example\" targetAddress=\"SMTP:t{0}@trial.example\" text=\"Trial {0}\" cn=\"Trial {0}\" " +
                "distinguishedName=\"CN=Trial {0},OU=Bulk,DC=corp,DC=example\"/>", i))) + "</xmlobjects>");
            Run(Shipped("import-trial"));
            // the import loop counts the objects before its check "counter < limitexport": 74 of the 80 are imported
            Assert.Equal(74, Regex.Matches(Search("OU=Trial"), "^dn: ", RegexOptions.Multiline).Count);
        }

        [Fact]
        public void ImportIntoAnUnknownTargetOuDoesNothing()
        {
            string output = Run(Variant("import", root =>
                root.SelectSingleNode("domains/domain/node1").Attributes["objectGUID"].Value = "d0000000-0000-4000-8000-0000000000ff"));
            Assert.DoesNotContain("Found target directory OU.", output);
            Assert.DoesNotContain("contact", output);
        }

        [Fact]
        public void ImportFromAnUnreachableDomainControllerLogsTheError()
        {
            string output;
            string profile = Variant("import", root =>
                root.SelectSingleNode("domains/domain").Attributes["ldapPath"].Value = "LDAP://127.0.0.1:1/DC=partner,DC=example");
            Assert.Equal(1, GSconsoleRunner.Run(out output, profile));
            Assert.Contains(" Error 026 ", output);
        }
    }
}

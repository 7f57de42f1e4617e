/*
 * Runs one transfer of directory contacts between Active Directory and an XML data file, steered
 * by the XML config file given to the constructor, which sets a file logger and calls loadConfig.
 * Export reads a domain with loadAD, picks objects through searchObjects or
 * searchGroupmemberships, writes them in saveObject, encrypts with encryptData and uploads by ftp,
 * share or mail. Import fetches the file the same ways, decrypts it and lets listObjects create,
 * edit and delete contacts in a target OU. Fields like xmlDoc, xmlNode, xmlDataDoc, rootDataNode,
 * listContacts and limit carry state between steps; stored passwords are base64 DPAPI blobs
 * decrypted at each use.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.Win32;
using System.Xml;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Resources;
using System.Reflection;
using System.DirectoryServices;

using System.IO.Compression;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Runtime.InteropServices;

// ActiveX
using ADODB;
using System.Security.Principal;
using GALSync;

namespace GSconsole
{
    /// <summary>
    /// An instance does its whole job inside its constructor. The limit counter is never reset, so
    /// each run needs a new instance, and the same instance is meant to be used for one direction
    /// only.
    /// </summary>
    class DataFileHandler
    {
        //Configfile nodes
        private const String XmlNodeDirectionAtt = "direction";
        private const String XmlNodeVersionAtt = "version";
        /// <summary>
        /// The same "name" attribute holds the data file path under transfer/datafile and the
        /// attribute name of each property entry read by getPropertiesExport and
        /// getPropertiesImport.
        /// </summary>
        private const String XmlDataFileNameAtt = "name";
        /// <summary>
        /// Attribute of /xmlconfig/security; encryptData and decryptData only act on the values
        /// "asymmetric" and "symmetric", and any other value or a missing attribute leaves the data
        /// file unencrypted.
        /// </summary>
        private const String XmlNodeSecurityCryptAtt = "crypt";
        /// <summary>
        /// Attribute of /xmlconfig/transfer read by getTransferType; it is compared
        /// case-sensitively with the TransferType names, and when it is missing, import treats the
        /// run as manual and export uploads nothing.
        /// </summary>
        private const String XmlNodeTransferTypeAtt = "typ";

        /// <summary>
        /// Holds the display name that saveObject copies from the name column; editContact and
        /// addNewContact read it back for their log lines, and addNewContact needs it to be
        /// present.
        /// </summary>
        private const String XmlNodeTextAtt = "text";
        /// <summary>
        /// Only node{id} entries in the config whose checkstate is exactly "1" are exported or used
        /// as import targets; entries without it are skipped without a log line.
        /// </summary>
        private const String XmlNodeCheckStateAtt = "checkstate";

        // LDAP Domain Configuration
        private const String XmlNodeIdAtt = "id";
        /// <summary>
        /// Attributes of each child of /xmlconfig/domains, copied onto an LdapDomain by allDomains;
        /// the password value is base64 of a DPAPI blob protected for the local machine.
        /// </summary>
        private const String XmlNodeLdapAtt = "ldapPath";
        private const String XmlNodeUserAtt = "username";
        private const String XmlNodePassAtt = "password";
        /// <summary>
        /// A value equal to SelectOption.groupmembership makes exportData save the members of
        /// selected groups instead of the selected objects; any other value uses searchObjects.
        /// </summary>
        private const String XmlNodeSelectionAtt = "selection";

        // Ftp Configuration
        private const String XmlNodeFtpHostAtt = "ftphost";
        /// <summary>
        /// Attributes of /xmlconfig/transfer/ftp read by getFTP; both the FTP password and the
        /// proxy password are base64 DPAPI blobs decrypted just before use.
        /// </summary>
        private const String XmlNodeFtpUserAtt = "ftpuser";
        private const String XmlNodeFtpPasswordAtt = "ftppassword";
        private const String XmlNodeProxyAddressAtt = "proxyaddress";
        /// <summary>
        /// Parsed with Convert.ToInt32 in the FTP methods; a value it rejects keeps the default
        /// port 8080 there.
        /// </summary>
        private const String XmlNodeProxyPortAtt = "proxyport";
        private const String XmlNodeProxyUserAtt = "proxyuser";
        private const String XmlNodeProxyPasswordAtt = "proxypassword";
        private const String XmlNodeProxyDomainAtt = "proxydomain";
        private const string XmlNodeFtpFilenameAtt = "ftpfilename";

        // Share Configuration
        private const String XmlNodeShareFolderAtt = "sharefolder";
        /// <summary>
        /// Attributes of /xmlconfig/transfer/share read by getShare; sharefolder goes to File.Copy
        /// as a complete file path on both upload and download, not as a folder.
        /// </summary>
        private const String XmlNodeShareDomainAtt = "sharedomain";
        private const String XmlNodeShareUserAtt = "shareuser";
        private const String XmlNodeSharePasswordAtt = "sharepassword";

        /// <summary>
        /// Path of the XML config; the constructor turns its file name, minus the last four
        /// characters, into the log prefix.
        /// </summary>
        private string configFile;
        /// <summary>
        /// Data file path from the name attribute of transfer/datafile; export writes it, import
        /// reads it, and the gzip archive for mail transfer is kept next to it under the same name
        /// with a .gzip extension.
        /// </summary>
        private string dataFile;

        //readout error messages from resource
        private ResourceManager rm;

        //AD values
        private List<string[]> listContacts;
        /// <summary>
        /// Distinct source domain suffixes found by extractDomains in the data file being imported.
        /// </summary>
        private List<string> listDomains;

        //XmlDocument values
        private XmlDocument xmlDoc = null;
        /// <summary>
        /// The /xmlconfig root element; loadConfig reads the direction attribute from it.
        /// </summary>
        private XmlNode rootNode;
        /// <summary>
        /// The data document: createXMLData builds it empty on export and listObjects loads it from
        /// disk on import, after which decryptData works on it in place.
        /// </summary>
        private XmlDocument xmlDataDoc = null;
        /// <summary>
        /// The /xmlobjects element; export appends one object element per saved directory object,
        /// and import walks its children.
        /// </summary>
        private XmlNode rootDataNode;

        /// <summary>
        /// Shared scratch node that allDomains, getTransferType, getShare, getFTP, getMailbox,
        /// getSmtpConfiguration, getPropertiesExport, the log detail getters and loadConfig all
        /// overwrite, so no code may rely on its value across a call to any of them.
        /// </summary>
        private XmlNode xmlNode;
        /// <summary>
        /// Scratch attribute reused by saveObject and addAttribute while building object elements.
        /// </summary>
        private XmlAttribute xmlAttribute;

        /// <summary>
        /// Replaced by a fresh WebClient on every FTP download or upload.
        /// </summary>
        private WebClient webClient = null;

        #region import member

        /// <summary>
        /// Counts calls that passed the limit check in saveObject, addNewContact and editContact;
        /// with the limit at 75 and nolimit off, calls 1 to 75 pass and the 76th and later do
        /// nothing.
        /// </summary>
        private int limit = 0;
        /// <summary>
        /// Set by the constructor; when true every limit check passes.
        /// </summary>
        private bool nolimit = false;

        //limits
        private int limitexport = 75;
        /// <summary>
        /// limitexport caps saveObject and the per-child counter in listObjects; limitimport caps
        /// addNewContact, editContact and the address matches counted in deleteContacts.
        /// </summary>
        private int limitimport = 75;

        //file handling
        private int soWrite = 0;
        /// <summary>
        /// saveObject raises soWrite on every call and saves the partial data file once soWrite
        /// passes soLimit, then sets it back to zero; with 250 the first save comes on the 251st
        /// call, or on the first written object after it.
        /// </summary>
        private int soLimit = 250;

        //log name
        private string prefixlog = "";
        private int cputime = 20;
        private int threadsleep = 0;

        //test
        private bool test = false;
        //encoding
        private Encoding encoding = System.Text.Encoding.Unicode;
        #endregion import member


        #region editDataHandler constructor
        /// <summary>
        /// Runs the whole transfer at once with the limits on and test mode off.
        /// </summary>
        public DataFileHandler(String configFile)
            : this(configFile, false, false)
        {
        }

        /// <summary>
        /// Runs the whole transfer at once; nolimit true lifts the per-run limits on export, import
        /// and deletion matching.
        /// </summary>
        public DataFileHandler(String configFile, bool nolimit)
            : this(configFile, nolimit, false)
        {
        }

        /// <summary>
        /// Sets the log prefix and a basic FileLogger before loadConfig, so messages about reading
        /// the config already reach a log file; loadConfig later swaps in a logger with the
        /// configured levels.
        /// </summary>
        public DataFileHandler(String configFile, bool nolimit, bool test)
        {
            this.test = test;
            this.nolimit = nolimit;

            // A null or empty path gives an empty prefix; loadConfig then fails to load it and
            // only logs noconfigfile.
            if (!String.IsNullOrEmpty(configFile))
            {
                // Takes the text after the last slash or backslash and drops its last four
                // characters, so C:\cfg\site.xml gives site; a file name shorter than four
                // characters makes Substring throw out of the constructor.
                prefixlog = configFile.Replace("\\", "/").Split('/')[(configFile.Replace("\\", "/").Split('/').Length) - 1].Substring(0, (configFile.Replace("\\", "/").Split('/')[(configFile.Replace("\\", "/").Split('/').Length) - 1].Length) - 4);
            }
            else
            {
                prefixlog = "";
            }
            // Message texts come from the GSconsole.Language resources of this assembly; GetString
            // returns null for an unknown key, which string concatenation prints as nothing.
            rm = new ResourceManager("GSconsole.Language", Assembly.GetExecutingAssembly());
            Logger.SetLogger(new FileLogger(prefixlog));

            this.configFile = configFile;

            // Transfer, log pruning and report mail all happen inside this call.
            loadConfig();
        }
        #endregion editDataHandler constructor

        public void getCPUTime()
        {
        }

        #region read config
        /// <summary>
        /// Reads the config, configures logging, runs the export or import chosen by the direction
        /// attribute and finally mails the report. Each stage logs its own errors and the next
        /// stage still runs; only an unreadable config or a missing xmlconfig root ends the call
        /// early, and then no report mail is sent.
        /// </summary>
        public void loadConfig()
        {
            string sXPathQuery = "";
            try
            {
                // create xmlDoc with config file
                xmlDoc = new XmlDocument();
                // A null configFile throws here on ToString, and the catch below reports that like
                // a missing file.
                Logger.Log(LogEintragTyp.Information, 1, rm.GetString("load") + " " + configFile.ToString());
                xmlDoc.Load(configFile);
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 9, rm.GetString("noconfigfile") + " " + ex.Message.ToString());
                // Without a document there is nothing to configure, so even the report mail is
                // skipped.
                return;
            }

            // Load xml file.
            sXPathQuery = "/xmlconfig";
            try
            {
                rootNode = xmlDoc.SelectSingleNode(sXPathQuery);
                // A document whose root is not xmlconfig stops the run here, before logging is
                // configured.
                if (rootNode == null)
                {
                    Logger.Log(LogEintragTyp.Error, 2, rm.GetString("damagedconfigfile"));
                    return;
                }

                #region logging initialisation
                // Load logging configuration.
                try
                {
                    //define logging
                    EventLogTyp eventLogTyp = EventLogTyp.Low;
                    // These defaults stay when a channel is switched on but its details value
                    // matches no case; for example a missing logeventdetails gives an empty string
                    // and leaves Low.
                    FileLogTyp fileLogTyp = FileLogTyp.Basic;
                    ReportLogTyp reportLogTyp = ReportLogTyp.Error;

                    // A channel that is switched off gets its NULL level.
                    if (!getLogEvent())
                    {
                        eventLogTyp = EventLogTyp.NULL;
                    }
                    else
                    {
                        // The details value is lowered first, so "High" and "HIGH" both select
                        // High.
                        switch (getLogEventDetails().ToLower())
                        {
                            case "low":
                                eventLogTyp = EventLogTyp.Low;
                                break;
                            case "medium":
                                eventLogTyp = EventLogTyp.Medium;
                                break;
                            case "high":
                                eventLogTyp = EventLogTyp.High;
                                break;
                            case "ultimate":
                                eventLogTyp = EventLogTyp.Ultimate;
                                break;
                        }
                    }
                    if (!getLogFile())
                    {
                        fileLogTyp = FileLogTyp.NULL;
                    }
                    else
                    {
                        switch (getLogFileDetails().ToLower())
                        {
                            case "basic":
                                fileLogTyp = FileLogTyp.Basic;
                                break;
                            case "advanced":
                                fileLogTyp = FileLogTyp.Advanced;
                                break;
                            case "expert":
                                fileLogTyp = FileLogTyp.Expert;
                                break;
                            case "support":
                                fileLogTyp = FileLogTyp.Support;
                                break;
                        }
                        // Old log files are pruned only when file logging is on, using logfiledays
                        // as the age limit.
                        deleteLogFiles();
                    }
                    if (!getLogReports())
                    {
                        reportLogTyp = ReportLogTyp.NULL;
                    }
                    else
                    {
                        switch (getLogReportsDetails().ToLower())
                        {
                            case "error":
                                reportLogTyp = ReportLogTyp.Error;
                                break;
                            // The config value must be spelled "summery", as matched here, to
                            // select the summary report level.
                            case "summery":
                                reportLogTyp = ReportLogTyp.Summery;
                                break;
                        }
                    }
                    // Test runs use the FileLogger test constructor and ignore the configured
                    // levels.
                    if (test)
                    {
                        Logger.SetLogger(new FileLogger(prefixlog, true));
                    }
                    else
                    {
                        // Replaces the basic logger that the constructor set.
                        Logger.SetLogger(new FileLogger(prefixlog, eventLogTyp, fileLogTyp, reportLogTyp));
                    }
                }
                catch (Exception ex)
                {
                    // If reading the log section throws before SetLogger, the basic constructor
                    // logger stays in place and the run goes on.
                    Logger.Log(LogEintragTyp.Error, 3, rm.GetString("damagedloggingconfiguration") + " " + ex.Message.ToString());
                }
                #endregion logging initialisation


                #region transfer configuration

                // data file
                sXPathQuery = "/xmlconfig/transfer/datafile";
                try
                {
                    xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                    if (xmlNode == null)
                    {
                        // Without a datafile node no transfer runs, but the report mail below is
                        // still sent.
                        Logger.Log(LogEintragTyp.Error, 4, rm.GetString("nodatafilepath"));
                    }

                    // The datafile node needs a name attribute and the root needs a direction
                    // attribute; either one missing throws and is logged by the catch below.
                    // Direction must equal "export" or "import" exactly, and any other value
                    // transfers nothing.
                    if (xmlNode != null)
                    {
                        // read the data file name
                        dataFile = xmlNode.Attributes[XmlDataFileNameAtt].Value.ToString();

                        // export data to file
                        if (rootNode.Attributes[XmlNodeDirectionAtt].Value.ToString().Equals("export"))
                        {
                            Logger.Log(LogEintragTyp.Information, 5, rm.GetString("writetofile") + " " + dataFile);
                            // exportData also encrypts, saves and uploads the file, so nothing
                            // more is needed for export here.
                            exportData();
                        }
                        //import data from file
                        if (rootNode.Attributes[XmlNodeDirectionAtt].Value.ToString().Equals("import"))
                        {
                            // no down and import
                            if (getTransferType().Equals(TransferType.manual.ToString()) ||
                                String.IsNullOrEmpty(getTransferType()))
                            {
                                // read date from filepath here
                                importData();
                            }

                            #region email
                            // download archive from email
                            if (getTransferType().Equals(TransferType.email.ToString()))
                            {
                                try
                                {
                                    // Mail import: find the inbox URL of the configured logon
                                    // name, pull the newest gzip attachment into the data file,
                                    // and import only when loadMailAttachment reports success.
                                    MailboxSettings mailbox = getMailbox();
                                    string postboxUrl = getPostboxURLbySAM(mailbox.LogonName, mailbox.ExchangeServer,
                                        mailbox.Username, mailbox.Password, mailbox.Domain);
                                    if (loadMailAttachment(postboxUrl, mailbox.Username, mailbox.Password, mailbox.Domain,
                                        dataFile))
                                    {
                                        importData();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(LogEintragTyp.Error, 6, rm.GetString("errortodownload") + " " + ex.Message.ToString());
                                }
                            }
                            #endregion email

                            #region ftp
                            // download from ftp
                            if (getTransferType().Equals(TransferType.ftp.ToString()))
                            {
                                try
                                {
                                    // downloadFileFTP rethrows download errors, so a failed
                                    // download skips importData; with no ftp node it only logs,
                                    // and importData then reads whatever file is already at
                                    // dataFile.
                                    downloadFileFTP();
                                    importData();
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(LogEintragTyp.Error, 731, rm.GetString("errortodownload") + " " + ex.Message.ToString());
                                }
                            }
                            #endregion ftp

                            #region share
                            // download from file share
                            if (getTransferType().Equals(TransferType.fileshare.ToString()))
                            {
                                try
                                {
                                    // transferShare rethrows copy errors, which skips importData;
                                    // a refused logon is only logged, so the import then runs on
                                    // the local file already at dataFile.
                                    downloadFileShare();
                                    importData();
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(LogEintragTyp.Error, 661, rm.GetString("errortodownload") + " " + ex.Message.ToString());
                                }
                            }
                            #endregion share
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(LogEintragTyp.Error, 7, rm.GetString("demagedconfigfile") + " " + ex.Message.ToString());
                }
                #endregion transfer configuration


                #region send log as email
                // send report as mail
                try
                {
                    // Runs whatever happened above, so the report also covers failed transfers.
                    if (getLogReports())
                    {
                        sendMailLog();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(LogEintragTyp.Error, 703, rm.GetString("errortosendemail") + " " + ex.Message.ToString());
                }
                #endregion send log as email
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 8, rm.GetString("demagedconfigfile") + " " + ex.Message.ToString());
            }
        }


        #endregion read config


        #region delete old logfiles
        /// <summary>
        /// Deletes files in the GALsync log folder whose names start with this run's prefix and
        /// whose date, taken from the name, lies more than logfiledays days back. Every failure is
        /// logged or swallowed so pruning never stops the run.
        /// </summary>
        private void deleteLogFiles()
        {
            try
            {
                // FolderUtils.GetSystemDirectoryName supplies the base folder, and log files are
                // looked for in LogFiles\GALsync beneath it.
                string pathFolder = FolderUtils.GetSystemDirectoryName()
                                + "\\LogFiles\\GALsync";
                if (Directory.Exists(pathFolder))
                {
                    try
                    {
                        DirectoryInfo di = new DirectoryInfo(pathFolder);
                        FileInfo[] files = di.GetFiles();
                        foreach (FileInfo f in files)
                        {
                            // The match ignores case; with an empty prefix every file in the
                            // folder qualifies.
                            if (f.Name.ToLower().StartsWith(prefixlog.ToLower()))
                            {
                                try
                                {
                                    // The name must end in eight digits for year, month and day
                                    // followed by a four-character extension such as .log: the
                                    // year starts 12 characters from the end, the month 8 from the
                                    // end and the day 6 from the end.
                                    int startpos = f.Name.Length - 12;

                                    // Rebuilt as day.month.year and parsed with the German
                                    // culture, which reads that dotted order; a name not fitting
                                    // the pattern throws and is skipped by the empty catch below.
                                    DateTime fileTime = Convert.ToDateTime(f.Name.Substring(startpos + 6, 2) + "."
                                        + f.Name.Substring(startpos + 4, 2) + "."
                                        + f.Name.Substring(startpos, 4), System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                                    TimeSpan fileAge = DateTime.Now - fileTime;
                                    // An empty or non-numeric logfiledays throws here on every
                                    // file, so nothing is deleted.
                                    int deleteAge = Convert.ToInt32(getLogFileDays());
                                    // Whole days are compared: with logfiledays 7 a file is
                                    // deleted once its age reaches 8 full days since midnight of
                                    // its name date.
                                    if (fileAge.Days > deleteAge)
                                    {
                                        f.Delete();
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                    catch (IOException ex)
                    {
                        Logger.Log(LogEintragTyp.Error, 10, rm.GetString("errortolistallfiles") + " " + ex.Message.ToString());
                    }
                }
                else
                {
                    // A missing folder is logged as an error but does not stop the run.
                    Logger.Log(LogEintragTyp.Error, 11, rm.GetString("directorydoesnotexist") + " " + pathFolder);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 12, rm.GetString("gotexceptionfromdeletelogfiles") + " " + ex.Message.ToString());
            }
        }




        #endregion delete old logfiles


        #region import data
        //Import data directly from directory
        public void importData()
        {
            // For every configured domain, each checked node{id} entry names a target OU by GUID;
            // the OU is looked up below the domain path and listObjects imports the data file into
            // it. A failure for one entry or one domain is logged and the rest still run.
            foreach (LdapDomain domain in allDomains())
            {
                Logger.Log(LogEintragTyp.Information, 13, rm.GetString("domainid") + " " + domain.Id.ToString());
                Logger.Log(LogEintragTyp.Information, 14, rm.GetString("ldappath") + " " + domain.Path);

                try
                {
                    // Config element names carry the domain id, so domain 2 reads its targets from
                    // node2 elements.
                    XmlNodeList nodes = xmlDoc.GetElementsByTagName("node" + domain.Id.ToString());
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        getCPUTime();

                        try
                        {
                            // Entries without checkstate, or with any value other than "1", are
                            // skipped.
                            XmlAttribute attCheckState = nodes[i].Attributes[XmlNodeCheckStateAtt];
                            if (attCheckState != null)
                            {
                                if (attCheckState.Value.ToString().Equals("1"))
                                {
                                    XmlAttribute att = nodes[i].Attributes[ADProperties.XmlNodeGuidAtt];
                                    if (att != null)
                                    {
                                        String objectGuid = att.Value.ToString();
                                        Logger.Log(LogEintragTyp.Information, 18, rm.GetString("searchdirectoryouforimport"));
                                        Logger.Log(LogEintragTyp.ProcessData, 19, rm.GetString("searchouwithobjectguid") + " " + objectGuid);
                                        Logger.Log(LogEintragTyp.DirectoryData, 20, rm.GetString("searchouwithobjectguid") + " " + objectGuid);

                                        // read the target ou
                                        System.DirectoryServices.DirectoryEntry dirRoot = new System.DirectoryServices.DirectoryEntry();
                                        dirRoot.Path = domain.Path;
                                        // Without a username or password the bind keeps the
                                        // default credentials of the process.
                                        if (!String.IsNullOrEmpty(domain.User))
                                        {
                                            dirRoot.Username = domain.User;
                                        }
                                        if (!String.IsNullOrEmpty(domain.Password))
                                        {
                                            // Stored passwords are base64 of a DPAPI blob with
                                            // LocalMachine scope, so they only decrypt on the
                                            // machine that protected them; the plain bytes are
                                            // read as UTF-8.
                                            String password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(domain.Password), null,
                                                DataProtectionScope.LocalMachine));
                                            dirRoot.Password = password;
                                        }
                                        // AD filters match objectGUID as escaped bytes, not as
                                        // GUID text; Guid2OctetString does that conversion.
                                        string ADGuid = Guid2OctetString(objectGuid);
                                        Logger.Log(LogEintragTyp.ProcessData, 21, "objectGUID=" + objectGuid);
                                        Logger.Log(LogEintragTyp.DirectoryData, 22, "objectGUID=" + objectGuid);
                                        DirectorySearcher ds = new DirectorySearcher("objectGUID=" + ADGuid);
                                        ds.SearchRoot = dirRoot;
                                        // A subtree search, so the target OU may lie anywhere
                                        // below the domain path.
                                        ds.SearchScope = SearchScope.Subtree;
                                        try
                                        {
                                            // Each hit is imported as its own target; the using
                                            // block releases the unmanaged search results after
                                            // the loop.
                                            using (SearchResultCollection results = ds.FindAll())
                                            foreach (SearchResult srch in results)
                                            {
                                                Logger.Log(LogEintragTyp.DirectoryData, 23, srch.Properties["distinguishedName"][0].ToString());
                                                DirectoryEntry deNode = srch.GetDirectoryEntry();
                                                Logger.Log(LogEintragTyp.DirectoryData, 24, deNode.Path.ToString());
                                                Logger.Log(LogEintragTyp.Information, 25, rm.GetString("foundtargetdirectoryou"));
                                                listObjects(domain, deNode);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.Log(LogEintragTyp.Error, 26, rm.GetString("gotexceptionfromfindtarget") + " " + ex.Message.ToString());
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(LogEintragTyp.Error, 27, rm.GetString("gotexceptionfromfindtarget") + " " + ex.Message.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(LogEintragTyp.Error, 28, rm.GetString("gotexceptionfromfindtarget") + " " + ex.Message.ToString());
                }
            }
        }


        //read import data out of configuration
        private void listObjects(LdapDomain domain, DirectoryEntry node)
        {
            //load GAL
            object[] listGAL = getGALList(domain, node.Path.ToString());
            // Imports the data file into one target OU: it reads the GAL list, the data file and
            // all directory objects of the domain, then for each data-file object adds or edits a
            // contact, and at the end deletes contacts that are no longer in the file. Without a
            // GAL list only an error line is written.
            if (listGAL != null)
            {
                //read data from this file for process
                string sXPathQuery = "/xmlconfig/transfer/datafile";
                try
                {
                    // The data file path is read again from the config here rather than taken from
                    // the dataFile field; both come from the same name attribute.
                    xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                    if (xmlNode != null)
                    {
                        // listContacts is rebuilt for every target OU, so contacts found for one
                        // OU never carry over to the next.
                        try
                        {
                            //load data in working array
                            listContacts = new List<string[]>();

                            // load data to process
                            Logger.Log(LogEintragTyp.Information, 29, rm.GetString("loaddatafile") + " " + xmlNode.Attributes[XmlDataFileNameAtt].Value.ToString());
                            xmlDataDoc = new XmlDocument();
                            xmlDataDoc.Load(xmlNode.Attributes[XmlDataFileNameAtt].Value.ToString());

                            // decrypt data
                            if (!test)
                            {
                                // In test mode the file is read as plain XML. A failed decryption
                                // is only logged, and the root then stays an EncryptedData
                                // element, so the /xmlobjects lookup below finds nothing and this
                                // import ends without adding or deleting anything.
                                decryptData();
                            }

                            sXPathQuery = "/xmlobjects";
                            try
                            {
                                rootDataNode = xmlDataDoc.SelectSingleNode(sXPathQuery);

                                if (rootDataNode != null)
                                {
                                    Logger.Log(LogEintragTyp.Information, 30, rm.GetString("readingfile") + " " + xmlNode.Attributes[XmlDataFileNameAtt].Value.ToString());

                                    // get domains from xmlnodes ( list all root domains in import file )
                                    extractDomains(rootDataNode);

                                    //load AD
                                    List<string[]> listAD = loadAD(domain);
                                    // An empty directory read, for example after a failed query,
                                    // skips the whole import, including deletion.
                                    if (listAD.Count > 0)
                                    {
                                        // Only contacts inside the target OU go into listContacts;
                                        // existsCnTarget and editContact both work from that list.
                                        Logger.Log(LogEintragTyp.Information, 31, rm.GetString("searchingcontactsalreadypresentintarget"));
                                        // load AD Contacts form target ou
                                        AddContacts2List(listAD, node.Properties[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString());

                                        // create ADO Connection
                                        Connection cn = new ADODB.ConnectionClass();
                                        Command cmd = new ADODB.CommandClass();
                                        // ADsDSOObject is the ADSI OLE DB provider; this one
                                        // connection and command serve every global catalog lookup
                                        // in the loop below.
                                        cn.Provider = "ADsDSOObject";

                                        string username = null;
                                        // If domain.User is null, ToString throws and the catch
                                        // below ends this import; the same holds for the password
                                        // check below.
                                        if (!String.IsNullOrEmpty(domain.User.ToString()))
                                        {
                                            username = domain.User;
                                        }
                                        string password = null;
                                        if (!String.IsNullOrEmpty(domain.Password.ToString()))
                                        {
                                            password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(domain.Password), null,
                                                DataProtectionScope.LocalMachine));
                                        }

                                        // Null user and password leave the provider on the
                                        // credentials of the process.
                                        cn.Open("Active Directory Provider", username, password, 0);

                                        //Open Command with the Connection
                                        cmd.ActiveConnection = cn;

                                        //Update or create the contacts
                                        Logger.Log(LogEintragTyp.Information, 32, rm.GetString("creatingnewcontactsandupdatingexistingcontacts"));
                                        // counter counts every child node, and children are
                                        // handled only while it is below limitexport, so with 75
                                        // only the first 74 children are processed unless nolimit
                                        // is set.
                                        int counter = 0;
                                        foreach (XmlNode child in rootDataNode.ChildNodes)
                                        {
                                            // read this number of entrys
                                            counter++;
                                            getCPUTime();
                                            if (counter < limitexport || nolimit)
                                            {
                                                try
                                                {
                                                    // Objects without a targetAddress attribute are
                                                    // skipped with a warning; the address goes through
                                                    // the import rules of modifyProperty before any
                                                    // lookup.
                                                    if (existsAttribute(child, ADProperties.XmlNodeTargetAddressAtt))
                                                    {
                                                        string transferAddress = modifyProperty(child, ADProperties.XmlNodeTargetAddressAtt);
                                                        if (!String.IsNullOrEmpty(transferAddress))
                                                        {
                                                            //check email address
                                                            if (!existsEmailGC(domain, transferAddress, cmd))
                                                            {
                                                                // No object in the global catalog carries this
                                                                // address, so a new contact is created; a cn used
                                                                // elsewhere in the forest only earns a warning and
                                                                // does not block creation.
                                                                if (existsAttribute(child, ADProperties.XmlNodeCnAtt))
                                                                {
                                                                    if (existsCnGC(domain, child.Attributes[ADProperties.XmlNodeCnAtt].Value.ToString(), cmd))
                                                                    {
                                                                        Logger.Log(LogEintragTyp.Warning, 33, rm.GetString("aduplicatecn") + " " + child.Attributes[ADProperties.XmlNodeCnAtt].Value.ToString() + " " + rm.GetString("isfound"));
                                                                    }
                                                                }

                                                                //new contact
                                                                String ldapcn = existsCnTarget(node, child);
                                                                // existsCnTarget returns a name not yet taken in the
                                                                // target OU, so this branch fails only when the
                                                                // source DN yields an empty CN.
                                                                if (!String.IsNullOrEmpty(ldapcn))
                                                                {
                                                                    Console.WriteLine(counter.ToString() + " Add contact " + ldapcn);
                                                                    addNewContact(node, child, listGAL, ldapcn);
                                                                }
                                                                else
                                                                {
                                                                    Console.WriteLine(counter.ToString() + " Contact failed " + child.Attributes[ADProperties.XmlNodeCnAtt].Value.ToString());
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // The address already exists somewhere in the
                                                                // forest; editContact runs only when the target OU
                                                                // holds contacts at all, and it checks itself that
                                                                // the matching object lies inside this OU.
                                                                if (listContacts.Count > 0)
                                                                {
                                                                    Console.WriteLine(counter.ToString() + " Edit contact " + child.Attributes[ADProperties.XmlNodeCnAtt].Value.ToString());
                                                                    editContact(node, child);
                                                                }
                                                                else
                                                                {
                                                                    Logger.Log(LogEintragTyp.Warning, 769, "Object " + child.Attributes[ADProperties.XmlNodeCnAtt].Value.ToString() + " already exists outside of target organisation unit or is an user or a group.");
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Logger.Log(LogEintragTyp.Warning, 34, rm.GetString("anobjectcouldnotbeimportedbecauseofmissingmailattribute"));
                                                            Logger.Log(LogEintragTyp.DirectoryData, 35, rm.GetString("nomailattributeavailable") + " " + child.Attributes[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString());
                                                            Logger.Log(LogEintragTyp.ProcessData, 36, rm.GetString("nomailattributeavailable") + " " + child.Attributes[ADProperties.XmlNodeGuidAtt].Value.ToString());
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Logger.Log(LogEintragTyp.Warning, 37, rm.GetString("anobjectcouldnotbeimportedbecauseofmissingmailattribute"));
                                                        Logger.Log(LogEintragTyp.DirectoryData, 38, rm.GetString("nomailattributeavailable") + " " + child.Attributes[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString());
                                                        Logger.Log(LogEintragTyp.ProcessData, 39, rm.GetString("nomailattributeavailable") + " " + child.Attributes[ADProperties.XmlNodeGuidAtt].Value.ToString());
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // A failure on one object, including a global
                                                    // catalog check that threw, skips only that object.
                                                    Logger.Log(LogEintragTyp.Error, 40, rm.GetString("gotexceptionfrom") + " listObjects. " + ex.Message.ToString());
                                                }
                                            }
                                        }
                                        // The connection is closed before deletion, which reads
                                        // the directory again through loadAD with a connection of
                                        // its own.
                                        cn.Close();
                                        // Runs after all adds and edits, so contacts created in
                                        // this pass are part of the fresh directory read and are
                                        // matched by address instead of deleted.
                                        deleteContacts(rootDataNode, node, domain);
                                        Logger.Log(LogEintragTyp.Information, 41, rm.GetString("importprocesscomplited"));
                                        Logger.Log(LogEintragTyp.Summery, 720, "Import contacts successful.");

                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                Logger.Log(LogEintragTyp.Error, 42, rm.GetString("gotexceptionfrom") + " listObjects. " + ex.Message.ToString());
                                Logger.Log(LogEintragTyp.Summery, 721, rm.GetString("errortoimportcontacts"));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(LogEintragTyp.Error, 43, rm.GetString("gotexceptionfrom") + " listObjects. " + ex.Message.ToString());
                            Logger.Log(LogEintragTyp.Error, 44, "listObjects: " + rm.GetString("cannotreadfile") + " " + xmlNode.Attributes[XmlDataFileNameAtt].Value.ToString());
                            Logger.Log(LogEintragTyp.Summery, 722, rm.GetString("errortoimportcontacts"));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(LogEintragTyp.Error, 45, rm.GetString("gotexceptionfrom") + " listObjects. " + ex.Message.ToString());
                    Logger.Log(LogEintragTyp.Summery, 723, rm.GetString("errortoimportcontacts"));
                }
            }
            else
            {
                Logger.Log(LogEintragTyp.Error, 762, "Can not import to global address list.");
            }
        }

        //quote a value for a directory query
        private static string escapeQueryValue(string value)
        {
            // Doubles each apostrophe so the value stays inside the quoted literal of the
            // ADsDSOObject query: a'b becomes a''b.
            return value.Replace("'", "''");
        }

        //quote a value for an XPath query: XPath has no escape, an apostrophe is joined in with concat
        private static string xpathLiteral(string value)
        {
            // Without an apostrophe the value is just wrapped in single quotes; with one it is cut
            // at each apostrophe and joined through concat, so a'b becomes concat('a', "'", 'b').
            return value.Contains("'") ? "concat('" + value.Replace("'", "', \"'\", '") + "')" : "'" + value + "'";
        }

        //check email address in a GC
        private bool existsEmailGC(LdapDomain domain, string email, ADODB.Command command)
        {
            //domain.Path
            bool returnValue = false;
            // Asks the global catalog whether any object has this targetAddress, or a mail equal
            // to the address without its first five characters; one or more rows give true. Errors
            // are logged and rethrown.
            try
            {
                Logger.Log(LogEintragTyp.DirectoryData, 475, "Connecting GC" + domain.Path.Substring(4,
                domain.Path.Length - 4));
                int i = 0;
                String domainC = "GC" + domain.Path.Substring(4,
                    domain.Path.Length - 4);
                String query = "SELECT cn";
                // email.Substring(5) drops the five-character SMTP: prefix that targetAddress
                // values carry; an address shorter than five characters throws and reaches the
                // outer catch.
                query = query + " from '" + domainC + "' WHERE targetAddress = '" + escapeQueryValue(email) + "' or mail = '" + escapeQueryValue(email.Substring(5, email.Length - 5)) + "' "; 

                // execute query
                ADODB.Recordset rs = new ADODB.Recordset();


                try
                {
                    command.CommandText = query;
                    // Page Size switches the ADSI provider to paged results, so matches beyond a
                    // single server page are still returned.
                    command.Properties["Page Size"].Value = 10000;
                    object recAffected;
                    rs = command.Execute(out recAffected, Type.Missing, 0);
                    // Any row at all means the address is taken; the loop only counts its way to
                    // the end of the recordset.
                    if (!rs.EOF)
                    {
                        i = 0;
                        while (!rs.EOF)
                        {
                            i++;

                            rs.MoveNext();
                        }
                        if (i > 0)
                        {
                            returnValue = true;
                        }
                    }
                    rs.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("loadGC: " + ex.Message.ToString());
                    throw;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 481, rm.GetString("gotexceptionfrom") + " existsEmailGC. " + ex.Message.ToString());
                // an unanswered check is no "not found": the caller skips this object
                throw;
            }
            return returnValue;
        }

        //check cn in a GC
        private bool existsCnGC(LdapDomain domain, string cn, ADODB.Command command)
        {
            //domain.Path
            bool returnValue = false;
            // Same global catalog query as existsEmailGC but on cn; here failures are only logged
            // and return false, which the caller treats as no duplicate.
            try
            {
                Logger.Log(LogEintragTyp.DirectoryData, 475, "Connecting GC" + domain.Path.Substring(4,
                domain.Path.Length - 4));
                int i = 0;
                String domainC = "GC" + domain.Path.Substring(4,
                    domain.Path.Length - 4);
                String query = "SELECT cn";
                query = query + " from '" + domainC + "' WHERE cn = '" + escapeQueryValue(cn) + "' ";

                // execute query
                ADODB.Recordset rs = new ADODB.Recordset();


                try
                {
                    command.CommandText = query;
                    command.Properties["Page Size"].Value = 10000;
                    object recAffected;
                    rs = command.Execute(out recAffected, Type.Missing, 0);
                    if (!rs.EOF)
                    {
                        i = 0;
                        while (!rs.EOF)
                        {
                            i++;

                            rs.MoveNext();
                        }
                        if (i > 0)
                        {
                            returnValue = true;
                        }
                    }
                    rs.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("loadGC: " + ex.Message.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 490, rm.GetString("gotexceptionfrom") + " existsCnGC. " + ex.Message.ToString());
            }
            return returnValue;
        }

        //check cn in target
        private string existsCnTarget(DirectoryEntry node, XmlNode child)
        {
            // Reduces the source DN to its leading RDN, for example CN=A from CN=A,OU=B,DC=c,DC=d,
            // then searches for a free name in the target OU.
            string CN = getCNfromDN(child.Attributes[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString());
            string suffix = "," + node.Path.Replace("LDAP://", "");

            int count = 1;
            bool foundOK = false;
            String ldapcn = CN;
            // Tries CN=A, then CN=A1, CN=A2 and onward until no listContacts DN equals the
            // candidate ignoring case; only contacts are in the list, so users or groups with that
            // name are not considered.
            while (!foundOK)
            {
                string searchcn = ldapcn + suffix;
                bool found = false;
                for (int i = 0; i < listContacts.Count; i++)
                {
                    // Column 1 of each row holds the distinguished name.
                    string searchentry = listContacts[i][1];
                    if (searchentry.ToLower().Equals(searchcn.ToLower()))
                    {
                        found = true;
                    }
                }
                if (found)
                {
                    ldapcn = CN + count.ToString();
                    count++;
                }
                else
                {
                    foundOK = true;
                }
            }
            return ldapcn;
        }

        #region workof AD with Contacts(List)
        //load contacts for a target organisat
        private void AddContacts2List(List<string[]> listObjects, String dn)
        {
            // Copies rows that lie under dn and whose type column, set by getImageIndex, is 3 for
            // contact. The test is a plain substring match, so objects in child OUs count as well.
            try
            {
                for (int i = 0; i < listObjects.Count; i++)
                {
                    getCPUTime();
                    // is the contact in this OU ?
                    if (listObjects[i][1].Contains(dn))
                    {
                        // is the object a contact?
                        if (listObjects[i][4].Equals("3"))
                        {
                            listContacts.Add(listObjects[i]);
                            Logger.Log(LogEintragTyp.Information, 473, "Found contact: " + listObjects[i][1].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 474, rm.GetString("gotexceptionfrom") + " AddContacts. " + ex.Message.ToString());
            }
        }

        private void deleteContacts(XmlNode xmlNode, DirectoryEntry node, LdapDomain domain)
        {
            // Deletes contacts in the target OU whose targetAddress no longer appears in the data
            // file; testDN is the target OU's distinguished name.
            string testDN = node.Properties[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString();
            Logger.Log(LogEintragTyp.Information, 46, rm.GetString("searchingobjecttobedeleted"));
            int deleteCount = 0;

            // A fresh read, so contacts created earlier in this run are included.
            List<string[]> listAD = loadAD(domain);
            if (listAD.Count > 0)
            {
                int DeleteLimit = 0;
                // search all contacts in the target
                for (int i = 0; i < listAD.Count; i++)
                {
                    getCPUTime();

                    bool nodeExists = false;
                    string objectGuid = "";

                    //test contact ( is it an import OU ?)
                    if (listAD[i][1].Contains(testDN))
                    {
                        // Only rows of type 3, contacts, under the target OU go on to the delete
                        // step; users and groups are never deleted here.
                        if (listAD[i][4].Equals("3"))
                        {
                            foreach (XmlNode child in xmlNode.ChildNodes)
                            {
                                // Every data-file child needs a targetAddress attribute; one
                                // without it throws, and listObjects logs that as an import error.
                                // The comparison with column 3 is exact, case-sensitive and uses
                                // the raw file value without import rules.
                                string targetAddress = child.Attributes[ADProperties.XmlNodeTargetAddressAtt].Value.ToString();
                                string compareAddress = listAD[i][3].ToString();
                                // objectGuid is only filled inside this loop, so with an empty
                                // data file no contact is deleted.
                                objectGuid = listAD[i][0].ToString();

                                if (targetAddress.Equals(compareAddress))
                                {
                                    DeleteLimit++;
                                    if (!nolimit && DeleteLimit > limitimport)
                                    {
                                        nodeExists = false;
                                    }
                                    else
                                    {
                                        nodeExists = true;
                                    }
                                }
                            }
                            if (!nodeExists && !String.IsNullOrEmpty(objectGuid))
                            {
                                //object with this email address does not exist => delete the object in AD
                                string octetGuid = Guid2OctetString(objectGuid);
                                Logger.Log(LogEintragTyp.ProcessData, 746, "objectGUID=" + objectGuid);
                                Logger.Log(LogEintragTyp.DirectoryData, 747, "objectGUID=" + objectGuid);
                                // Searches only below the target OU, by the contact's GUID in
                                // octet form.
                                DirectorySearcher ds = new DirectorySearcher("objectGUID=" + octetGuid);
                                ds.SearchRoot = node;
                                ds.SearchScope = SearchScope.Subtree;
                                try
                                {
                                    SearchResult srch = ds.FindOne();
                                    if (srch != null)
                                    {
                                        Logger.Log(LogEintragTyp.DirectoryData, 748, srch.Properties["distinguishedName"][0].ToString());
                                        DirectoryEntry deNode = srch.GetDirectoryEntry();
                                        string path = deNode.Path.ToString();
                                        Logger.Log(LogEintragTyp.DirectoryData, 749, deNode.Path.ToString());
                                        // In test mode nothing is deleted but deleteCount still
                                        // counts, so the log shows how many contacts a real run
                                        // would remove.
                                        if (!test)
                                        {
                                            // DeleteTree removes the object together with anything
                                            // below it.
                                            deNode.DeleteTree();
                                            Console.WriteLine("Deleted " + path);
                                        }
                                        deleteCount++;
                                        Logger.Log(LogEintragTyp.DirectoryData, 47, rm.GetString("deletedcontact") + " " + path);
                                        Logger.Log(LogEintragTyp.ProcessData, 48, rm.GetString("deletedcontact"));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(LogEintragTyp.Error, 750, rm.GetString("gotexceptionfromfindtarget") + " " + ex.Message.ToString());
                                }
                            }
                        }
                    }
                }
            }
            Logger.Log(LogEintragTyp.Information, 51, rm.GetString("objectsdeleted") + " " + deleteCount.ToString());
        }
        #endregion workof AD with Contacts(List)

        #region editContact configuration
        private void editContact(DirectoryEntry node, XmlNode child)
        {
            // Updates every listContacts row whose mail or targetAddress equals the data-file
            // object's value after import rules, ignoring case. Each call uses one unit of the
            // shared limit, whether or not anything matches.
            if (limit < limitimport || nolimit)
            {
                // add all object properties to prepared arry for import (compare results => write modified propertiesonly)
                limit++;
                if (listContacts.Count ==0)
                {
                    Logger.Log(LogEintragTyp.Warning, 768, 
                        "Object already exists outside of target organisation unit or is an user or a group.");
                }
                for (int i = 0; i < listContacts.Count; i++)
                {
                    getCPUTime();

                    //mail
                    if (listContacts[i][2].ToLower().Equals(
                        modifyProperty(child, ADProperties.XmlNodeMailAtt).ToLower())
                        ||
                        listContacts[i][3].ToLower().Equals(
                        modifyProperty(child, ADProperties.XmlNodeTargetAddressAtt).ToLower()))
                    {
                        // Column 0 holds the GUID string used to fetch the live directory entry.
                        string objectGuid = listContacts[i][0];
                        // read ad object
                        string octetGuid = Guid2OctetString(objectGuid);
                        Logger.Log(LogEintragTyp.ProcessData, 751, "objectGUID=" + objectGuid);
                        Logger.Log(LogEintragTyp.DirectoryData, 752, "objectGUID=" + objectGuid);
                        DirectorySearcher ds = new DirectorySearcher("objectGUID=" + octetGuid);
                        ds.SearchRoot = node;
                        ds.SearchScope = SearchScope.Subtree;
                        try
                        {
                            SearchResult srch = ds.FindOne();
                            if (srch != null)
                            {
                                Logger.Log(LogEintragTyp.DirectoryData, 753, srch.Properties["distinguishedName"][0].ToString());
                                DirectoryEntry deNode = srch.GetDirectoryEntry();
                                Logger.Log(LogEintragTyp.DirectoryData, 754, deNode.Path.ToString());


                                // edit contact
                                if (deNode != null)
                                {
                                    //import to this ou
                                    if (deNode.Properties[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString().Contains(node.Properties[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString()))
                                    {
                                        // Reached only when the found object's DN contains the
                                        // target OU DN, so objects in child OUs are edited too.
                                        Logger.Log(LogEintragTyp.DirectoryData, 54, "Editing " + deNode.Properties[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString());
                                        // loop over allproperties
                                        foreach (string ObjItem in ADProperties.allProperties)
                                        {
                                            //don't modify dn guid extensionAttribute9 hidefromaddresslists cn name
                                            if (!(ObjItem.Equals(ADProperties.XmlNodeDistinguishedNameAtt) ||
                                                ObjItem.Equals(ADProperties.XmlNodeGuidAtt) ||
                                                ObjItem.Equals(ADProperties.XmlNodeExtensionAttribute9Att) ||
                                                ObjItem.Equals(ADProperties.XmlNodeMsExchHideFromAddressListsAtt) ||
                                                ObjItem.Equals(ADProperties.XmlNodeCnAtt) ||
                                                ObjItem.Equals(ADProperties.XmlNodeNameAtt)
                                                ))
                                            {
                                                // DN, GUID, extensionAttribute9, the hide flag, cn
                                                // and name are left out: in AD cn and name can only
                                                // change through a rename, and extensionAttribute9
                                                // is handled just below.
                                                editProperty(child, deNode, ObjItem);
                                            }
                                        }


                                        //check DN
                                        if (existsAttribute(child, ADProperties.XmlNodeDistinguishedNameAtt))
                                        {
                                            //write distinguishedName to an free adattribute
                                            if (existsProperties(deNode, ADProperties.XmlNodeExtensionAttribute9Att))
                                            {
                                                // extensionAttribute9 keeps the source DN; it is
                                                // rewritten only when it differs and added when the
                                                // entry has none.
                                                if (!deNode.Properties[ADProperties.XmlNodeExtensionAttribute9Att].Value.ToString().Equals(
                                                                    child.Attributes[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString()))
                                                {
                                                    Logger.Log(LogEintragTyp.DirectoryData, 210, rm.GetString("edit") + " " +
                                                        ADProperties.XmlNodeExtensionAttribute9Att +
                                                        " " + rm.GetString("attribute") + " " + deNode.Properties[ADProperties.XmlNodeExtensionAttribute9Att].Value.ToString());
                                                    deNode.Properties[ADProperties.XmlNodeExtensionAttribute9Att].Value = child.Attributes[ADProperties.XmlNodeDistinguishedNameAtt].Value;
                                                    Logger.Log(LogEintragTyp.DirectoryData, 211, rm.GetString("newvalue") + " " + child.Attributes[ADProperties.XmlNodeDistinguishedNameAtt].Value);
                                                }
                                            }
                                            else
                                            {
                                                deNode.Properties[ADProperties.XmlNodeExtensionAttribute9Att].Add(child.Attributes[ADProperties.XmlNodeDistinguishedNameAtt].Value);
                                                Logger.Log(LogEintragTyp.DirectoryData, 212, rm.GetString("add") + " " + ADProperties.XmlNodeExtensionAttribute9Att + " " +
                                                    rm.GetString("attribute") + " " + deNode.Properties[ADProperties.XmlNodeExtensionAttribute9Att].Value.ToString());
                                            }
                                        }
                                        else
                                        {
                                            Logger.Log(LogEintragTyp.DirectoryData, 213, rm.GetString("no") + " " + ADProperties.XmlNodeDistinguishedNameAtt + " attribute available to write to " + ADProperties.XmlNodeExtensionAttribute9Att + " attribute.");
                                        }

                                        // In test mode the staged changes are never committed, so
                                        // the directory stays as it was.
                                        if (!test)
                                        {
                                            // update
                                            try
                                            {
                                                // Sets msExchPoliciesExcluded to a fixed GUID value
                                                // before the commit; CommitChanges then writes this
                                                // and every change staged by editProperty in one go.
                                                deNode.Properties["msExchPoliciesExcluded"].Value = "{26491CFC-9E50-4857-861B-0CB8DF22B5D7}";
                                                deNode.CommitChanges();
                                                Logger.Log(LogEintragTyp.DirectoryData, 470, child.Attributes[XmlNodeTextAtt].Value.ToString() + " Object updated.");
                                                Logger.Log(LogEintragTyp.ProcessData, 471, "Object updated.");

                                            }
                                            catch (Exception ex)
                                            {
                                                Logger.Log(LogEintragTyp.Error, 472, child.Attributes[XmlNodeTextAtt].Value.ToString() + " failed to update. " + ex.Message.ToString());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Logger.Log(LogEintragTyp.Warning, 238, "Object already exists outside of target organisation unit.");
                                        Logger.Log(LogEintragTyp.DirectoryData, 239, "Object already exists outside of target organisation unit. " + deNode.Properties[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString());
                                    }
                                }
                                else
                                {
                                    Logger.Log(LogEintragTyp.Error, 675, "No object found to update.");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(LogEintragTyp.Error, 750, rm.GetString("gotexceptionfromfindtarget") + " " + ex.Message.ToString());
                        }
                    }
                    else
                    {
                        Logger.Log(LogEintragTyp.Warning, 767,
                            "Object already exists outside of target organisation unit or is an user or a group.");
                    }
                }
            }
        }

        private void editProperty(XmlNode child, DirectoryEntry editObject, string PropertyName)
        {
            // Stages one attribute change on editObject without committing: a differing value is
            // replaced, a value missing in AD is added, and a value missing from the file is
            // removed from AD. objectClass, GUID and DN are always skipped.
            try
            {
                if (
                    !(PropertyName.Equals(ADProperties.XmlNodeObjectClass)
                        ||
                    PropertyName.Equals(ADProperties.XmlNodeGuidAtt)
                    ||
                    PropertyName.Equals(ADProperties.XmlNodeDistinguishedNameAtt)
                    ))
                {
                    if (existsAttribute(child, PropertyName))
                    {
                        // attribute existiert
                        if (existsProperties(editObject, PropertyName))
                        {
                            // update attribute
                            if (!editObject.Properties[PropertyName].Value.ToString().Equals(
                                modifyProperty(child, PropertyName)))
                            {
                                // The comparison uses the value after import rules, so a rule that
                                // changes the text does not cause a rewrite on every run.
                                Logger.Log(LogEintragTyp.DirectoryData, 63, rm.GetString("edit") + " " + PropertyName + " " + rm.GetString("attribute") + " " + editObject.Properties[PropertyName].Value.ToString());
                                editObject.Properties[PropertyName].Value = modifyProperty(child, PropertyName);
                                Logger.Log(LogEintragTyp.DirectoryData, 64, rm.GetString("newvalue") + " " + child.Attributes[PropertyName].Value);
                            }
                        }
                        else
                        {
                            // attribute hinzufügen
                            editObject.Properties[PropertyName].Add(modifyProperty(child, PropertyName));
                            Logger.Log(LogEintragTyp.DirectoryData, 65, rm.GetString("add") + " " + PropertyName + " " + rm.GetString("attribute") + " " + editObject.Properties[PropertyName].Value.ToString());
                        }
                    }
                    else
                    {
                        // attribut löschen
                        if (existsProperties(editObject, PropertyName))
                        {
                            Logger.Log(LogEintragTyp.DirectoryData, 676, rm.GetString("delete") + " " + PropertyName + " " + rm.GetString("attribute") + " " + editObject.Properties[PropertyName].Value.ToString());
                            // Removes the value that Value returns, leaving the attribute empty
                            // for a single-valued property.
                            editObject.Properties[PropertyName].Remove(editObject.Properties[PropertyName].Value);
                        }
                        else
                        {
                            Logger.Log(LogEintragTyp.DirectoryData, 66, rm.GetString("no") + " " + PropertyName + " " + rm.GetString("attributeavailable"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 759, "Got exception from editProperty: " + PropertyName + " " + ex.Message.ToString());
            }
        }
        #endregion editContact configuration

        #region addContact configuration
        private void addProperty(XmlNode child, DirectoryEntry objNewObject, string PropertyName)
        {
            // Adds the rule-adjusted value only when the file holds a non-empty attribute; an
            // absent or empty one is just logged and the new contact lacks it.
            if (existsAttribute(child, PropertyName))
            {
                if (!String.IsNullOrEmpty(child.Attributes[PropertyName].Value.ToString()))
                {
                    objNewObject.Properties[PropertyName].Add(
                modifyProperty(child, PropertyName)
                );
                    // The log shows the raw file value, not the value after import rules.
                    Logger.Log(LogEintragTyp.DirectoryData, 253, "Add " + PropertyName + " attribute: " + child.Attributes[PropertyName].Value.ToString());
                    Logger.Log(LogEintragTyp.DirectoryData, 254, "Add " + PropertyName + " attribute.");
                }
                else
                {
                    Logger.Log(LogEintragTyp.DirectoryData, 255, "No " + PropertyName + " attribute available.");
                    Logger.Log(LogEintragTyp.ProcessData, 256, "No " + PropertyName + " attribute available.");
                }
            }
            else
            {
                Logger.Log(LogEintragTyp.DirectoryData, 267, "No " + PropertyName + " attribute available.");
                Logger.Log(LogEintragTyp.ProcessData, 268, "No " + PropertyName + " attribute available.");
            }
        }
        #endregion addContact configuration

        #region [Shared Methods] - AD functions
        private bool existsProperties(DirectoryEntry node, String propertyName)
        {
            // True when the entry has any value for the property; a property read that throws is
            // logged and counts as absent.
            bool returnValue = false;
            try
            {
                if (node.Properties[propertyName].Value != null)
                {
                    returnValue = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 493, rm.GetString("gotexceptionfrom") + " existsProperties. " + ex.Message.ToString());
            }
            return returnValue;
        }

        private String modifyProperty(XmlNode child, String PropertyName)
        {
            // Starts from the raw attribute, which must exist: a missing attribute throws here,
            // outside the try, to the caller.
            String returnValue = child.Attributes[PropertyName].Value.ToString();

            try
            {
                // Rules are read from the config on every call; when no properties1 section exists
                // the list is null, the loop throws and the empty catch returns the raw value.
                List<string[]> modify = getPropertiesImport();
                foreach (string[] ruleEntry in modify)
                {
                    if (ruleEntry[0].Equals(PropertyName))
                    {
                        if (!String.IsNullOrEmpty(ruleEntry[1]))
                        {
                            // Each matching rule adds its prefix, then its suffix, then replaces
                            // find by replace in the result, so the replace also sees the added
                            // text: abc with prefix x-, suffix -z, find b and replace y becomes
                            // x-ayc-z.
                            returnValue = ruleEntry[1] + returnValue;
                        }
                        if (!String.IsNullOrEmpty(ruleEntry[2]))
                        {
                            returnValue = returnValue + ruleEntry[2];
                        }
                        // An empty replace is allowed and deletes every match of find; only an
                        // empty find skips this step.
                        if (!String.IsNullOrEmpty(ruleEntry[3]) && ruleEntry[4] != null)
                        {
                            returnValue = returnValue.Replace(ruleEntry[3], ruleEntry[4]);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return returnValue;
        }

        private string getCNfromDN(String dn)
        {
            // Cuts the DN before its first dc= and, when present, before its first ou=, then drops
            // trailing RDNs until one cn= at the start is left. CN=A,OU=B,DC=c,DC=d gives CN=A,
            // and CN=A,CN=Users,DC=c first gives CN=A,CN=Users, which the loop cuts to CN=A,.
            if (dn.ToLower().IndexOf("dc=") > 0)
            {
                dn = dn.Substring(0, dn.ToLower().IndexOf("dc="));
                if (dn.ToLower().IndexOf("ou=") > 0)
                {
                    dn = dn.Substring(0, dn.ToLower().IndexOf("ou="));
                    // LastIndexOf greater than 1 leaves a cn= at index 0 alone, so the loop stops
                    // once only the leading RDN remains.
                    while (dn.ToLower().LastIndexOf("cn=") > 1)
                    {
                        dn = dn.Substring(0, dn.ToLower().LastIndexOf("cn="));
                    }
                }
                else
                {
                    while (dn.ToLower().LastIndexOf("cn=") > 1)
                    {
                        dn = dn.Substring(0, dn.ToLower().LastIndexOf("cn="));
                    }
                }
            }
            // Drops the comma left by the cut; a DN without dc= after its first character comes
            // back unchanged apart from this.
            if (dn.EndsWith(","))
            {
                dn = dn.Substring(0, dn.Length - 1);
            }
            return dn;
        }
        #endregion [Shared Methods] - AD functions

        #region addContact
        private void addNewContact(DirectoryEntry node, XmlNode child, object[] listGAL, string
            ldapcn)
        {
            // Builds a new Contact named ldapcn under the target OU, fills it from the data file,
            // puts it into every GAL and commits it. It uses one unit of the shared limit; past
            // the limit the object is not created and nothing is logged.
            if (limit < limitimport || nolimit)
            {
                // add all object properties to prepared arry for import (compare results => write modified propertiesonly)
                limit++;

                DirectoryEntry objNewObject;

                Logger.Log(LogEintragTyp.DirectoryData, 240, "Analyse  " + child.Attributes[XmlNodeTextAtt].Value.ToString());
                // Children.Add only prepares the entry; nothing exists in AD until CommitChanges
                // below.
                objNewObject = node.Children.Add(ldapcn, "Contact");
                foreach (string ObjItem in ADProperties.allProperties)
                {
                    getCPUTime();
                    // Unlike editContact, name is written here, while DN, GUID,
                    // extensionAttribute9, objectClass and cn come from the naming and the steps
                    // below.
                    if (!(ObjItem.Equals(ADProperties.XmlNodeDistinguishedNameAtt) ||
                        ObjItem.Equals(ADProperties.XmlNodeGuidAtt) ||
                        ObjItem.Equals(ADProperties.XmlNodeExtensionAttribute9Att) ||
                        ObjItem.Equals(ADProperties.XmlNodeObjectClass) ||
                        ObjItem.Equals(ADProperties.XmlNodeCnAtt)
                        ))
                    {
                        addProperty(child, objNewObject, ObjItem);
                    }
                }
                for (int i = 0; i < listGAL.Length; i++)
                {
                    // showInAddressBook receives every global address list DN from getGALList, so
                    // the contact shows in all of them.
                    objNewObject.Properties["showInAddressBook"].Add(listGAL[i].ToString());
                }

                if (existsAttribute(child, ADProperties.XmlNodeTargetAddressAtt))
                {
                    // The raw targetAddress, without import rules, also becomes a proxy address.
                    objNewObject.Properties["proxyAddresses"].Add(child.Attributes[ADProperties.XmlNodeTargetAddressAtt].Value.ToString());
                }

                if (existsAttribute(child, ADProperties.XmlNodeDistinguishedNameAtt))
                {
                    if (!String.IsNullOrEmpty(child.Attributes[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString()))
                    {
                        // The source DN goes into extensionAttribute9, the attribute editContact
                        // keeps in step on later runs.
                        objNewObject.Properties[ADProperties.XmlNodeExtensionAttribute9Att].Add(
                        child.Attributes[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString()
                                );
                        Logger.Log(LogEintragTyp.DirectoryData, 427, "Add " + ADProperties.XmlNodeDistinguishedNameAtt + " to " + ADProperties.XmlNodeExtensionAttribute9Att + " attribute: " + child.Attributes[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString());
                        Logger.Log(LogEintragTyp.ProcessData, 428, "Add " + ADProperties.XmlNodeDistinguishedNameAtt + " to " + ADProperties.XmlNodeExtensionAttribute9Att + " attribute.");
                    }
                    else
                    {
                        Logger.Log(LogEintragTyp.DirectoryData, 429, "No " + ADProperties.XmlNodeDistinguishedNameAtt + " attribute available to write to " + ADProperties.XmlNodeExtensionAttribute9Att + " attribute.");
                        Logger.Log(LogEintragTyp.ProcessData, 430, "No " + ADProperties.XmlNodeDistinguishedNameAtt + " attribute available to write to " + ADProperties.XmlNodeExtensionAttribute9Att + " attribute.");
                    }
                }
                else
                {
                    Logger.Log(LogEintragTyp.DirectoryData, 431, "No " + ADProperties.XmlNodeDistinguishedNameAtt + " attribute available to write to " + ADProperties.XmlNodeExtensionAttribute9Att + " attribute.");
                    Logger.Log(LogEintragTyp.ProcessData, 432, "No " + ADProperties.XmlNodeDistinguishedNameAtt + " attribute available to write to " + ADProperties.XmlNodeExtensionAttribute9Att + " attribute.");
                }
                // In test mode the prepared entry is dropped and not added to listContacts.
                if (!test)
                {
                    // update
                    try
                    {
                        objNewObject.Properties["msExchPoliciesExcluded"].Value = "{26491CFC-9E50-4857-861B-0CB8DF22B5D7}";
                        objNewObject.CommitChanges();
                        Logger.Log(LogEintragTyp.DirectoryData, 470, child.Attributes[XmlNodeTextAtt].Value.ToString() + " Object created.");
                        Logger.Log(LogEintragTyp.ProcessData, 471, "Object created.");
                        // Added only after a successful commit, so existsCnTarget sees the new
                        // name and a later object with the same CN gets a numbered one.
                        Add2Contactlist(objNewObject);

                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogEintragTyp.Error, 472, child.Attributes[XmlNodeTextAtt].Value.ToString() + " failed to create. " + ex.Message.ToString());
                    }
                }
            }
        }


        private void Add2Contactlist(DirectoryEntry objNewObject)
        {
            // Reads the committed entry back into a row in ADProperties.allProperties order, the
            // column order of loadAD's rows, with values taken from Value.ToString(); a property
            // that cannot be read stays null in the row.
            string[] objAD = new string[ADProperties.allProperties.Length];
            for (int i = 0; i < ADProperties.allProperties.Length; i++)
            {
                try
                {
                    objAD[i] = objNewObject.Properties[ADProperties.allProperties[i]].Value.ToString();
                }
                catch (Exception)
                {
                }
            }
            listContacts.Add(objAD);
        }

        #endregion addContact


        #region read attributes from XmlNode
        private Boolean existsAttribute(XmlNode node, String attributeName)
        {
            // Exact, case-sensitive name match over the node's attributes. A node without an
            // attribute collection, such as a text or comment child, makes the loop throw; that is
            // logged and gives false.
            Boolean returnValue = false;

            try
            {
                foreach (XmlAttribute xmlNodeAtt in node.Attributes)
                {
                    if (xmlNodeAtt.Name.ToString().Equals(attributeName))
                    {
                        returnValue = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 492, rm.GetString("gotexceptionfrom") + " existsAttribute. " + ex.Message.ToString());

            }
            return returnValue;
        }


        private void extractDomains(XmlNode node)
        {
            // Collects the distinct domain suffixes, from the first dc= to the end, of the DNs in
            // the data file: CN=A,OU=B,DC=c,DC=d gives DC=c,DC=d. A DN without dc= throws in
            // Substring and is logged.
            listDomains = new List<string>();
            foreach (XmlNode child in node.ChildNodes)
            {
                if (existsAttribute(child, ADProperties.XmlNodeDistinguishedNameAtt))
                {
                    try
                    {
                        string dn = child.Attributes[ADProperties.XmlNodeDistinguishedNameAtt].Value.ToString();
                        string domain = dn.Substring(dn.ToLower().IndexOf("dc="));

                        // The duplicate check is case-sensitive, so DC=c and dc=c count as two
                        // domains.
                        if (!listDomains.Contains(domain))
                        {
                            listDomains.Add(domain);
                            Logger.Log(LogEintragTyp.Information, 52, rm.GetString("foundsourcedomain") + " " + domain);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogEintragTyp.Error, 53, rm.GetString("gotexceptionfrom") + " extractDomains. " + ex.Message.ToString());
                    }

                }
            }
        }
        #endregion read attributes from XmlNode
        #endregion import data


        #region export data
        /// <summary>
        /// Writes the selected directory objects of every configured domain into the data file,
        /// encrypts it, saves it and sends it by the configured transfer. Each domain is read once
        /// with loadAD, and the selection works on that in-memory list.
        /// </summary>
        public void exportData()
        {
            // Must run before the domain loop: saveObject appends to rootDataNode and checks
            // duplicates in xmlDataDoc.
            createXMLData();
            foreach (LdapDomain domain in allDomains())
            {
                //works only with identical fields ( no check for available fields )
                List<string[]> listAD = loadAD(domain);

                if (listAD.Count > 0)
                {
                    Logger.Log(LogEintragTyp.Information, 494, "Domain ID: " + domain.Id.ToString());
                    Logger.Log(LogEintragTyp.Information, 495, "LDAP Path: " + domain.Path);

                    try
                    {
                        // find all nodes
                        XmlNodeList nodes = xmlDoc.GetElementsByTagName("node" + domain.Id.ToString());
                        Logger.Log(LogEintragTyp.Information, 506, "Search object for export.");
                        Logger.Log(LogEintragTyp.DirectoryData, 507, "Searching for objectGUID.");
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            try
                            {
                                XmlAttribute attCheckState = nodes[i].Attributes[XmlNodeCheckStateAtt];
                                if (attCheckState != null)
                                {
                                    if (attCheckState.Value.ToString().Equals("1"))
                                    {
                                        XmlAttribute att = nodes[i].Attributes[ADProperties.XmlNodeGuidAtt];
                                        if (att != null)
                                        {
                                            String objectGuid = att.Value.ToString();
                                            Logger.Log(LogEintragTyp.DirectoryData, 508, "Found objectGUID: " + objectGuid);

                                            // groupmembership export
                                            if (domain.Selection.Equals(SelectOption.groupmembership.ToString()))
                                            {
                                                searchGroupmemberships(objectGuid, listAD, domain);
                                            }
                                            // objectguid or objectGuid with subnodes
                                            else
                                            {
                                                searchObjects(objectGuid, listAD, domain);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(LogEintragTyp.Error, 509, rm.GetString("gotexceptionfrom") + " createXMLData. " + ex.Message.ToString());
                            }
                        }

                        Console.WriteLine("All nodes read.");

                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogEintragTyp.Error, 510, rm.GetString("gotexceptionfrom") + " createXMLData. " + ex.Message.ToString());
                    }

                    Logger.Log(LogEintragTyp.Information, 496, "Object export successfull.");
                    Logger.Log(LogEintragTyp.Summery, 496, "Object export successfull.");
                }
                else
                {
                    Console.WriteLine("No objects found in AD.");
                }
            }

            // encrypt data; without it nothing is written or uploaded
            if (!test && !encryptData())
            {
                // encryptData returns false only when set-up encryption failed or found no key,
                // and then the file is neither saved nor uploaded; without a security section it
                // returns true and plain XML is saved.
                return;
            }

            try
            {
                // Save writes with the encoding named in the declaration createXMLData added.
                xmlDataDoc.Save(dataFile);

                Logger.Log(LogEintragTyp.Information, 497, "Writing to file successfull. " + dataFile);
                Logger.Log(LogEintragTyp.Summery, 716, "Writing to file successfull. " + dataFile);
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 498, rm.GetString("gotexceptionfrom") + " exportData. " + ex.Message.ToString());
                Logger.Log(LogEintragTyp.Error, 499, "Could not write data file. " + dataFile);
                Logger.Log(LogEintragTyp.Summery, 717, "Error to writing to file." + dataFile);
            }

            #region upload data to target
            // Test runs keep the file local.
            if (!test)
            {
                #region ftp
                // upload over ftp to a defined identic host, user and password must be provided
                if (getTransferType().Equals(TransferType.ftp.ToString()))
                {
                    try
                    {
                        uploadFileFTP();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogEintragTyp.Error, 500, rm.GetString("gotexceptionfrom") + " exportData. Error to upload: " + ex.Message.ToString());
                    }
                }
                #endregion ftp

                #region share
                // upload over share to a defined identic host, user and password must be provided
                if (getTransferType().Equals(TransferType.fileshare.ToString()))
                {
                    try
                    {
                        uploadFileShare();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogEintragTyp.Error, 662, rm.GetString("gotexceptionfrom") + " exportData. Error to upload: " + ex.Message.ToString());
                    }
                }
                #endregion share

                #region email
                // upload over mail to a defined target address, smtp configuration
                if (getTransferType().Equals(TransferType.email.ToString()))
                {
                    try
                    {
                        sendMailDataFile();
                    }
                    catch (Exception ex)
                    {

                        Logger.Log(LogEintragTyp.Error, 729, rm.GetString("gotexceptionfrom") + " exportData. Error to upload: " + ex.Message.ToString());
                    }

                }
                #endregion email
            }
            #endregion upload data to target
        }


        public List<LdapDomain> allDomains()
        {
            // Builds one LdapDomain per child of /xmlconfig/domains, copying only the five
            // attributes it knows and ignoring the rest.
            List<LdapDomain> listOfDomains = new List<LdapDomain>();

            string sXPathQuery = "/xmlconfig/domains";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                if (xmlNode != null)
                {
                    foreach (XmlNode child in xmlNode.ChildNodes)
                    {
                        LdapDomain domain = new LdapDomain();
                        foreach (XmlAttribute att in child.Attributes)
                        {
                            switch (att.Name)
                            {
                                // A non-numeric id throws out of the loop; the catch then returns
                                // the domains read so far, without this one and any after it.
                                case XmlNodeIdAtt:
                                    // id
                                    domain.Id = Convert.ToInt32(child.Attributes[XmlNodeIdAtt].Value);
                                    break;
                                case XmlNodeLdapAtt:
                                    // ldap path
                                    domain.Path = child.Attributes[XmlNodeLdapAtt].Value.ToString();
                                    break;
                                case XmlNodeUserAtt:
                                    domain.User = child.Attributes[XmlNodeUserAtt].Value.ToString();
                                    // domain username
                                    break;
                                case XmlNodePassAtt:
                                    // domain passwort
                                    domain.Password = child.Attributes[XmlNodePassAtt].Value.ToString();
                                    break;
                                case XmlNodeSelectionAtt:
                                    // domain id, alle Datensätze, Gruppenmitgliedschaften
                                    domain.Selection = child.Attributes[XmlNodeSelectionAtt].Value.ToString();
                                    break;
                            }
                        }
                        //save domain to list
                        listOfDomains.Add(domain);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 504, rm.GetString("gotexceptionfrom") + " allDomains. " + ex.Message.ToString());
            }
            return listOfDomains;
        }


        public void createXMLData()
        {
            try
            {
                // Replaces any earlier data document with an empty xmlobjects root and puts an XML
                // declaration in front of it.
                xmlDataDoc = new XmlDocument();
                rootDataNode = xmlDataDoc.CreateElement("xmlobjects");
                xmlDataDoc.AppendChild(rootDataNode);

                //create encoding
                string webEncoding;
                if (encoding != null)
                {
                    // The encoding field holds Unicode, whose web name is utf-16, so the
                    // declaration reads version 1.0, encoding utf-16, standalone yes.
                    webEncoding = encoding.WebName;
                }
                else
                {
                    webEncoding = "unicode";
                }
                XmlDeclaration xmldecl;
                xmldecl = xmlDataDoc.CreateXmlDeclaration("1.0", webEncoding, "yes");
                // Add the new node to the document.
                xmlDataDoc.InsertBefore(xmldecl, rootDataNode);
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 505, rm.GetString("gotexceptionfrom") + " createXMLData. " + ex.Message.ToString());
            }
        }
        #region export membershipgroups
        private void searchGroupmemberships(string objectGuid, List<string[]> listObjects, LdapDomain domain)
        {
            // Finds the selected GUID in the loaded rows. A selected group exports its members; a
            // selected container, OU or domain (type 0) exports the members of every group below
            // it; a selected user or contact exports nothing.
            for (int i = 0; i < listObjects.Count; i++)
            {
                getCPUTime();
                string foundObjGUID = listObjects[i][0].ToString();
                if (foundObjGUID.Equals(objectGuid))
                {
                    string foundObjectDN = listObjects[i][1].ToString();
                    // is it really a group?
                    if (listObjects[i][4].ToString().Equals("2"))
                    {
                        saveGroups(listObjects, listObjects[i], rootDataNode, domain);
                    }
                    else
                    {
                        //container => search group
                        if (listObjects[i][4].ToString().Equals("0"))
                        {
                            for (int x = 0; x < listObjects.Count; x++)
                            {
                                getCPUTime();
                                // Descendants are found by DN substring match, leaving out the
                                // selected object itself.
                                if (listObjects[x][1].ToString().Contains(foundObjectDN)
                                    && !listObjects[x][0].ToString().Equals(objectGuid))
                                {
                                    String childObjectDN = listObjects[x][1].ToString();
                                    Console.WriteLine("Found " + childObjectDN);
                                    // 2 = group
                                    if (listObjects[x][4].ToString().Equals("2"))
                                    {
                                        saveGroups(listObjects, listObjects[x], rootDataNode, domain);
                                    }
                                }
                            }
                        }
                    }
                    Console.WriteLine("Found " + foundObjectDN);
                }
            }
        }


        // search for groups in AD
        private void saveGroups(List<string[]> listObjects, String[] objAD, XmlNode xmlNodeParent, LdapDomain domain)
        {
            // Looks the group up live by GUID to read its member list, then saves each loaded row
            // whose DN appears in that list.
            Logger.Log(LogEintragTyp.ProcessData, 743, "Search object with ObjectGUID " + objAD[0]);
            Logger.Log(LogEintragTyp.DirectoryData, 744, "Search object with ObjectGUID " + objAD[0]);
            DirectoryEntry dirRoot = new DirectoryEntry();
            dirRoot.Path = domain.Path;
            if (!String.IsNullOrEmpty(domain.User))
            {
                dirRoot.Username = domain.User;
            }
            string password = null;
            if (!String.IsNullOrEmpty(domain.Password))
            {
                password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(domain.Password), null,
                    DataProtectionScope.LocalMachine));
                dirRoot.Password = password;
            }
            string ADGuid = Guid2OctetString(objAD[0]);
            DirectorySearcher ds = new DirectorySearcher("objectGUID=" + ADGuid);
            ds.SearchRoot = dirRoot;
            ds.SearchScope = SearchScope.Subtree;
            try
            {
                SearchResult srch = ds.FindOne();
                if (srch != null)
                {
                    Logger.Log(LogEintragTyp.DirectoryData, 513, srch.Properties["distinguishedName"][0].ToString());
                    DirectoryEntry deNode = srch.GetDirectoryEntry();
                    Logger.Log(LogEintragTyp.DirectoryData, 514, deNode.Path.ToString());

                    //make List
                    List<String> listMembers = new List<string>();
                    for (int i = 0; i < deNode.Properties["member"].Count; i++)
                    {
                        getCPUTime();
                        listMembers.Add((string)deNode.Properties["member"][i]);
                    }
                    if (listMembers.Count > 0)
                    {
                        for (int i = 0; i < listObjects.Count; i++)
                        {
                            getCPUTime();
                            // List.Contains is exact and case-sensitive; members missing from the
                            // loaded rows, such as objects of another domain, are skipped, and a
                            // member that is itself a group is saved as one object, not expanded.
                            if (listMembers.Contains(listObjects[i][1].ToString()))
                            {
                                saveObject(listObjects[i], xmlNodeParent, domain);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 745, rm.GetString("gotexceptionfrom") + " searchGroupmemberships. " + ex.Message.ToString());
            }
        }
        #endregion export membershipgroups

        #region request from AD
        #region read GAL
        private object[] getGALList(LdapDomain domain, String importOUpath)
        {
            // Returns the DNs in globalAddressList of the Exchange services object in the
            // configuration partition, or null when it has none or the read fails; listObjects
            // then imports nothing.
            object[] returnValue = null;
            try
            {
                DirectoryEntry node = new DirectoryEntry();
                String domainDN = importOUpath.Substring(importOUpath.ToLower().IndexOf("dc="));
                node.Path = "LDAP://CN=Microsoft Exchange,CN=Services,CN=Configuration," + domainDN;
                if (!String.IsNullOrEmpty(domain.User))
                {
                    node.Username = domain.User;
                }
                if (!String.IsNullOrEmpty(domain.Password))
                {
                    var password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(domain.Password), null,
                        DataProtectionScope.LocalMachine));
                    node.Password = password;
                }
                try
                {
                    if (node.Properties["globalAddressList"].Value != null)
                    {
                        // A multi-valued property returns an object array and a single value a
                        // plain object, so the single case is wrapped to keep one return shape.
                        if (node.Properties["globalAddressList"].Count > 1)
                        {
                        returnValue = (object[])node.Properties["globalAddressList"].Value;
                        }
                        else
                        {
                            returnValue = new object[] {node.Properties["globalAddressList"].Value };
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(LogEintragTyp.Error, 764, "Got exception from getGALList: " + ex.Message.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 763, "Got exception from getGALList: " + ex.Message.ToString());
            }
            return returnValue;
        }
        #endregion read GAL

        #region got adAttributes from XmlNode



        #endregion got adAttributes from XmlNode

        #region read AD

        /// <summary>
        /// Reads all objects of the domain.
        /// </summary>
        /// <param name="domain">Domain configuration</param>
        private List<string[]> loadAD(LdapDomain domain)
        {
            // Default form with every property selected; the overload retries with fewer when that
            // query fails.
            return loadAD(domain, 0);
        }

        /// <summary>
        /// Reads every container, OU, domain, user, group and contact under domain.Path with one
        /// ADO query and returns one string row per object, columns in ADProperties.allProperties
        /// order. Mode 0 selects all properties; any other value leaves out extensionAttribute14
        /// and 15.
        /// </summary>
        private List<string[]> loadAD(LdapDomain domain, int fallunterscheidung)
        {
            List<string[]> listReturn = new List<string[]>();
            #region loadAD
            try
            {
                // anzahl Objekte
                int count = 0;
                int i = 0;

                string domainC = domain.Path;
                String query = "SELECT ";
                //all properties ( Outlook )
                if (fallunterscheidung == 0)
                {
                    for (i = 0; i < ADProperties.allProperties.Length; i++)
                    {
                        query = query + ADProperties.allProperties[i] + ",";
                    }
                }
                else
                {
                    for (i = 0; i < ADProperties.allProperties.Length; i++)
                    {
                        if (!ADProperties.allProperties[i].Equals(ADProperties.XmlNodeExtensionAttribute14Att) &&
                            !ADProperties.allProperties[i].Equals(ADProperties.XmlNodeExtensionAttribute15Att))
                        {
                            query = query + ADProperties.allProperties[i] + ",";
                        }
                    }
                }
                // Strips the trailing comma, so SELECT a,b, becomes SELECT a,b.
                query = query.Substring(0, query.Length - 1);
                // In the SQL dialect of the ADSI provider the quoted LDAP path is the FROM source
                // and the search covers everything below it.
                query = query + " from '" + domainC + "' WHERE objectClass = 'container' or objectClass = 'organizationalUnit' or objectClass = 'domain' or objectClass = 'user' or objectClass = 'group' or objectClass = 'contact' "; // stations should be ignored

                // execute query
                ADODB.Recordset rs = new ADODB.Recordset();

                // create ADO Connection
                ADODB.Connection cn = new ADODB.ConnectionClass();
                ADODB.Command cmd = new ADODB.CommandClass();
                cn.Provider = "ADsDSOObject";

                string username = null;
                if (!String.IsNullOrEmpty(domain.User.ToString()))
                {
                    username = domain.User;
                }
                string password = null;
                if (!String.IsNullOrEmpty(domain.Password.ToString()))
                {
                    password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(domain.Password), null,
                        DataProtectionScope.LocalMachine));
                }
                cn.Open("Active Directory Provider", username, password, 0);

                //Open Command with the Connection
                cmd.ActiveConnection = cn;
                try
                {
                    // execute query
                    cmd.CommandText = query;
                    cmd.Properties["Page Size"].Value = 10000;
                    object recAffected;
                    rs = cmd.Execute(out recAffected, Type.Missing, 0);
                    if (!rs.EOF)
                    {
                        count = 0;
                        Console.WriteLine("");
                        Console.WriteLine("** ** ** ** **");
                        Console.WriteLine(DateTime.Now.ToString());
                        while (!rs.EOF)
                        {
                            getCPUTime();

                            // read all properties
                            string[] objAD = new string[ADProperties.allProperties.Length];
                            // Each row has one slot per allProperties entry even when a column was
                            // not selected; reading such a column throws and stores an empty
                            // string.
                            for (i = 0; i < ADProperties.allProperties.Length; i++)
                            {
                                if (ADProperties.allProperties[i].Equals(ADProperties.XmlNodeGuidAtt))
                                {
                                    try
                                    {
                                        // objectGUID arrives as a byte array and is stored as
                                        // hyphenated Guid text, which Guid2OctetString later turns
                                        // back into filter bytes.
                                        objAD[i] = new Guid((Byte[])rs.Fields[ADProperties.XmlNodeGuidAtt].Value).ToString();
                                    }
                                    catch (Exception)
                                    {
                                        objAD[i] = "";
                                    }
                                }
                                else
                                {
                                    if (ADProperties.allProperties[i].Equals(ADProperties.XmlNodeDescriptionAtt))
                                    {
                                        // description and postOfficeBox come back as arrays; only
                                        // the first value is kept.
                                        if (rs.Fields[ADProperties.XmlNodeDescriptionAtt].Value != DBNull.Value)
                                        {
                                            try
                                            {
                                                objAD[i] = ((object[])rs.Fields[ADProperties.XmlNodeDescriptionAtt].Value)[0].ToString();
                                            }
                                            catch (Exception)
                                            {
                                                objAD[i] = "";
                                            }
                                        }
                                        else
                                        {
                                            objAD[i] = "";
                                        }
                                    }
                                    else
                                    {
                                        if (ADProperties.allProperties[i].Equals(ADProperties.XmlNodePostOfficeBoxAtt))
                                        {
                                            if (rs.Fields[ADProperties.XmlNodePostOfficeBoxAtt].Value != DBNull.Value)
                                            {
                                                try
                                                {
                                                    objAD[i] = ((object[])rs.Fields[ADProperties.XmlNodePostOfficeBoxAtt].Value)[0].ToString();
                                                }
                                                catch (Exception)
                                                {
                                                    objAD[i] = "";
                                                }
                                            }
                                            else
                                            {
                                                objAD[i] = "";
                                            }
                                        }
                                        else
                                        {
                                            if (ADProperties.allProperties[i].Equals(ADProperties.XmlNodeObjectClass))
                                            {
                                                try
                                                {
                                                    // objectClass becomes a type code through
                                                    // getImageIndex: 0 container, 1 user, 2 group, 3
                                                    // contact; the other methods test column 4 for these
                                                    // codes.
                                                    objAD[i] = getImageIndex((object[])rs.Fields[ADProperties.XmlNodeObjectClass].Value).ToString();
                                                }
                                                catch (Exception)
                                                {
                                                    objAD[i] = "";
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // Other columns use Value.ToString(); an empty
                                                    // column holds DBNull, whose text is the empty
                                                    // string.
                                                    objAD[i] = rs.Fields[ADProperties.allProperties[i]].Value.ToString();
                                                }
                                                catch (Exception)
                                                {
                                                    objAD[i] = "";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            listReturn.Add(objAD);

                            count++;
                            if (count % 500 == 0)
                            {
                                Console.WriteLine("Read " + count.ToString());
                            }
                            rs.MoveNext();
                        }
                        Console.WriteLine(DateTime.Now.ToString());
                        Console.WriteLine("Found objects in AD: " + listReturn.Count.ToString());
                        Console.WriteLine("** ** ** ** **");
                        Console.WriteLine("");
                    }
                    rs.Close();
                }
                catch (Exception ex)
                {
                    Logger.Log(LogEintragTyp.Error, 770, "loadAD: " + ex.Message.ToString() + " | Query: " + query);
                    // Only mode 0 retries, with extensionAttribute14 and 15 left out, so there is
                    // at most one retry; its rows replace the empty list.
                    if (fallunterscheidung == 0)
                    {
                        try
                        {
                            Console.WriteLine("Try to ignore extensionAttribute14 and extensionAttribute15.");
                            listReturn = loadAD(domain, 1);
                        }
                        catch (Exception ex2)
                        {
                            Logger.Log(LogEintragTyp.Error, 772, "loadAD with 2000: " + ex2.Message.ToString() + " | Query: " + query);
                        }
                    }
                }
                cn.Close();
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 771, "loadAD Error: " + ex.Message.ToString());
            }
            #endregion loadAD
            return listReturn;
        }


        private int getImageIndex(Object[] ocarray)
        {
            // Each class name is tested by substring and a later match overrides an earlier one:
            // top, person, organizationalPerson, contact gives 3; top, group gives 2; names
            // matching none, such as organizationalUnit, give 0.
            int iR = 0;
            if (ocarray.Length > 0)
            {
                foreach (Object oc in ocarray)
                {
                    //user
                    if (oc.ToString().ToLower().Contains("user"))
                    {
                        iR = 1;
                    }
                    //group
                    if (oc.ToString().ToLower().Contains("group"))
                    {
                        iR = 2;
                    }
                    //contact
                    if (oc.ToString().ToLower().Contains("contact"))
                    {
                        iR = 3;
                    }
                }
            }
            return iR;
        }
        #endregion read AD

        #region searching
        private void searchObjects(string objectGuid, List<string[]> listObjects, LdapDomain domain)
        {
            // Exports the object with the selected GUID; when it is a container, OU or domain
            // (type 0), exports instead every non-container object whose DN contains its DN.
            Logger.Log(LogEintragTyp.ProcessData, 511, "Search object with ObjectGUID " + objectGuid);
            Logger.Log(LogEintragTyp.DirectoryData, 512, "Search object with ObjectGUID " + objectGuid);
            for (int i = 0; i < listObjects.Count; i++)
            {
                getCPUTime();
                string foundObjGUID = listObjects[i][0].ToString();
                if (foundObjGUID.Equals(objectGuid))
                {
                    string foundObjectDN = listObjects[i][1].ToString();
                    if (!listObjects[i][4].ToString().Equals("0"))
                    {
                        saveObject(listObjects[i], rootDataNode, domain);
                    }
                    else
                    {
                        for (int x = 0; x < listObjects.Count; x++)
                        {
                            getCPUTime();
                            if (listObjects[x][1].ToString().Contains(foundObjectDN)
                                && !listObjects[x][0].ToString().Equals(objectGuid))
                            {
                                String childObjectDN = listObjects[x][1].ToString();
                                Console.WriteLine("Found " + childObjectDN);
                                // 1=user 2=group 3=contact
                                if (!listObjects[x][4].ToString().Equals("0"))
                                {
                                    saveObject(listObjects[x], rootDataNode, domain);
                                }
                            }
                        }
                    }
                    Console.WriteLine("Found " + foundObjectDN);
                }
            }
        }


        // search for object in AD
        private void saveObject(string[] objAD, XmlNode xmlNodeParent, LdapDomain domain)
        {
            // check limit
            if (limit < limitexport || nolimit)
            {
                // The object counts against the shared limit and soWrite even when it ends up not
                // written.
                limit++;
                soWrite++;
                string logtext = "";
                try
                {
                    Logger.Log(LogEintragTyp.DirectoryData, 520, "Writing object to data file. " + objAD[1].ToString());
                    Logger.Log(LogEintragTyp.ProcessData, 521, "Writing object to data file." + objAD[0].ToString());

                    String transferAddress = "";
                    Boolean write = false; //check Mailnickname and proxyAddress and exchangemailbox haveMailboxAddress

                    // search ID's
                    int nExtensionAttribute9 = -1;
                    int nTargetAddress = -1;
                    int nMail = -1;
                    int nText = -1;
                    int nExchHideFromAddressLists = -1;

                    // Finds the column positions of the five attributes needed below; each must be
                    // in ADProperties.allProperties, otherwise its index stays -1, the array
                    // access throws and the outer catch logs it.
                    for (int i = 0; i < ADProperties.allProperties.Length; i++)
                    {
                        getCPUTime();
                        if (ADProperties.allProperties[i].Equals(ADProperties.XmlNodeExtensionAttribute9Att))
                        {
                            nExtensionAttribute9 = i;
                        }
                        if (ADProperties.allProperties[i].Equals(ADProperties.XmlNodeTargetAddressAtt))
                        {
                            nTargetAddress = i;
                        }
                        if (ADProperties.allProperties[i].Equals(ADProperties.XmlNodeMailAtt))
                        {
                            nMail = i;
                        }
                        if (ADProperties.allProperties[i].Equals(ADProperties.XmlNodeNameAtt))
                        {
                            nText = i;
                        }
                        if (ADProperties.allProperties[i].Equals(ADProperties.XmlNodeMsExchHideFromAddressListsAtt))
                        {
                            nExchHideFromAddressLists = i;
                        }
                    }
                    // Objects hidden from address lists are never exported; otherwise the value
                    // nogalsync in extensionAttribute9, in any case, excludes the object.
                    if (!String.IsNullOrEmpty(objAD[nExchHideFromAddressLists]) &&
                        objAD[nExchHideFromAddressLists].ToString().ToLower().Equals("true"))
                    {
                        write = false;
                    }
                    else
                    {
                        // check ad-nogalsync extensionattribute9
                        if (String.IsNullOrEmpty(objAD[nExtensionAttribute9]))
                        {
                            write = true;
                        }
                        else
                        {
                            if (!objAD[nExtensionAttribute9].ToString().ToLower().Equals("nogalsync"))
                            {
                                write = true;
                            }
                            else
                            {
                                write = false;
                            }
                        }
                    }

                    // targetAddress wins; without it mail is used with SMTP: added when missing,
                    // and an object with neither is not written.
                    if (!String.IsNullOrEmpty(objAD[nTargetAddress]))
                    {
                        transferAddress = objAD[nTargetAddress].ToString();
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(objAD[nMail]))
                        {
                            transferAddress = objAD[nMail].ToString();
                            if (!transferAddress.ToUpper().StartsWith("SMTP:"))
                            {
                                transferAddress = "SMTP:" + transferAddress;
                            }
                        }
                        else
                        {
                            write = false;
                            Logger.Log(LogEintragTyp.DirectoryData, 522, "Not mail enabled.");
                        }
                    }

                    //check if exists
                    try
                    {
                        // A DN already in the document is not written twice, which matters when
                        // selections overlap; xpathLiteral keeps apostrophes in a DN from breaking
                        // the XPath query.
                        XmlNodeList exportedNodes = xmlDataDoc.SelectNodes("/xmlobjects/object[@distinguishedName=" + xpathLiteral(objAD[1].ToString()) + "]");
                        if (exportedNodes.Count > 0)
                        {
                            write = false;
                            Logger.Log(LogEintragTyp.DirectoryData, 688, "Object is already exported.");
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogEintragTyp.Error, 689, rm.GetString("gotexceptionfrom") + " saveObject. " + ex.Message.ToString());
                    }

                    if (write)
                    {
                        XmlNode xmlNodeChild = xmlDataDoc.CreateElement("object");
                        xmlNodeParent.AppendChild(xmlNodeChild);
                        Logger.Log(LogEintragTyp.DirectoryData, 523, "Object " + objAD[1].ToString() + " is written to data file.");
                        Logger.Log(LogEintragTyp.ProcessData, 524, "Object " + objAD[0].ToString() + " is written to data file.");
                        logtext = "Object " + objAD[0].ToString() + " is written to data file.";

                        // all attributes are run through and saved

                        //email
                        xmlAttribute = xmlDataDoc.CreateAttribute(ADProperties.XmlNodeMailAtt);
                        // mail drops the first five characters, which assumes the five-character
                        // SMTP: prefix; targetAddress keeps the full value, so the mail value m
                        // ends up as mail m and targetAddress SMTP:m.
                        xmlAttribute.Value = transferAddress.Substring(5, transferAddress.Length - 5);
                        xmlNodeChild.Attributes.Append(xmlAttribute);
                        xmlAttribute = xmlDataDoc.CreateAttribute(ADProperties.XmlNodeTargetAddressAtt);
                        xmlAttribute.Value = transferAddress;
                        xmlNodeChild.Attributes.Append(xmlAttribute);
                        Logger.Log(LogEintragTyp.DirectoryData, 525, "Add email address. " + transferAddress);
                        Logger.Log(LogEintragTyp.ProcessData, 526, "Add email address.");
                        logtext = logtext + "\n" + "Add email address. " + transferAddress;

                        // name
                        if (!String.IsNullOrEmpty(objAD[nText]))
                        {
                            xmlAttribute = xmlDataDoc.CreateAttribute(XmlNodeTextAtt);
                            xmlAttribute.Value = objAD[nText].ToString();
                            xmlNodeChild.Attributes.Append(xmlAttribute);
                            Logger.Log(LogEintragTyp.DirectoryData, 527, "Add text attribute. " + objAD[nText].ToString());
                            Logger.Log(LogEintragTyp.ProcessData, 528, "Add text attribute.");
                            logtext = logtext + "\n" + "Add text attribute. " + objAD[nText].ToString();
                        }

                        // write distinguishedName attribute ( extensionAttribute9 will be replaced)
                        addAttribute(xmlNodeChild, objAD, ADProperties.XmlNodeDistinguishedNameAtt);

                        // The export schema is read from the config on every call; DN, GUID, mail
                        // and targetAddress are skipped because they are written above.
                        List<string> schemaOfPropertiesExport = getPropertiesExport(domain);

                        foreach (string PropertyName in schemaOfPropertiesExport.ToArray())
                        {
                            getCPUTime();
                            if (!PropertyName.Equals(ADProperties.XmlNodeDistinguishedNameAtt)
                                && !PropertyName.Equals(ADProperties.XmlNodeGuidAtt)
                                && !PropertyName.Equals(ADProperties.XmlNodeMailAtt)
                                && !PropertyName.Equals(ADProperties.XmlNodeTargetAddressAtt))
                            {
                                string attributeLog = addAttribute(xmlNodeChild, objAD, PropertyName);
                                if (!String.IsNullOrEmpty(attributeLog))
                                {
                                    logtext = logtext + "\n" + attributeLog;
                                }
                            }
                        }
                        Logger.Log(LogEintragTyp.Ultimate, 730, logtext);

                        //every x entries - save to file
                        if (soWrite > soLimit)
                        {
                            // save data
                            try
                            {
                                // Saves the document built so far, so a long export leaves a
                                // partial file on disk; the final save in exportData overwrites
                                // it.
                                xmlDataDoc.Save(dataFile);
                                soWrite = 0;
                                Logger.Log(LogEintragTyp.Information, 738, "Writing to file successfull. " + dataFile);
                                Logger.Log(LogEintragTyp.Summery, 739, "Writing to file successfull. " + dataFile);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(LogEintragTyp.Error, 740, rm.GetString("gotexceptionfrom") + " exportData. " + ex.Message.ToString());
                                Logger.Log(LogEintragTyp.Error, 741, "Could not write data file. " + dataFile);
                                Logger.Log(LogEintragTyp.Summery, 742, "Error to writing to file." + dataFile);
                            }
                        }

                    }
                    else
                    {
                        Logger.Log(LogEintragTyp.DirectoryData, 618, "No export by GALsync. May be no mail address or excluded by nogalsync-value in extension attribute.");
                        Logger.Log(LogEintragTyp.ProcessData, 619, "No export by GALsync. May be no mail address or excluded by nogalsync-value in extension attribute.");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(LogEintragTyp.Error, 653, rm.GetString("gotexceptionfrom") + " saveObject. " + ex.Message.ToString());
                }
            }
        }

        //add attribute to an object
        private string addAttribute(XmlNode xmlNodeChild, string[] objAD, string AttributeName)
        {
            // Copies one row value into an attribute when the name is in allProperties and the
            // value is non-empty; returns the log line, or an empty string when nothing was added.
            string returnValue = "";
            for (int i = 0; i < ADProperties.allProperties.Length; i++)
            {
                if (ADProperties.allProperties[i].Equals(AttributeName))
                {
                    if (!String.IsNullOrEmpty(objAD[i]))
                    {
                        xmlAttribute = xmlDataDoc.CreateAttribute(AttributeName);
                        xmlAttribute.Value = objAD[i].ToString();
                        xmlNodeChild.Attributes.Append(xmlAttribute);
                        Logger.Log(LogEintragTyp.DirectoryData, 530, "Add " + AttributeName + " attribute. " + objAD[i].ToString());
                        Logger.Log(LogEintragTyp.ProcessData, 531, "Add " + AttributeName + " attribute.");
                        returnValue = "Add " + AttributeName + " attribute. " + objAD[i].ToString();
                    }
                }
            }
            return returnValue;
        }
        #endregion searching
        #endregion request from AD

        #region got properties from XmlNode
        #region get title and format
        #region get extensionattributes and format
        public List<string> getPropertiesExport(LdapDomain domain)
        {
            // Lists the name attribute of each child of the properties{id} element inside the
            // domain entry whose id matches; these names are the extra attributes saveObject
            // exports.
            List<string> propertiesList = new List<string>();

            string sXPathQuery = "/xmlconfig/domains";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                if (xmlNode != null)
                {
                    // A domain entry without an id attribute throws, and the empty outer catch
                    // returns whatever was collected before it.
                    foreach (XmlNode child in xmlNode.ChildNodes)
                    {
                        // id
                        if (Convert.ToInt32(child.Attributes[XmlNodeIdAtt].Value) == domain.Id)
                        {
                            // When several properties{id} children exist, the last one wins.
                            XmlNode childPr = null;

                            foreach (XmlNode child2 in child.ChildNodes)
                            {
                                if (child2.Name.ToString().Equals("properties" + domain.Id.ToString()))
                                {
                                    childPr = child2;
                                }
                            }
                            if (childPr != null)
                            {
                                foreach (XmlNode child2 in childPr.ChildNodes)
                                {
                                    // read  attributes for formatting
                                    try
                                    {
                                        // Children without a name attribute are skipped.
                                        propertiesList.Add(child2.Attributes[XmlDataFileNameAtt].Value.ToString());
                                    }
                                    catch (Exception)
                                    { }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
            return propertiesList;
        }

        public List<string[]> getPropertiesImport()
        {
            // Reads import rules from the properties1 element of the first domain entry only,
            // whatever domain is being imported; returns null when there is none.
            List<string[]> propertiesList = null;
            string sXPathQuery = "/xmlconfig/domains/domain";
            try
            {
                XmlNode xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                if (xmlNode != null)
                {
                    foreach (XmlNode child in xmlNode.ChildNodes)
                    {
                        if (child.Name.Equals("properties1"))
                        {
                            propertiesList = new List<string[]>();
                            foreach (XmlNode child2 in child.ChildNodes)
                            {
                                // read  attributes for formatting
                                try
                                {
                                    // Every rule needs all five attributes name, prefix, suffix,
                                    // find and replace, even if empty; a rule missing one of them
                                    // is skipped.
                                    string[] format = new string[5];
                                    format[0] = child2.Attributes[XmlDataFileNameAtt].Value.ToString();
                                    format[1] = child2.Attributes["prefix"].Value.ToString();
                                    format[2] = child2.Attributes["suffix"].Value.ToString();
                                    format[3] = child2.Attributes["find"].Value.ToString();
                                    format[4] = child2.Attributes["replace"].Value.ToString();
                                    propertiesList.Add(format);
                                }
                                catch (Exception)
                                { }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
            return propertiesList;
        }
        #endregion get extensionattributes and format
        #endregion get title and format
        #endregion got properties from XmlNode
        #endregion export data


        #region security
        #region decrypt data
        private void decryptData()
        {
            // security
            string sXPathQuery = "/xmlconfig/security";
            // Undoes encryptData on xmlDataDoc in place, according to the crypt attribute of
            // /xmlconfig/security. A missing section, a missing attribute or an unknown value
            // leaves the document as loaded.
            try
            {
                XmlNode rootNodeSecurity = xmlDoc.SelectSingleNode(sXPathQuery);
                if (rootNodeSecurity != null)
                {
                    if (
                        existsAttribute(
                        rootNodeSecurity, XmlNodeSecurityCryptAtt))
                    {
                        //schlüssel lesen
                        switch (rootNodeSecurity.Attributes[XmlNodeSecurityCryptAtt].Value.ToString())
                        {
                            case "asymmetric":
                                // Asymmetric: the element text is a base64 DPAPI blob holding the
                                // RSA key pair as XML, since the private part is needed to unwrap
                                // the session key.
                                if (!String.IsNullOrEmpty(rootNodeSecurity.InnerText.ToString()))
                                {
                                    try
                                    {
                                        // FromXmlString replaces this provider's key with the
                                        // stored one.
                                        RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(4096);

                                        string lTmpKeyPar = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(
                                            rootNodeSecurity.InnerText.ToString()), null,
                                            DataProtectionScope.LocalMachine));

                                        rsa.FromXmlString(lTmpKeyPar);
                                        // Decrypt the passed XmlDocument using the RSA key.
                                        DecryptAsym(xmlDataDoc, rsa, "rsaKey");
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log(LogEintragTyp.Error, 15, rm.GetString("gotexectionfromdecryptdata") + " " + ex.Message.ToString());
                                    }
                                }
                                else
                                {
                                    Logger.Log(LogEintragTyp.Error, 16, rm.GetString("nokeyavaible"));
                                }
                                break;
                            case "symmetric":
                                // Symmetric: the inner XML is a base64 DPAPI blob holding a
                                // RijndaelManagedKey document for GetSessionKey; a failure while
                                // unprotecting or parsing throws to the outer catch.
                                if (rootNodeSecurity.HasChildNodes)
                                {
                                    RijndaelManaged sessionKey = GetSessionKey(Encoding.UTF8.GetString(ProtectedData.
                                        Unprotect(Convert.FromBase64String(rootNodeSecurity.InnerXml),
                                        null, DataProtectionScope.LocalMachine)));
                                    try
                                    {
                                        DecryptSym(xmlDataDoc, sessionKey);
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log(LogEintragTyp.Error, 695, rm.GetString("gotexectionfromdecryptdata") + " " + ex.Message.ToString());
                                    }

                                    if (sessionKey != null)
                                    {
                                        // Clear wipes the key material once decryption is done.
                                        sessionKey.Clear();
                                    }
                                }
                                else
                                {
                                    Logger.Log(LogEintragTyp.Error, 696, rm.GetString("nokeyavaible"));
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 17, rm.GetString("gotexectionfromdecryptdata") + " " + ex.Message.ToString());
            }
        }
        #endregion decrypt data


        #region session key
        /// <summary>
    /// Rebuild a session key.
    /// </summary>
    /// <param name="sessionKeyString"></param>
    /// <returns></returns>
        public RijndaelManaged GetSessionKey(string sessionKeyString)
        {
            // Load the passed XML.
            XmlDocument SessionKeyXml = new XmlDocument();
            // Expects a RijndaelManagedKey root with base64 Key and IV children and an optional
            // format attribute that must be B64; another format throws, and a missing root throws
            // on the null node.
            SessionKeyXml.LoadXml(sessionKeyString);

            // Create the session key.
            XmlNode RootNode = SessionKeyXml.SelectSingleNode("/RijndaelManagedKey");
            XmlAttribute Attribute = RootNode.Attributes["format"];
            if (Attribute != null && Attribute.Value != "B64")
                throw new ApplicationException("Unknown key format " + Attribute.Value);

            byte[] Key = null, IV = null;

            foreach (XmlNode Node in RootNode.ChildNodes)
            {
                switch (Node.Name)
                {
                    case "Key":
                        Key = Convert.FromBase64String(Node.InnerText);
                        break;
                    case "IV":
                        IV = Convert.FromBase64String(Node.InnerText);
                        break;
                }
            }

            // A missing Key or IV stays null, and the Key and IV setters reject null with an
            // exception.
            return new RijndaelManaged
            {
                Key = Key,
                IV = IV
            };
        }
        #endregion session key

        #region http://support.microsoft.com/?kbid=307010
        #region Public Sub EncryptSym
        /// <summary>
        /// Encrypt the passed element using the passed symmetric algorithm.
        /// This can be retrieved by calling DecryptSym.
        /// </summary>
        /// <param name="Doc">The XmlDocument containing the element(s) to encrypt.</param>
        /// <param name="ElementName">The element name to encrypt.</param>
        /// <param name="Key">The algorithm to encrypt with.</param>
        public static void EncryptSym(XmlDocument Doc, string ElementName,
            SymmetricAlgorithm Key)
        {
            // Check the arguments.
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            // Replaces the first element named ElementName, tag included, with an EncryptedData
            // element. Only a Rijndael key passes the algorithm check below; any other key throws
            // CryptographicException.
            if (ElementName == null)
                throw new ArgumentNullException("ElementToEncrypt");
            if (Key == null)
                throw new ArgumentNullException("Alg");

            // Find the specified element in the XmlDocument object and create a new XmlElemnt object.
            XmlElement elementToEncrypt = Doc.GetElementsByTagName(ElementName)[0] as XmlElement;

            // Throw an XmlException if the element was not found.
            if (elementToEncrypt == null)
            {
                throw new XmlException("The specified element was not found");
            }

            // Encrypt the element.
            // Replace the element with the encrypted value.

            // Create an EncryptedXml instance.
            EncryptedXml eXml = new EncryptedXml();

            // Encrypt the element.
            byte[] encryptedElement = eXml.EncryptData(elementToEncrypt, Key, false);

            // Create an EncryptedData object.
            EncryptedData encryptionElement = new EncryptedData();
            // XmlEncElementUrl marks that the whole element was encrypted, matching the false
            // content flag above.
            encryptionElement.Type = EncryptedXml.XmlEncElementUrl;

            // Set the encryption method.
            string encryptionMethod = null;

            if (Key is TripleDES)
            {
                encryptionMethod = EncryptedXml.XmlEncTripleDESUrl;
            }
            else if (Key is DES)
            {
                encryptionMethod = EncryptedXml.XmlEncDESUrl;
            }

            if (Key is Rijndael)
            {
                // The key size picks the AES URI for 128, 192 or 256 bits; encryptData passes the
                // key from GetSessionKey, so the size follows the stored key.
                switch (Key.KeySize)
                {
                    case 128:
                        encryptionMethod = EncryptedXml.XmlEncAES128Url;
                        break;
                    case 192:
                        encryptionMethod = EncryptedXml.XmlEncAES192Url;
                        break;
                    case 256:
                        encryptionMethod = EncryptedXml.XmlEncAES256Url;
                        break;
                }
            }
            else
            {
                // Throw an exception if the transform is not in the previous categories
                throw new System.Security.Cryptography.CryptographicException("The specified algorithm is not supported for XML Encryption.");
            }

            encryptionElement.EncryptionMethod = new EncryptionMethod(encryptionMethod);

            // Add the encrypted element data to an EncryptedData object.
            encryptionElement.CipherData.CipherValue = encryptedElement;

            // Replace the element from the original XmlDocument object with the EncryptedData element.
            EncryptedXml.ReplaceElement(elementToEncrypt, encryptionElement, false);
        }
        #endregion Public Sub EncryptSym

        #region Public Sub DecryptSym
        /// <summary>
        /// Decrypt an XmlDocument that was encrypted using EncryptSym.
        /// </summary>
        /// <param name="Doc">The XmlDocument containing the 
        /// encrypted data.</param>
        /// <param name="Alg">A SymmetricAlgorithm that can decrypt.</param>
        public static void DecryptSym(XmlDocument Doc,
            SymmetricAlgorithm Alg)
        {
            // Check the arguments.
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            // Decrypts only the first EncryptedData element and puts the plaintext XML back in its
            // place; the key must be the one EncryptSym used.
            if (Alg == null)
                throw new ArgumentNullException("Alg");


            // Find the EncryptedData element in the XmlDocument.
            XmlElement encryptedElement = Doc.GetElementsByTagName("EncryptedData")[0] as XmlElement;

            // If the EncryptedData element was not found, throw an exception.
            if (encryptedElement == null)
            {
                throw new XmlException("The EncryptedData element was not found.");
            }

            // Create an EncryptedData object and populate it.
            EncryptedData eData = new EncryptedData();
            eData.LoadXml(encryptedElement);

            // Create a new EncryptedXml object.
            EncryptedXml exml = new EncryptedXml();

            // Decrypt the element using the symmetric key.
            byte[] rgbOutput = exml.DecryptData(eData, Alg);

            // Replace the encryptedData element with the plaintext XML element.
            exml.ReplaceData(encryptedElement, rgbOutput);
        }
        #endregion Public Sub DecryptSym

        #region public static void DecryptAsym
        /// <summary>
        /// Decrypt an XmlDocument with an asymmetric key / private key.
        /// </summary>
        /// <param name="Doc">The XmlDocument containing the encrypted data.</param>
        /// <param name="Alg">The RSA key to decrypt with.</param>
        /// <param name="KeyName">The name of the key.</param>
        public static void DecryptAsym(XmlDocument Doc, RSA Alg, string KeyName)
        {
            // Check the arguments. 
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            // EncryptedXml finds each EncryptedKey whose KeyName is KeyName, unwraps the session
            // key with the RSA private key and decrypts the data it references; encryptData uses
            // the name rsaKey, and decryptData passes the same.
            if (Alg == null)
                throw new ArgumentNullException("Alg");
            if (KeyName == null)
                throw new ArgumentNullException("KeyName");

            // Create a new EncryptedXml object.
            EncryptedXml exml = new EncryptedXml(Doc);

            // Add a key-name mapping.
            // This method can only decrypt documents
            // that present the specified key name.
            exml.AddKeyNameMapping(KeyName, Alg);

            // Decrypt the element.
            exml.DecryptDocument();
        }
        #endregion
    #endregion http://support.microsoft.com/?kbid=307010

        #region http://msdn.microsoft.com/en-us/library/system.security.cryptography.protecteddata.aspx
        #region public static void EncryptAsym
        /// <summary>
        /// Encrypt the passed element in an XmlDocument instance
        /// using a RijndaelManaged instance. The resulting key
        /// is themn encrypted with the public key of the passed
        /// RSA instance.
        /// </summary>
        /// <param name="Doc">The XmlDocument instance to encrypt.</param>
        /// <param name="ElementToEncrypt">The name of the element in the XmlDocument to encrypt.</param>
        /// <param name="Alg">The RSA instance containing the public key to 
        /// encrypt the RijndaelManaged key with.</param>
        public static void EncryptAsym(XmlDocument Doc, string ElementToEncrypt, string EncryptionElementID, RSA Alg, string KeyName)
        {
            // Check the arguments.  
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            // Encrypts the named element with a fresh 256-bit AES key and wraps that key with RSA,
            // so only the holder of the private key can read the file; the result carries KeyName
            // for DecryptAsym.
            if (ElementToEncrypt == null)
                throw new ArgumentNullException("ElementToEncrypt");
            if (EncryptionElementID == null)
                throw new ArgumentNullException("EncryptionElementID");
            if (Alg == null)
                throw new ArgumentNullException("Alg");
            if (KeyName == null)
                throw new ArgumentNullException("KeyName");

            ////////////////////////////////////////////////
            // Find the specified element in the XmlDocument
            // object and create a new XmlElemnt object.
            ////////////////////////////////////////////////
            XmlElement elementToEncrypt = Doc.GetElementsByTagName(ElementToEncrypt)[0] as XmlElement;

            // Throw an XmlException if the element was not found.
            if (elementToEncrypt == null)
            {
                throw new XmlException("The specified element was not found");
            }

            RijndaelManaged sessionKey = null;

            try
            {
                //////////////////////////////////////////////////
                // Create a new instance of the RijndaelManaged 
                // class.  This generates a new key and initialization  
                // vector (IV).
                //////////////////////////////////////////////////
                sessionKey = new RijndaelManaged();

                // This example uses a 256-bit key.
                sessionKey.KeySize = 256;

                //////////////////////////////////////////////////
                // Encrypt the element with the symmetric key.
                //////////////////////////////////////////////////
                EncryptedXml eXml = new EncryptedXml();

                byte[] encryptedElement = eXml.EncryptData(elementToEncrypt, sessionKey, false);

                //////////////////////////////////////////////////
                // Construct an EncryptedData object and populate
                // it with the desried encrypted data and properties.
                //////////////////////////////////////////////////
                EncryptedData edElement = new EncryptedData();
                edElement.Type = EncryptedXml.XmlEncElementUrl;
                // The Id lets the EncryptedKey point at this data through the #Id reference below;
                // encryptData passes GALsync.
                edElement.Id = EncryptionElementID;

                // Create an EncryptionMethod element so that the 
                // receiver knows which algorithm to use for decryption.
                // Determine what kind of algorithm is being used and
                // supply the appropriate URL to the EncryptionMethod element.

                edElement.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncAES256Url);

                //////////////////////////////////////////////////
                // Encrypt the session key and add it to an EncryptedKey element.
                //////////////////////////////////////////////////
                EncryptedKey ek = new EncryptedKey();

                // false selects RSA PKCS#1 v1.5 padding rather than OAEP, matching the
                // XmlEncRSA15Url method set on the key.
                byte[] encryptedKey = EncryptedXml.EncryptKey(sessionKey.Key, Alg, false);

                ek.CipherData = new CipherData(encryptedKey);

                ek.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSA15Url);

                //////////////////////////////////////////////////
                // Set the KeyInfo element to specify the
                // name of the RSA key.
                //////////////////////////////////////////////////

                DataReference dr = new DataReference();
                dr.Uri = "#" + EncryptionElementID;
                ek.AddReference(dr);

                // Create a new KeyInfo element.
                edElement.KeyInfo = new KeyInfo();

                // Specify a KeyName.
                KeyInfoName kin = new KeyInfoName();
                kin.Value = KeyName;

                // Add the KeyName to the EncryptedKey.                
                ek.KeyInfo.AddClause(kin);

                // Add the encrypted key to the  
                // EncryptedData object.
                edElement.KeyInfo.AddClause(new KeyInfoEncryptedKey(ek));

                //////////////////////////////////////////////////
                // Add the encrypted element data to the 
                // EncryptedData object.
                //////////////////////////////////////////////////
                edElement.CipherData.CipherValue = encryptedElement;

                //////////////////////////////////////////////////
                // Replace the element from the original XmlDocument
                // object with the EncryptedData element.
                //////////////////////////////////////////////////
                EncryptedXml.ReplaceElement(elementToEncrypt, edElement, false);
            }

            catch (Exception e)
            {
                // Throw the exception
                throw e;
            }
            finally
            {
                // Free up resources.
                if (sessionKey != null)
                {
                    // The session key is wiped whether encryption succeeded or not.
                    sessionKey.Clear();
                }
            }
        }
        #endregion public static void EncryptAsym
    #endregion http://msdn.microsoft.com/en-us/library/system.security.cryptography.protecteddata.aspx

    #region encrypt data
        public bool encryptData()
        {
            // Encrypts the xmlobjects root of the data document in place and returns false only
            // when encryption was configured but failed or had no key. Without a security section,
            // a crypt attribute or a known crypt value it returns true and the file is saved
            // unencrypted.
            bool encrypted = true;
            // security
            string sXPathQuery = "/xmlconfig/security";
            try
            {
                XmlNode rootNodeSecurity = xmlDoc.SelectSingleNode(sXPathQuery);
                if (rootNodeSecurity != null)
                {
                    if (
                        existsAttribute(
                        rootNodeSecurity, XmlNodeSecurityCryptAtt))
                    {
                        //schlüssel lesen
                        switch (rootNodeSecurity.Attributes[XmlNodeSecurityCryptAtt].Value.ToString())
                        {
                            case "asymmetric":
                                // Asymmetric export reads the public key XML directly from the
                                // inner XML, not as a DPAPI blob, while decryptData needs the
                                // protected key pair on the import side.
                                if (!String.IsNullOrEmpty(rootNodeSecurity.InnerText.ToString()))
                                {
                                    try
                                    {
                                        RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(4096);
                                        rsa.FromXmlString(rootNodeSecurity.InnerXml);
                                        EncryptAsym(xmlDataDoc, "xmlobjects", "GALsync", rsa, "rsaKey");
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log(LogEintragTyp.Error, 501, rm.GetString("gotexceptionfrom") + " encryptData. " + ex.Message.ToString());
                                        encrypted = false;

                                    }
                                }
                                else
                                {
                                    Logger.Log(LogEintragTyp.Error, 502, "No public key available.");
                                    encrypted = false;
                                }
                                break;
                            case "symmetric":
                                // Symmetric export uses the same DPAPI-protected key document as
                                // decryptData, so both machines must hold the same key, each
                                // protected for its own machine.
                                if (rootNodeSecurity.HasChildNodes)
                                {
                                    RijndaelManaged sessionKey = GetSessionKey(Encoding.UTF8.GetString(ProtectedData.
                                        Unprotect(Convert.FromBase64String(rootNodeSecurity.InnerXml),
                                        null, DataProtectionScope.LocalMachine)));
                                    try
                                    {
                                        EncryptSym(xmlDataDoc, "xmlobjects", sessionKey);
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log(LogEintragTyp.Error, 697, rm.GetString("gotexceptionfrom") + " encryptData. " + ex.Message.ToString());
                                        encrypted = false;

                                    }

                                    if (sessionKey != null)
                                    {
                                        sessionKey.Clear();
                                    }
                                }
                                else
                                {
                                    Logger.Log(LogEintragTyp.Error, 698, "No public key available.");
                                    encrypted = false;
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 503, rm.GetString("gotexceptionfrom") + " encryptData. " + ex.Message.ToString());
                encrypted = false;
            }
            return encrypted;
        }
        #endregion encrypt data
    #endregion security

        #region pack
        // pack with gzip
        private string gpacken()
        {
            // Gzips dataFile next to itself with the last four characters replaced by .gzip, so
            // data.xml becomes data.gzip, and returns that path. Errors are swallowed and the path
            // is still returned, so callers check that the file exists.
            string target = "";
            System.IO.FileStream sourceFile = null;
            System.IO.FileStream targetFile = null;
            try
            {
                //read filestram for complression
                sourceFile = new System.IO.FileStream(dataFile, System.IO.FileMode.Open);
                target = dataFile.Substring(0, dataFile.Length - 4) + ".gzip";
                // write compression stream to target    
                targetFile = new System.IO.FileStream(target, System.IO.FileMode.Create);
                System.IO.Compression.GZipStream Compressor = new System.IO.Compression.GZipStream(targetFile,
                    System.IO.Compression.CompressionMode.Compress);
                byte[] buffer = new byte[1024];
                int nRead;
                // Read the file 
                while ((nRead = sourceFile.Read(buffer, 0, buffer.Length)) > 0)
                {
                    Compressor.Write(buffer, 0, nRead);			//Write the Zipped file 
                }
                sourceFile.Close();				//Close the file we are reading from
                // Closing the GZipStream writes the gzip trailer; an archive closed without it is
                // cut short.
                Compressor.Close();				//Close the zipped file 
            }
            catch (Exception)
            {
            }
            finally
            {
                if (sourceFile != null) sourceFile.Close();
                if (targetFile != null) targetFile.Close();
            }
            return target;
        }

        private void gentpacken(string gzDataFile)
        {
            // Unpacks a gzip archive into dataFile, replacing it; errors are rethrown after the
            // streams are closed.
            System.IO.FileStream sourceFile = null;
            System.IO.FileStream targetFile = null;
            try
            {
                //read filestram for complression
                sourceFile = new System.IO.FileStream(gzDataFile, System.IO.FileMode.Open);
                // write compression stream to target    
                targetFile = new System.IO.FileStream(dataFile, System.IO.FileMode.Create);
                System.IO.Compression.GZipStream decompressor = new System.IO.Compression.GZipStream(sourceFile,
                    System.IO.Compression.CompressionMode.Decompress);
                byte[] buffer = new byte[1024];
                int nRead;
                // Read the file and read through the entire source file in an incremental fashion
                while ((nRead = decompressor.Read(buffer, 0, buffer.Length)) != 0)
                {
                    targetFile.Write(buffer, 0, nRead);			//Write the decompressed file 
                }
                targetFile.Close();				//Close the file we are writing to
                decompressor.Close();				//Close the zipped file 
            }
            catch (Exception)
            {
                // a damaged archive is no data file: the caller imports nothing
                throw;
            }
            finally
            {
                if (sourceFile != null) sourceFile.Close();
                if (targetFile != null) targetFile.Close();
            }
        }
        #endregion pack


        #region convert


        private String Guid2OctetString(String objectGuid)
        {
            // Guid.ToByteArray puts the first three groups in little-endian order, the order AD
            // stores objectGUID in, and each byte becomes \xx:
            // 01020304-0506-0708-090a-0b0c0d0e0f10 turns into
            // \04\03\02\01\06\05\08\07\09\0a\0b\0c\0d\0e\0f\10. A string that is not a GUID throws
            // FormatException.
            Guid guid = new Guid(objectGuid);
            byte[] blobGUID = guid.ToByteArray();
            String strGUID = "";
            foreach (byte b in blobGUID) strGUID += "\\" + b.ToString("x2");
            return strGUID;
        }
        #endregion convert


        #region transfer
        #region localFile
        #endregion localFile

        // gibt die weitergabemethode auf dem stick an valuse=manual, email, ftp, fileshare
        // keine angabe = manual
        private string getTransferType()
        {
            // Returns the typ attribute of /xmlconfig/transfer, or an empty string when the node
            // or the attribute is missing; callers compare it case-sensitively with TransferType
            // names.
            string returnValue = "";

            // emailsettings
            string sXPathQuery = "/xmlconfig/transfer";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                if (xmlNode != null)
                {
                    returnValue = xmlNode.Attributes[XmlNodeTransferTypeAtt].Value.ToString();
                }
            }
            catch (Exception)
            { }
            return returnValue;
        }
        #region emailsend
        #region mailconfig
        // parameters are provided by the config file
        public SMTPMail getSmtpConfiguration(string xpathQuery)
        {
            // Fills an SMTPMail from the smtphost, from, to, cc, bc and subject attributes of the
            // node at xpathQuery. They are read in that order and the first missing one ends the
            // reading, leaving the rest as SMTPMail's defaults.
            SMTPMail returnValue = new SMTPMail();
            // emailsettings
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpathQuery);
                if (xmlNode != null)
                {
                    returnValue.SMTPHost = xmlNode.Attributes["smtphost"].Value.ToString();
                    returnValue.From = xmlNode.Attributes["from"].Value.ToString();
                    returnValue.To = xmlNode.Attributes["to"].Value.ToString();
                    returnValue.Cc = xmlNode.Attributes["cc"].Value.ToString();
                    returnValue.Bc = xmlNode.Attributes["bc"].Value.ToString();
                    returnValue.Subject = xmlNode.Attributes["subject"].Value.ToString();
                }
            }
            catch (Exception)
            { }
            return returnValue;
        }
        #endregion mailconfig

        #region transfer data file
        // add attachment datafile
        private void sendMailDataFile()
        {
            // Mails the gzipped data file using the smtp settings under transfer; without a To
            // address nothing is sent.
            SMTPMail emailConfiguration = getSmtpConfiguration("/xmlconfig/transfer/smtp");
            // create the mail message
            string MailServer = emailConfiguration.SMTPHost.ToString();
            SmtpClient MySmtpClient = new SmtpClient(MailServer);
            MySmtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            MailMessage MyMailMessage = new MailMessage();
            //bestehende Text einfügen
            if (!String.IsNullOrEmpty(emailConfiguration.From.ToString()))
            {
                MyMailMessage.From = new MailAddress(emailConfiguration.From.ToString());
            }
            if (!String.IsNullOrEmpty(emailConfiguration.To.ToString()))
            {
                MyMailMessage.To.Add(emailConfiguration.To.ToString());
                if (!String.IsNullOrEmpty(emailConfiguration.Cc.ToString()))
                {
                    MyMailMessage.CC.Add(emailConfiguration.Cc.ToString());
                }
                if (!String.IsNullOrEmpty(emailConfiguration.Bc.ToString()))
                {
                    MyMailMessage.Bcc.Add(emailConfiguration.Bc.ToString());
                }
                MyMailMessage.Subject = emailConfiguration.Subject.ToString();
                MyMailMessage.IsBodyHtml = true;
                MyMailMessage.Body = "Datafile " + DateTime.Now.ToString();
                MyMailMessage.BodyEncoding = System.Text.Encoding.UTF8;
                MyMailMessage.Priority = MailPriority.Normal;
                //packen
                string attachment;
                try
                {
                    if (System.IO.File.Exists(dataFile))
                    {
                        // Only a data file ending in .xml is packed and attached; otherwise the
                        // mail goes out without the data.
                        if (dataFile.ToLower().EndsWith(".xml"))
                        {
                            attachment = gpacken();
                            if (System.IO.File.Exists(attachment))
                            {
                                MyMailMessage.Attachments.Add(new Attachment(attachment));
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    MySmtpClient.Send(MyMailMessage);
                    Logger.Log(LogEintragTyp.Information, 725, "Send email successfull");
                }
                catch (SmtpFailedRecipientException ex)
                {
                    // Relay refusals get a message naming the server; other failures are logged as
                    // they are. Nothing is rethrown, so exportData goes on as if the send had
                    // worked.
                    if (ex.Message.IndexOf("Unable to relay for") > -1)
                    {
                        Logger.Log(LogEintragTyp.Error, 726, "The SMTP-Server '" + MySmtpClient.Host + "' can not send email to the email address. Unable to relay for: " + GetExceptionMessages(ex));
                    }
                    else
                    {
                        Logger.Log(LogEintragTyp.Error, 727, GetExceptionMessages(ex));
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(LogEintragTyp.Error, 728, GetExceptionMessages(ex));
                }
            }
        }

        public static string GetExceptionMessages(Exception ex)
        {
            // Joins the message of the exception and of every inner exception, one per line, then
            // drops each line already seen earlier: messages A, B, A give A and B.
            string outMessage = ex.Message;

            if (ex.InnerException != null)
                outMessage += System.Environment.NewLine + GetExceptionMessages(ex.InnerException);

            // Regex.Split takes NewLine as a pattern; it holds no special regex characters, so
            // this splits on line breaks.
            string[] messageLines = System.Text.RegularExpressions.Regex.Split(outMessage, System.Environment.NewLine);
            for (int currentMessageLine = 0; currentMessageLine < messageLines.Length; currentMessageLine++)
            {
                for (int subsequentMessageLine = currentMessageLine + 1; subsequentMessageLine < messageLines.Length; subsequentMessageLine++)
                {
                    if (messageLines[subsequentMessageLine] == messageLines[currentMessageLine])
                    {
                        messageLines[subsequentMessageLine] = null;
                    }
                }
            }

            // Rebuilt from null so that no line break comes before the first kept line.
            outMessage = null;
            for (int i = 0; i < messageLines.Length; i++)
            {
                if (messageLines[i] != null)
                {
                    if (outMessage != null)
                    {
                        outMessage += System.Environment.NewLine;
                    }
                    outMessage += messageLines[i];
                }
            }

            return outMessage;
        }
        #endregion transfer data file
        #endregion emailsend

        #region email receive
        #region mailbox
        // read config for exchange from file
        public MailboxSettings getMailbox()
        {
            // Reads exchangeserver, logonname, domain, username and password from
            // /xmlconfig/transfer/mailbox; the first missing attribute stops the reading and the
            // remaining values stay unset.
            MailboxSettings mailbox = new MailboxSettings();

            string sXPathQuery = "/xmlconfig/transfer/mailbox";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                if (xmlNode != null)
                {
                    mailbox.ExchangeServer = xmlNode.Attributes["exchangeserver"].Value.ToString();
                    mailbox.LogonName = xmlNode.Attributes["logonname"].Value.ToString();
                    mailbox.Domain = xmlNode.Attributes["domain"].Value.ToString();
                    mailbox.Username = xmlNode.Attributes[XmlNodeUserAtt].Value.ToString();
                    mailbox.Password = xmlNode.Attributes[XmlNodePassAtt].Value.ToString();
                }
            }
            catch (Exception)
            { }
            return mailbox;
        }

        // find postbox
        public string getPostboxURLbySAM(string strTargetAccount, string strExchangeServer,
            string strServiceAccount, string strServiceAccountPassword, string pstrDomain)
        {
            // returns the inbox URL or "" if not found
            string inbox = "";
            // Opens a WebDAV session as the service account on strExchangeServer and asks for the
            // mailbox of strTargetAccount to return its inbox URL; any failure gives an empty
            // string.
            try
            {
                // Ensures a trailing slash so server and account join as server/account.
                if (!strExchangeServer.EndsWith("/"))
                {
                    strExchangeServer = strExchangeServer + "/";
                }
                string password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(strServiceAccountPassword), null,
                    DataProtectionScope.LocalMachine));

                NetworkCredential myCredentials =
                    new NetworkCredential(strServiceAccount, password, pstrDomain);

                Independentsoft.Webdav.Exchange.WebdavSession session =
                    new Independentsoft.Webdav.Exchange.WebdavSession(myCredentials);
                session.UserMailbox = strExchangeServer + strServiceAccount;
                Independentsoft.Webdav.Exchange.Resource resource =
                    new Independentsoft.Webdav.Exchange.Resource(session);
                Independentsoft.Webdav.Exchange.Mailbox mailbox =
                    resource.GetMailbox(strExchangeServer + strTargetAccount);
                inbox = mailbox.Inbox;
            }
            catch (Exception)
            {
                inbox = "";
            }
            return inbox;

        }
        #endregion mailbox

        #region load attachment

        private Boolean loadMailAttachment(string postboxUrl, string strUserName, string strPassword,
            string strDomain, string strDataFilePath)
        {
            string strArchiveFolder = "/GALsyncArchiv";
            Boolean returnValue = false;
            // Searches the inbox for messages with attachments, newest first, takes the first
            // .gzip attachment found, stores it next to the data file, unpacks it into the data
            // file and moves that message to the archive folder. Returns true only when that
            // succeeded.
            Logger.Log(LogEintragTyp.Information, 734, "Reading the mailbox.");
            try
            {
                string password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(strPassword), null,
                    DataProtectionScope.LocalMachine));
                NetworkCredential myCredentials = new NetworkCredential(strUserName, password, strDomain);

                Independentsoft.Webdav.Exchange.WebdavSession session =
                    new Independentsoft.Webdav.Exchange.WebdavSession(myCredentials);
                session.UserMailbox = postboxUrl;
                Independentsoft.Webdav.Exchange.Resource resource =
                    new Independentsoft.Webdav.Exchange.Resource(session);
                Independentsoft.Webdav.Exchange.Mailbox mailbox = resource.Mailbox;

                Independentsoft.Webdav.Exchange.PropertyName[] selection =
                {
								Independentsoft.Webdav.Exchange.Properties.ItemProperty.ContentClass,
								Independentsoft.Webdav.Exchange.Properties.ItemProperty.Subject,
								Independentsoft.Webdav.Exchange.Properties.ItemProperty.Body,
								Independentsoft.Webdav.Exchange.Properties.MessageProperty.FromEmail,
								Independentsoft.Webdav.Exchange.Properties.MessageProperty.DateReceived,
								Independentsoft.Webdav.Exchange.Properties.MessageProperty.HasAttachment};

                Independentsoft.Webdav.Exchange.Sql.Select selectStatement = new Independentsoft.Webdav.Exchange.Sql.Select(selection);

                Independentsoft.Webdav.Exchange.Sql.From fromStatement = new Independentsoft.Webdav.Exchange.Sql.From(mailbox.Inbox);
                Independentsoft.Webdav.Exchange.Sql.Where whereStatement = new Independentsoft.Webdav.Exchange.Sql.Where();
                Independentsoft.Webdav.Exchange.Sql.Condition messageCondition =
                    new Independentsoft.Webdav.Exchange.Sql.Condition(Independentsoft.Webdav.Exchange.Properties.ItemProperty.ContentClass,
                    Independentsoft.Webdav.Exchange.Sql.Operator.Equals, Independentsoft.Webdav.Exchange.ContentClassType.Message);
                Independentsoft.Webdav.Exchange.Sql.Condition attachmentCondition =
                    new Independentsoft.Webdav.Exchange.Sql.Condition(Independentsoft.Webdav.Exchange.Properties.MessageProperty.HasAttachment,
                    Independentsoft.Webdav.Exchange.Sql.Operator.Equals, true);

                whereStatement.Add(messageCondition);
                whereStatement.Add(Independentsoft.Webdav.Exchange.Sql.LogicalOperator.And);
                whereStatement.Add(attachmentCondition);
                Independentsoft.Webdav.Exchange.Sql.OrderBy orderBy =
                    new Independentsoft.Webdav.Exchange.Sql.OrderBy(Independentsoft.Webdav.Exchange.Properties.MessageProperty.DateReceived,
                    Independentsoft.Webdav.Exchange.Sql.Order.Descending);
                Independentsoft.Webdav.Exchange.RowRange rowRange = new Independentsoft.Webdav.Exchange.RowRange();
                // Rows 0 to 5 of the sorted result limit how many recent messages are examined.
                rowRange.AddRange("0-5");
                Independentsoft.Webdav.Exchange.Sql.SqlQuery sqlQuery = new Independentsoft.Webdav.Exchange.Sql.SqlQuery(selectStatement,
                    fromStatement, whereStatement, orderBy);
                Independentsoft.Webdav.Exchange.MultiStatus multiStatus =
                    resource.Search(sqlQuery, rowRange);
                Independentsoft.Webdav.Exchange.SearchResult result =
                    new Independentsoft.Webdav.Exchange.SearchResult(multiStatus, selection);
                Independentsoft.Webdav.Exchange.SearchResultRecord[] searchResultRecordArray =
                    result.Record;
                for (int i = 0; i < searchResultRecordArray.Length; i++)
                {
                    string messageUrl = searchResultRecordArray[i].Address;
                    Console.WriteLine("messageUrl=" + messageUrl);
                    Independentsoft.Webdav.Exchange.Property[] propertyArray = searchResultRecordArray[i].Property;
                    string strSubject = System.Web.HttpUtility.HtmlDecode(propertyArray[1].Value);
                    string strBodyText = System.Web.HttpUtility.HtmlDecode(propertyArray[2].Value);
                    string strEmailSender = System.Web.HttpUtility.HtmlDecode(propertyArray[3].Value);

                    // Percent is escaped first so that the escapes added for # and space are not
                    // escaped again.
                    messageUrl = messageUrl.Replace("%", "%25");
                    messageUrl = messageUrl.Replace("#", "%23");
                    messageUrl = messageUrl.Replace(" ", "%20");
                    Independentsoft.Webdav.Exchange.Attachment[] attachmentArray = resource.GetAttachment(messageUrl);
                    for (int count = 0; count < attachmentArray.Length; count++)
                    {
                        string attachmentUrl = attachmentArray[count].Address;
                        string fileName = attachmentArray[count].FileName;
                        if (fileName == null)
                        {
                            // Without a file name the last segment of the attachment URL is used.
                            fileName = attachmentUrl.Substring(attachmentUrl.LastIndexOf("/") + 1);
                        }
                        if (fileName.ToLower().EndsWith(".gzip"))
                        {
                            Logger.Log(LogEintragTyp.Information, 736, "Try to download the attachment: " + fileName.ToString());
                            // The archive goes next to the data file with its extension swapped,
                            // data.xml giving data.gzip; a data file path without a dot throws,
                            // and the mailbox read ends as failed.
                            string gzDatafilePath = strDataFilePath.Substring(0, strDataFilePath.LastIndexOf(".")) + ".gzip";
                            System.IO.FileStream targetFile = new
                            System.IO.FileStream(gzDatafilePath, System.IO.FileMode.Create);
                            System.IO.Stream stream = resource.GetInputStream(attachmentArray[count].Address);
                            byte[] buffer = new byte[4096];
                            int read = 0;
                            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                targetFile.Write(buffer, 0, read);
                            }
                            targetFile.Close();
                            stream.Close();

                            Logger.Log(LogEintragTyp.Information, 736, "Finished to download the attachment: " + fileName.ToString());
                            returnValue = true;
                            // Setting both loop counters to their ends stops after the first
                            // archive; the archive and move steps for this message still run.
                            count = attachmentArray.Length;
                            //exit for
                            i = searchResultRecordArray.Length;

                            if (System.IO.File.Exists(gzDatafilePath))
                            {
                                // gentpacken rethrows on a damaged archive, so the catch below
                                // sets the result to false and no import runs.
                                gentpacken(gzDatafilePath);
                            }
                        }
                        else
                        {
                            // A non-gzip attachment sets the result to false; the first gzip
                            // attachment reached sets it to true and ends both loops.
                            returnValue = false;
                        }
                    }
                    //create archiv
                    if (!resource.Exists(postboxUrl + strArchiveFolder))
                    {
                        // The archive folder is created when missing.
                        resource.CreateFolder(postboxUrl + strArchiveFolder);
                    }
                    // The message is moved only when its archive was taken and this is not a test
                    // run; in a test run it stays in the inbox for the next run.
                    if (!(test || !returnValue))
                    {
                        // The archived path keeps the message's path below the inbox.
                        string targetMail = postboxUrl + strArchiveFolder + messageUrl.Replace(mailbox.Inbox, "");
                        resource.Move(messageUrl, targetMail, false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                returnValue = false;
                Logger.Log(LogEintragTyp.Error, 735, "Error to read the mailbox. " + ex.Message.ToString());
            }
            if (!returnValue)
            {
                Logger.Log(LogEintragTyp.Error, 766, "No attachment to load founded.");
            }
            return returnValue;
        }
        #endregion load attachment
        #endregion email receive

        #region share
        public void uploadFileShare()
        {
            // Copies the local data file to the share path under the stored share credentials.
            ShareTransfer share = getShare();
            transferShare(dataFile, share.sharefolder, share.sharedomain, share.shareuser, share.sharepassword);
        }

        public void downloadFileShare()
        {
            ShareTransfer share = getShare();
            // Copies from the share path back over the local data file.
            transferShare(share.sharefolder, dataFile, share.sharedomain, share.shareuser, share.sharepassword);
        }

        #region sharemanager
        public ShareTransfer getShare()
        {
            // holt die fileshareeinstellungen aus datei
            ShareTransfer share = new ShareTransfer();
            // Reads sharefolder, sharedomain, shareuser and sharepassword from
            // /xmlconfig/transfer/share; unknown attributes are ignored and missing ones stay
            // unset.
            string sXPathQuery = "/xmlconfig/transfer/share";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                if (xmlNode != null)
                {
                    foreach (XmlAttribute att in xmlNode.Attributes)
                    {
                        switch (att.Name)
                        {
                            case XmlNodeShareFolderAtt:
                                share.sharefolder = xmlNode.Attributes[XmlNodeShareFolderAtt].Value.ToString();
                                break;
                            case XmlNodeShareDomainAtt:
                                share.sharedomain = xmlNode.Attributes[XmlNodeShareDomainAtt].Value.ToString();
                                break;
                            case XmlNodeShareUserAtt:
                                share.shareuser = xmlNode.Attributes[XmlNodeShareUserAtt].Value.ToString();
                                break;
                            case XmlNodeSharePasswordAtt:
                                share.sharepassword = xmlNode.Attributes[XmlNodeSharePasswordAtt].Value.ToString();
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return share;
        }
        #endregion sharemanager

        #region share
        /// Calls the Win32 LogonUser function to obtain an user token.  
        ///<param name="lpszUsername">User name</param>  
        ///<param name="lpszDomain">Domain name</param>  
        ///<param name="lpszPassword">Password</param>  
        ///<param name="dwLogonType">LogonType</param>  
        ///<param name="dwLogonProvider">LogonProvider</param>  
        ///<param name="phToken">Returned token</param>  
        /// <returns></returns>  
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(String lpszUsername, String lpszDomain, 
            String lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);  

/// <summary>
/// Logon types and providers of the Win32 LogonUser call; transferShare only uses NEW_CREDENTIALS
/// with the default provider.
/// </summary>
private const long LOGON32_LOGON_INTERACTIVE = 2;  
private const long LOGON32_LOGON_NETWORK = 3;  
private const long LOGON32_PROVIDER_DEFAULT = 0;  
private const long LOGON32_PROVIDER_WINNT35 = 1;  
private const long LOGON32_PROVIDER_WINNT40 = 2;  
private const long LOGON32_PROVIDER_WINNT50 = 3;  
/// <summary>
/// NEW_CREDENTIALS gives a token that keeps the local identity but uses the given credentials for
/// outgoing network access, so the share may belong to another domain.
/// </summary>
private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;  

        // transfer file via share ( copy method )
        public void transferShare(string source, string target, string domain, string user, string password)
        {
            try
            {
                // Impersonates the share account around one File.Copy from source to target,
                // overwriting the target. A refused logon is only logged; copy errors are logged
                // and rethrown to the caller.
                IntPtr tokenHandle = IntPtr.Zero;

                // The stored password is a base64 DPAPI blob decrypted just for the logon call.
                if (LogonUser(user, domain, Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(password), null,
                    DataProtectionScope.LocalMachine)), LOGON32_LOGON_NEW_CREDENTIALS, 
                    (int)LOGON32_PROVIDER_DEFAULT, ref tokenHandle))
                {
                    System.Security.Principal.WindowsIdentity newID = new  
                System.Security.Principal.WindowsIdentity(tokenHandle);  
                       WindowsImpersonationContext impersonatedUser = null;  
                       try  
                       {  
                       impersonatedUser = newID.Impersonate();  
     
                           // copy file
                           Logger.Log(LogEintragTyp.Information, 692, "Copy file from " + source + " to " + target);
                           System.IO.File.Copy(source, target, true);
                           Logger.Log(LogEintragTyp.Information, 693, "Copy file finished.");
                           Logger.Log(LogEintragTyp.Summery, 708, "Transfer file successfull.");
                    }  
                    catch (Exception)
                    {
                        Logger.Log(LogEintragTyp.Error, 724, "Error to transfer file.");
                        Logger.Log(LogEintragTyp.Summery, 709, "Error to transfer file.");
                        throw;
                    }
                    finally  
                    {  
                        // Undo returns the thread to its own identity; the token handle is closed
                        // by wrapping it in a SafeAccessTokenHandle and disposing that.
                        if (impersonatedUser != null)  
                            impersonatedUser.Undo();  
                        newID.Dispose();
                        new Microsoft.Win32.SafeHandles.SafeAccessTokenHandle(tokenHandle).Dispose();
                    }  
                }  
                else  
                {  
                    // SetLastError on the import makes GetLastWin32Error report the logon failure
                    // code.
                    Logger.Log(LogEintragTyp.Error, 690, "LOGON ERROR - may be invalid credentials: " + System.Runtime.InteropServices.Marshal.GetLastWin32Error().ToString());
                    Logger.Log(LogEintragTyp.Summery, 710, "Error to transfer file.");

                }  
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 691, rm.GetString("gotexceptionfrom") + " transferShare: " + ex.Message.ToString());
                Logger.Log(LogEintragTyp.Summery, 711, "Error to transfer file.");
                throw;
            }
        }
        #endregion share
        #endregion share

        #region ftp
        #region ftpget
        // FTP Konfiguration
        public FtpTransfer getFTP()
        {
            // Reads the ftp attributes into an FtpTransfer; returns null when there is no ftp
            // node, which downloadFileFTP and uploadFileFTP treat as no configuration.
            FtpTransfer ftp = new FtpTransfer();
            string sXPathQuery = "/xmlconfig/transfer/ftp";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                if (xmlNode != null)
                {
                    foreach (XmlAttribute att in xmlNode.Attributes)
                    {
                        switch (att.Name)
                        {
                            case XmlNodeFtpHostAtt:
                                ftp.ftphost = xmlNode.Attributes[XmlNodeFtpHostAtt].Value.ToString();
                                break;
                            case XmlNodeFtpUserAtt:
                                ftp.ftpuser = xmlNode.Attributes[XmlNodeFtpUserAtt].Value.ToString();
                                break;
                            case XmlNodeFtpPasswordAtt:
                                ftp.ftppassword = xmlNode.Attributes[XmlNodeFtpPasswordAtt].Value.ToString();
                                break;
                            case XmlNodeProxyAddressAtt:
                                ftp.proxyaddress = xmlNode.Attributes[XmlNodeProxyAddressAtt].Value.ToString();
                                break;
                            case XmlNodeProxyPortAtt:
                                ftp.proxyport = xmlNode.Attributes[XmlNodeProxyPortAtt].Value.ToString();
                                break;
                            case XmlNodeProxyUserAtt:
                                ftp.proxyuser = xmlNode.Attributes[XmlNodeProxyUserAtt].Value.ToString();
                                break;
                            case XmlNodeProxyPasswordAtt:
                                ftp.proxypassword = xmlNode.Attributes[XmlNodeProxyPasswordAtt].Value.ToString();
                                break;
                            case XmlNodeProxyDomainAtt:
                                ftp.proxydomain = xmlNode.Attributes[XmlNodeProxyDomainAtt].Value.ToString();
                                break;

                        }
                    }
                }
                else
                {
                    ftp = null;
                }
            }
            catch (Exception)
            {
            }
            return ftp;
        }


        // ddownload file via ftp
        private void downloadFileFTP()
        {
            // Downloads ftphost, which must be the full URI of the file, into dataFile, optionally
            // through a proxy. Failures are logged and rethrown so that loadConfig skips the
            // import.
            FtpTransfer ftp = getFTP();
            WebProxy proxy = null;
            if (ftp != null)
            {
                Logger.Log(LogEintragTyp.Information, 620, "Start to conntecting FTP server");
                webClient = new WebClient();

                string proxyaddress = ftp.proxyaddress;
                // 8080 stays when Convert.ToInt32 rejects the configured port text.
                int proxyport = 8080;
                try
                {
                    proxyport = Convert.ToInt32(ftp.proxyport);
                }
                catch (Exception)
                { }
                string proxyuser = ftp.proxyuser;
                string proxypassword = null;
                if (!String.IsNullOrEmpty(ftp.proxypassword))
                {
                    proxypassword = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(ftp.proxypassword), null,
                        DataProtectionScope.LocalMachine));
                }
                string proxyuserdomain = ftp.proxydomain;
                // A proxy is used only when an address is set, with the proxy user, decrypted
                // password and domain as its credentials.
                if (!String.IsNullOrEmpty(proxyaddress))
                {
                    proxy = new
                    WebProxy(proxyaddress, proxyport);
                    proxy.Credentials = new NetworkCredential(proxyuser, proxypassword, proxyuserdomain);
                    webClient.Proxy = proxy;
                }

                Logger.Log(LogEintragTyp.Information, 621, "Proxy adress: " + proxyaddress);
                Logger.Log(LogEintragTyp.Information, 622, "Proxy username: " + proxyuser);
                Logger.Log(LogEintragTyp.Information, 623, "Proxy userdomain: " + proxyuserdomain);


                string username = ftp.ftpuser;
                string password = null;
                if (!String.IsNullOrEmpty(ftp.ftppassword))
                {
                    password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(ftp.ftppassword), null,
                        DataProtectionScope.LocalMachine));
                }

                Logger.Log(LogEintragTyp.Information, 624, "URI: " + ftp.ftphost.ToString());
                Logger.Log(LogEintragTyp.Information, 625, "Username: " + username);

                if (!String.IsNullOrEmpty(username))
                {
                    webClient.Credentials = new NetworkCredential(username, password);
                }

                try
                {
                    Logger.Log(LogEintragTyp.Information, 626, "Downloading file ...");
                    Uri uri = new Uri(ftp.ftphost);
                    // DownloadFile overwrites any existing dataFile.
                    webClient.DownloadFile(uri, dataFile);
                    Logger.Log(LogEintragTyp.Summery, 704, "Download file successfull");

            }
            catch (WebException exWeb)
                {
                    Logger.Log(LogEintragTyp.Error, 627, "Got webexception from DownloadFileAsync. Error at download: " + GetExceptionMessages(exWeb));
                    Logger.Log(LogEintragTyp.Summery, 705, "Error to download file.");
                    throw;
                }

            catch (Exception ex)
                {
                    Logger.Log(LogEintragTyp.Error, 628, rm.GetString("gotexceptionfrom") + " DownloadFileAsync: " + GetExceptionMessages(ex));
                    Logger.Log(LogEintragTyp.Summery, 706, "Error to download file.");
                    throw;
                }

            }
            else
            {
                Logger.Log(LogEintragTyp.Error, 660, "No ftp configuration found.");
                Logger.Log(LogEintragTyp.Summery, 707, "Error to download file.");
            }
        }
        #endregion ftpget
        #region ftpupload
        // upload file via ftp
        private void uploadFileFTP()
        {
            try
            {
                // Same set-up as downloadFileFTP, but uploads dataFile to ftphost and only logs
                // failures, so exportData carries on; with no ftp node it does nothing, not even a
                // log line.
                FtpTransfer ftp = getFTP();
                if (ftp != null)
                {
                    Logger.Log(LogEintragTyp.Information, 632, "Start to conntecting FTP server");
                    webClient = new WebClient();

                    string proxyaddress = ftp.proxyaddress;
                    int proxyport = 8080;
                    try
                    {
                        proxyport = Convert.ToInt32(ftp.proxyport);
                    }
                    catch (Exception)
                    { }
                    string proxyuser = ftp.proxyuser;
                    string proxypassword = null;
                    if (!String.IsNullOrEmpty(ftp.proxypassword))
                    {
                        proxypassword = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(ftp.proxypassword), null,
                            DataProtectionScope.LocalMachine));
                    }
                    string proxyuserdomain = ftp.proxydomain;
                    if (!String.IsNullOrEmpty(proxyaddress))
                    {
                        WebProxy proxy = new
                        WebProxy(proxyaddress, proxyport);
                        proxy.Credentials = new NetworkCredential(proxyuser, proxypassword, proxyuserdomain);
                        webClient.Proxy = proxy;
                    }

                    Logger.Log(LogEintragTyp.Information, 633, "Proxy adress: " + proxyaddress);
                    Logger.Log(LogEintragTyp.Information, 634, "Proxy username: " + proxyuser);
                    Logger.Log(LogEintragTyp.Information, 635, "Proxy userdomain: " + proxyuserdomain);

                    string username = ftp.ftpuser;
                    string password = null;
                    if (!String.IsNullOrEmpty(ftp.ftppassword))
                    {
                        password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(ftp.ftppassword), null,
                            DataProtectionScope.LocalMachine));
                    }

                    Logger.Log(LogEintragTyp.Information, 636, "URI: " + ftp.ftphost.ToString());
                    Logger.Log(LogEintragTyp.Information, 637, "Username: " + username);

                    if (!String.IsNullOrEmpty(username))
                    {
                        webClient.Credentials = new NetworkCredential(username, password);
                    }
                    try
                    {
                        Logger.Log(LogEintragTyp.Information, 638, "Uploading file ...");
                        Uri uri = new Uri(ftp.ftphost);
                        webClient.UploadFile(uri, dataFile);
                        Logger.Log(LogEintragTyp.Summery, 712, rm.GetString("uploadfilesuccessfull"));
                    }
                    catch (WebException exWeb)
                    {
                        Logger.Log(LogEintragTyp.Error, 639, "Got webexception from UploadFileAsync. Error at upload: " + GetExceptionMessages(exWeb));
                        Logger.Log(LogEintragTyp.Summery, 713, rm.GetString("errortouploadfile"));
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogEintragTyp.Error, 640, rm.GetString("gotexceptionfrom") + " UploadFileAsync: " + GetExceptionMessages(ex));
                        Logger.Log(LogEintragTyp.Summery, 714, rm.GetString("errortouploadfile"));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 641, rm.GetString("gotexceptionfrom") + " UploadFileAsync. " + ex.Message.ToString());
                Logger.Log(LogEintragTyp.Summery, 715, rm.GetString("errortouploadfile"));

            }
        }
        #endregion ftpupload
        #endregion ftp
        #endregion transfer



        #region log configuration
        // get log configuration parameters
        // get event logg
        public Boolean getLogEvent()
        {
            // True only when /xmlconfig/log has logevent equal to true in any case; a missing node
            // or attribute gives false.
            Boolean returnValue = false;
            string sXPathQuery = "/xmlconfig/log";
            try
            {
                XmlNode log = xmlDoc.SelectSingleNode(sXPathQuery);
                if (log != null)
                {
                    if (existsAttribute(log, "logevent"))
                    {
                        if (log.Attributes["logevent"].Value.ToString().ToLower().Equals("true"))
                        {
                            returnValue = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 645, rm.GetString("nologgingconfiguration") + ex.Message.ToString());
            }
            return returnValue;
        }
        // get log file
        public Boolean getLogFile()
        {
            // Same rule as getLogEvent for the logfile attribute.
            Boolean returnValue = false;
            string sXPathQuery = "/xmlconfig/log";
            try
            {
                XmlNode log = xmlDoc.SelectSingleNode(sXPathQuery);
                if (log != null)
                {
                    if (existsAttribute(log, "logfile"))
                    {
                        if (log.Attributes["logfile"].Value.ToString().ToLower().Equals("true"))
                        {
                            returnValue = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 646, rm.GetString("nologgingconfiguration") + ex.Message.ToString());
            }
            return returnValue;
        }
        // get log reports
        public Boolean getLogReports()
        {
            // Same rule for logreports; loadConfig also uses it to decide whether the report mail
            // is sent.
            Boolean returnValue = false;
            string sXPathQuery = "/xmlconfig/log";
            try
            {
                XmlNode log = xmlDoc.SelectSingleNode(sXPathQuery);
                if (log != null)
                {
                    if (existsAttribute(log, "logreports"))
                    {
                        if (log.Attributes["logreports"].Value.ToString().ToLower().Equals("true"))
                        {
                            returnValue = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 647, rm.GetString("nologgingconfiguration") + ex.Message.ToString());
            }
            return returnValue;
        }

        // event log Details
        public String getLogEventDetails()
        {
            // Returns logeventdetails, or an empty string when the log node is missing; a missing
            // attribute throws, is logged as nologgingconfiguration and also gives an empty
            // string.
            string returnValue = "";
            string sXPathQuery = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                if (xmlNode != null)
                {
                    returnValue = xmlNode.Attributes["logeventdetails"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 648, rm.GetString("nologgingconfiguration") + ex.Message.ToString());
            }
            return returnValue;
        }

        // log file Details
        public String getLogFileDetails()
        {
            string returnValue = "";
            string sXPathQuery = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                if (xmlNode != null)
                {
                    returnValue = xmlNode.Attributes["logfiledetails"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 649, rm.GetString("nologgingconfiguration") + ex.Message.ToString());
            }
            return returnValue;
        }

        // log file days
        public String getLogFileDays()
        {
            // logfiledays as text; deleteLogFiles converts it to a number of days per file.
            string returnValue = "";
            string sXPathQuery = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                if (xmlNode != null)
                {
                    returnValue = xmlNode.Attributes["logfiledays"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 650, rm.GetString("nologgingconfiguration") + ex.Message.ToString());
            }
            return returnValue;
        }

        // report log Details
        public String getLogReportsDetails()
        {
            string returnValue = "";
            string sXPathQuery = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                if (xmlNode != null)
                {
                    returnValue = xmlNode.Attributes["logreportsdetails"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 651, rm.GetString("nologgingconfiguration") + ex.Message.ToString());
            }
            return returnValue;
        }

        // smtp for log
        public String getLogReportsSmtp()
        {
            string returnValue = "";
            string sXPathQuery = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(sXPathQuery);
                if (xmlNode != null)
                {
                    returnValue = xmlNode.Attributes["logreportssmtp"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogEintragTyp.Error, 652, rm.GetString("nologgingconfiguration") + ex.Message.ToString());
            }
            return returnValue;
        }



        #region transfer log configuration
        #region send log
        private void sendMailLog()
        {
            // Mails the run report using the smtp settings under log: an HTML body with the error
            // count and summary from Logger and, when Logger has a temp log, a copy of it
            // attached. Without a To address nothing is sent.
            SMTPMail emailConfiguration = getSmtpConfiguration("/xmlconfig/log/smtp");
            // create the mail message
            string MailServer = emailConfiguration.SMTPHost.ToString();
            SmtpClient MySmtpClient = new SmtpClient(MailServer);
            MySmtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            MailMessage MyMailMessage = new MailMessage();
            //bestehende Text einfügen
            if (!String.IsNullOrEmpty(emailConfiguration.From.ToString()))
            {
                MyMailMessage.From = new MailAddress(emailConfiguration.From.ToString());
            }
            if (!String.IsNullOrEmpty(emailConfiguration.To.ToString()))
            {
                MyMailMessage.To.Add(emailConfiguration.To.ToString());
                if (!String.IsNullOrEmpty(emailConfiguration.Cc.ToString()))
                {
                    MyMailMessage.CC.Add(emailConfiguration.Cc.ToString());
                }
                if (!String.IsNullOrEmpty(emailConfiguration.Bc.ToString()))
                {
                    MyMailMessage.Bcc.Add(emailConfiguration.Bc.ToString());
                }
                MyMailMessage.Subject = emailConfiguration.Subject.ToString();
                MyMailMessage.IsBodyHtml = true;
                if (Logger.GetErrorCounter() > 0)
                {
                    MyMailMessage.Body = "GALsync console runs " + DateTime.Now.ToString() + "<br>" + Logger.GetErrorCounter() + " errors occured. <br>" + Logger.GetSummery() + "<br>Details see log file.";
                }
                else
                {
                    MyMailMessage.Body = "GALsync console runs " + DateTime.Now.ToString() + "<br>No errors occured.<br>" + Logger.GetSummery() + "<br>Details see log file.";
                }
                MyMailMessage.BodyEncoding = System.Text.Encoding.UTF8;
                MyMailMessage.Priority = MailPriority.Normal;
                // The temp log is copied to LogReport.txt in the temp folder and attached under
                // that name; the copy is deleted after the send attempt.
                string sourcename = Path.Combine(Path.GetTempPath(), "LogReport.txt");

                try
                {

                    if (!String.IsNullOrEmpty(Logger.GetTemp()))
                    {
                        // A failed copy is ignored and the mail goes out without an attachment.
                        System.IO.File.Copy(Logger.GetTemp(), sourcename, true);
                        MyMailMessage.Attachments.Add(new Attachment(sourcename));
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    try
                    {
                        MySmtpClient.Send(MyMailMessage);
                        Logger.Log(LogEintragTyp.Information, 699, "Send email successfull");
                    }
                    catch (SmtpFailedRecipientException ex)
                    {
                        if (ex.Message.IndexOf("Unable to relay for") > -1)
                        {
                            Logger.Log(LogEintragTyp.Error, 700, "The SMTP-Server '" + MySmtpClient.Host + "' can not send email to the email address. Unable to relay for: " + GetExceptionMessages(ex));
                        }
                        else
                        {
                            Logger.Log(LogEintragTyp.Error, 701, GetExceptionMessages(ex));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogEintragTyp.Error, 702, GetExceptionMessages(ex));
                    }
                }
                finally
                {
                    try
                    {
                        if (System.IO.File.Exists(sourcename))
                        {
                            System.IO.File.Delete(sourcename);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        #endregion send log

        #endregion transfer log configuration
        #endregion report configuration
    }
}

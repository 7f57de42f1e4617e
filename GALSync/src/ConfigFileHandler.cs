/*
 * Holds one synchronisation profile as an in-memory XmlDocument under an xmlconfig root and offers
 * typed getters and setters for its sections: security keys, LDAP domains with their selected tree
 * nodes and attribute lists, transfer targets, logging and a weekly schedule. A profile starts
 * either from a constructor that builds the root with profile, direction and version attributes,
 * or from loadConfig; setters then edit that single document and mark it unsaved through
 * setSaved(false), and saveConfig writes it back and flags it saved, raising SavedEvent each time.
 * Passwords and keys go through Windows DPAPI with machine scope and Base64, so stored secrets are
 * read back on the machine that protected them. Besides the XML, the class loads directory trees
 * over ADSI, creates OUs, copies files to shares under impersonation, probes Exchange mailboxes
 * over WebDAV and sends test mail, reporting failures in message boxes rather than by exceptions.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.DirectoryServices;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using Independentsoft.Webdav.Exchange;
using System.Net.Mail;
using CheckedTreeView;

namespace GALSync
{
    /// <summary>
    /// All profile state lives in xmlDoc plus the cached rootNode; the other instance fields are
    /// scratch values or links to the tree view being serialised, so two handlers on the same file
    /// do not see each other's edits until one saves and the other loads.
    /// </summary>
    public class ConfigFileHandler : IDisposable
    {
        Encoding encoding = Encoding.Unicode;
        /// <summary>
        /// Dirty flag: setters set it to false, saveConfig sets it to true, and setSavedAfterLoad
        /// changes it without raising SavedEvent.
        /// </summary>
        bool saved = false;
        /// <summary>
        /// Written into the root's version attribute only when a new profile is created; a loaded
        /// profile keeps whatever version it carries, and nothing in this class compares it.
        /// </summary>
        string version = "1.00080520";

        /// <summary>
        /// Raised by setSaved whenever the flag is set, both when a setter marks the profile
        /// unsaved and after every save.
        /// </summary>
        public event EventHandler SavedEvent;
        /// <summary>
        /// Attribute names on the xmlconfig root; changing any of these strings makes profiles
        /// written earlier unreadable by the getters, which look attributes up by exact name.
        /// </summary>
        const string XmlNodeProfilAtt = "profil";
        const string XmlNodeDirectionAtt = "direction";
        const string XmlNodeVersionAtt = "version";

        /// <summary>
        /// Generic name attribute, reused for the data file, for export and import property rows,
        /// and as the ADSI column name read in allDomainsGC and loadAD.
        /// </summary>
        const string XmlDataFileNameAtt = "name";
        const string XmlNodeTextAtt = "text";
        const string XmlNodeCheckStateAtt = "checkstate";
        const string XmlNodeGuidAtt = "objectGUID";
        const string XmlNodeMailAtt = "mail";
        const string XmlNodeDistinguishedNameAtt = "distinguishedName";
        /// <summary>
        /// Holds a CryptType name; getSecurityCrypt compares against CryptType values through
        /// ToString, so the stored text must match the enum member names exactly.
        /// </summary>
        const string XmlNodeSecurityCryptAtt = "crypt";
        const string XmlNodeTransferTypeAtt = "typ";

        /// <summary>
        /// Attributes of each domain element under domains; the id is the key that editDomain,
        /// delDomain, getDomain and the tree serialisers match on.
        /// </summary>
        const string XmlNodeIdAtt = "id";
        const string XmlNodeLdapAtt = "ldapPath";
        const string XmlNodeUserAtt = "username";
        const string XmlNodePassAtt = "password";
        const string XmlNodeSelectionAtt = "selection";

        /// <summary>
        /// Attributes of the transfer/ftp element; setFTP writes each only when its value is
        /// non-empty.
        /// </summary>
        const string XmlNodeFtpHostAtt = "ftphost";
        const string XmlNodeFtpUserAtt = "ftpuser";
        const string XmlNodeFtpPasswordAtt = "ftppassword";
        const string XmlNodeProxyAddressAtt = "proxyaddress";
        const string XmlNodeProxyPortAtt = "proxyport";
        const string XmlNodeProxyUserAtt = "proxyuser";
        const string XmlNodeProxyPasswordAtt = "proxypassword";
        const string XmlNodeProxyDomainAtt = "proxydomain";
        const string XmlNodeFtpFilenameAtt = "ftpfilename";

        /// <summary>
        /// Attributes of the transfer/share element; the folder value is used as a full file path
        /// by the share copy and delete methods.
        /// </summary>
        const string XmlNodeShareFolderAtt = "sharefolder";
        const string XmlNodeShareDomainAtt = "sharedomain";
        const string XmlNodeShareUserAtt = "shareuser";
        const string XmlNodeSharePasswordAtt = "sharepassword";

        /// <summary>
        /// The whole profile; loadConfig, getProfileName and getDirection replace it with an empty
        /// document when the root lacks the attribute they look for.
        /// </summary>
        XmlDocument xmlDoc;
        /// <summary>
        /// Cached root element, set by the constructor and refreshed by the root getters, and used
        /// as parent whenever a section element is created for the first time. On a handler built
        /// without createNew and not yet loaded it is null, so section setters throw inside their
        /// try and change nothing.
        /// </summary>
        XmlNode rootNode;
        /// <summary>
        /// Scratch node and attribute shared by nearly every method; each call overwrites them, so
        /// a value left here by one call carries no meaning for the next.
        /// </summary>
        XmlNode xmlNode;
        XmlAttribute xmlAttribute;
        /// <summary>
        /// Target of the parameterless saveConfig; set by both loadConfig overloads and by
        /// saveConfig(name), and cleared to an empty string when a load or getter rejects the
        /// document.
        /// </summary>
        string xmlFileName;
        /// <summary>
        /// Carries the domain id across the recursion levels of SaveNodesExport and
        /// SaveNodesImport: nested node elements have no id attribute, reading it throws and is
        /// swallowed, and the value from the last successful read is used in the element name.
        /// </summary>
        int DomainID = 0;

        /// <summary>
        /// Tree view whose UpdateChildren and UpdateParent propagate restored check states in
        /// CheckStateNodesExport; set by DeserializeTreeView and by both SerializeTreeView methods.
        /// </summary>
        CheckedTreeView.CheckedTreeView ctv;

        /// <summary>
        /// SetLastError = true is what lets Marshal.GetLastWin32Error report the logon failure code
        /// in transferShare and deleteFileOnShare.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(
           String lpszUsername,
           String lpszDomain,
           String lpszPassword,
           int dwLogonType,
           int dwLogonProvider,
           ref IntPtr phToken);


        /// <summary>
        /// Creates a handler with no root element; loadConfig must run before any getter or setter
        /// finds data.
        /// </summary>
        public ConfigFileHandler()
            : this(Encoding.Unicode)
        {
        }
        /// <summary>
        /// With createNew false the encoding only would have shaped the declaration of a new
        /// document, so it has no effect on this handler.
        /// </summary>
        public ConfigFileHandler(Encoding encoding)
            : this(null, false, encoding, null)
        {
        }
        /// <summary>
        /// Starts a new, unnamed profile for the given direction with a UTF-16 declaration; the
        /// file name stays null until saveConfig(name) is called.
        /// </summary>
        public ConfigFileHandler(string direction)
            : this(null, true, Encoding.Unicode, direction)
        {
        }

        public ConfigFileHandler(string xmlFileName, bool createNew, Encoding encoding, string direction)
            : this(xmlFileName, createNew, encoding, null, direction)
        {
        }

        /// <summary>
        /// Central constructor that every other one forwards to; only the createNew path builds any
        /// XML, otherwise the document stays empty for loadConfig to fill.
        /// </summary>
        public ConfigFileHandler(string xmlFileName, bool createNew, Encoding encoding, string profileName, string direction)
        {
            this.xmlFileName = xmlFileName;
            this.xmlDoc = new XmlDocument();

            // The new root always receives profil, direction and version, in that order, so
            // getDirection and tryProfileName work on a profile that was never saved.
            if (createNew)
            {
                this.rootNode = xmlDoc.CreateElement("xmlconfig");
                xmlDoc.AppendChild(this.rootNode);

                xmlAttribute = xmlDoc.CreateAttribute(XmlNodeProfilAtt);
                xmlAttribute.Value = profileName;
                this.rootNode.Attributes.Append(xmlAttribute);

                xmlAttribute = xmlDoc.CreateAttribute(XmlNodeDirectionAtt);
                xmlAttribute.Value = direction;
                this.rootNode.Attributes.Append(xmlAttribute);

                xmlAttribute = xmlDoc.CreateAttribute(XmlNodeVersionAtt);
                xmlAttribute.Value = version;
                this.rootNode.Attributes.Append(xmlAttribute);

                // XmlDocument.Save uses the declaration's encoding name when writing the file, so
                // this choice decides the byte encoding on disk; Encoding.Unicode yields utf-16 as
                // its WebName.
                string encodingString;
                if (encoding != null)
                {
                    encodingString = encoding.WebName;
                }
                else
                {
                    encodingString = "unicode";
                }
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", encodingString, "yes");
                // Inserted before the root so the declaration is the first node of the document,
                // where Save expects it.
                xmlDoc.InsertBefore(xmldecl, rootNode);
            }
            else
            {
            }
        }
        /// <summary>
        /// Saves to the name from the last load or save; with no name set (a new profile, or after
        /// a rejected load cleared it) Save throws to the caller before setSaved runs, so the flag
        /// stays unsaved.
        /// </summary>
        public void saveConfig()
        {
            xmlDoc.Save(xmlFileName);
            this.setSaved(true);
        }

        /// <summary>
        /// Remembers the new name first, so later calls to the parameterless saveConfig write to
        /// this file.
        /// </summary>
        public void saveConfig(string xmlFileName)
        {
            this.xmlFileName = xmlFileName;
            xmlDoc.Save(xmlFileName);
            this.setSaved(true);
        }
        /// <summary>
        /// SavedEvent fires three times here: false from setProfileName, true from the inner save,
        /// and true again on the following line.
        /// </summary>
        public void saveConfig(string profilName, string xmlFileName)
        {
            this.setProfileName(profilName);
            this.saveConfig(xmlFileName);
            this.setSaved(true);
        }

        public bool getSaved()
        {
            return saved;
        }
        /// <summary>
        /// Invokes SavedEvent directly; with no subscriber the delegate is null, the call throws
        /// and the empty catch absorbs it, and an exception thrown by any handler is absorbed the
        /// same way.
        /// </summary>
        public void setSaved(bool saved)
        {
            this.saved = saved;
            try
            {
                SavedEvent();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Sets the flag silently, so code that has just loaded a profile can clear the dirty state
        /// without subscribers reacting.
        /// </summary>
        public void setSavedAfterLoad(bool saved)
        {
            this.saved = saved;
        }

        /// <summary>
        /// Returns the root's direction, or null when the file has no xmlconfig root or no
        /// direction; in that case the loaded document is dropped and the file name cleared, so a
        /// following parameterless saveConfig has no target.
        /// </summary>
        public string loadConfig(string xmlFileName)
        {
            string direction = null;
            this.xmlFileName = xmlFileName;
            // Load sits outside the try: a missing file or malformed XML throws to the caller, and
            // by then xmlFileName already holds the new name.
            xmlDoc.Load(xmlFileName);

            string xpath = "/xmlconfig";
            try
            {
                this.rootNode = xmlDoc.SelectSingleNode(xpath);
                if (this.rootNode != null)
                {
                    // A missing attribute makes the indexer return null, the Value access throws,
                    // and the catch leaves direction null so the reset below applies.
                    direction = rootNode.Attributes[XmlNodeDirectionAtt].Value.ToString();
                }
            }
            catch (Exception) { }
            if (String.IsNullOrEmpty(direction))
            {
                xmlDoc = new XmlDocument();
                this.xmlFileName = "";
            }
            return direction;
        }
        /// <summary>
        /// XmlAttributeCollection.Append replaces an existing attribute of the same name, so this
        /// overwrites profil instead of adding a second one; without a root nothing changes, yet
        /// the profile is still marked unsaved.
        /// </summary>
        public void setProfileName(string profileName)
        {
            setSaved(false);
            string xpath = "/xmlconfig";
            try
            {
                this.rootNode = xmlDoc.SelectSingleNode(xpath);
                if (this.rootNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute(XmlNodeProfilAtt);
                    xmlAttribute.Value = profileName;
                    this.rootNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Unlike tryProfileName, a missing or empty profil attribute resets the in-memory document
        /// and the file name, discarding every unsaved edit; a new profile created with a null name
        /// therefore loses its content when this is called before setProfileName.
        /// </summary>
        public string getProfileName()
        {
            string profileName = null;
            string xpath = "/xmlconfig";
            try
            {
                this.rootNode = xmlDoc.SelectSingleNode(xpath);
                if (this.rootNode != null)
                {
                    profileName = rootNode.Attributes[XmlNodeProfilAtt].Value.ToString();
                }
            }
            catch (Exception) { }
            if (String.IsNullOrEmpty(profileName))
            {
                xmlDoc = new XmlDocument();
                xmlFileName = "";
            }
            return profileName;
        }

        /// <summary>
        /// Same read as getProfileName without the reset; returns null when the root or the
        /// attribute is absent and changes nothing but the cached rootNode.
        /// </summary>
        public string tryProfileName()
        {
            string profileName = null;
            string xpath = "/xmlconfig";
            try
            {
                this.rootNode = xmlDoc.SelectSingleNode(xpath);
                if (this.rootNode != null)
                {
                    profileName = rootNode.Attributes[XmlNodeProfilAtt].Value.ToString();
                }
            }
            catch (Exception) { }
            return profileName;
        }


        /// <summary>
        /// Resets the document and file name on a missing or empty direction, just like loadConfig;
        /// getValidate goes through this method, so validating a profile without direction also
        /// empties it.
        /// </summary>
        public string getDirection()
        {
            string direction = null;
            string xpath = "/xmlconfig";
            try
            {
                this.rootNode = xmlDoc.SelectSingleNode(xpath);
                if (this.rootNode != null)
                {
                    direction = rootNode.Attributes[XmlNodeDirectionAtt].Value.ToString();
                }
            }
            catch (Exception) { }
            if (String.IsNullOrEmpty(direction))
            {
                xmlDoc = new XmlDocument();
                xmlFileName = "";
            }
            return direction;
        }

        /// <summary>
        /// Returns true only when the stored direction equals the requested one exactly, by ordinal
        /// comparison, so different letter case fails. The document stays loaded in both cases; on
        /// a mismatch or a missing root the profile is merely marked unsaved. As in the other
        /// overload, Load throws to the caller on a missing or malformed file.
        /// </summary>
        public bool loadConfig(string xmlFileName, Encoding encoding, string direction)
        {
            this.xmlFileName = xmlFileName;
            xmlDoc.Load(xmlFileName);
            string xpath = "/xmlconfig";
            try
            {

                this.rootNode = xmlDoc.SelectSingleNode(xpath);
                if (this.rootNode != null)
                {
                    if (this.rootNode.Attributes[XmlNodeDirectionAtt].Value == direction)
                    {
                        return true;
                    }
                }
            }
            catch (Exception) { }
            setSaved(false);
            return false;
        }

        /// <summary>
        /// Null when nothing was ever loaded or saved, and an empty string after a load or getter
        /// rejected the document.
        /// </summary>
        public string getFileName()
        {
            return xmlFileName;
        }

        /// <summary>
        /// Returns the stored crypt value, the nocrypt name when no security element exists, and an
        /// empty string when the element exists without the attribute, because that throw is
        /// swallowed and the initial value is kept.
        /// </summary>
        public string getSecurityCrypt()
        {
            string securityCrypt = "";
            string xpath = "/xmlconfig/security";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    securityCrypt = xmlNode.Attributes[XmlNodeSecurityCryptAtt].Value.ToString();
                }
                else
                {
                    securityCrypt = CryptType.nocrypt.ToString();
                }
            }
            catch (Exception) { }
            return securityCrypt;
        }

        /// <summary>
        /// Switches the profile to no encryption by rewriting the security element, creating it if
        /// needed.
        /// </summary>
        public void setNoCrypt()
        {
            setSaved(false);
            string xpath = "/xmlconfig/security";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("security");
                }
                if (xmlNode != null)
                {
                    // RemoveAll drops both the attributes and the stored key content, so switching
                    // to nocrypt discards any saved key material.
                    xmlNode.RemoveAll();
                    xmlAttribute = xmlDoc.CreateAttribute(XmlNodeSecurityCryptAtt);
                    xmlAttribute.Value = CryptType.nocrypt.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                    xmlNode.InnerXml = String.Empty;
                    // AppendChild on an element already under the root moves it to the end instead
                    // of duplicating it, so repeated calls keep a single security element.
                    rootNode.AppendChild(xmlNode);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Creates an RSA pair of 4096 bits: the private half, as the XML from ToXmlString(true),
        /// is kept in the profile, DPAPI-protected with machine scope and Base64-encoded, while the
        /// public half is written to the given file for the other side.
        /// </summary>
        public void generateAsymmetricPair(string fileNamePublicKey)
        {
            setSaved(false);
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(4096);
            // Base64 output contains no markup characters, so storing it later through InnerXml
            // keeps it as plain text content.
            String PrivateKeyData = Convert.ToBase64String(
              System.Security.Cryptography.ProtectedData.Protect(
              UTF8Encoding.UTF8.GetBytes(RSA.ToXmlString(true)),
              null,
              DataProtectionScope.LocalMachine));

            // The profile is updated before the public key file is written; when writing the file
            // fails, the profile already holds the new private key and only a message box reports
            // the file error.
            string xpath = "/xmlconfig/security";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("security");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    // Clearing first removes any previous key and crypt attribute, so the element
                    // ends up with exactly one attribute and the new key as its content.
                    xmlNode.RemoveAll();
                    xmlAttribute = xmlDoc.CreateAttribute(XmlNodeSecurityCryptAtt);
                    xmlAttribute.Value = CryptType.asymmetric.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                    if (String.IsNullOrEmpty(PrivateKeyData))
                    {
                        xmlNode.InnerXml = String.Empty;
                    }
                    else
                    {
                        xmlNode.InnerXml = PrivateKeyData;
                    }
                    rootNode.AppendChild(xmlNode);

                }
            }
            catch (Exception) { }

            StreamWriter sw = null;
            try
            {
                // Written as UTF-16 text and overwriting any existing file of that name.
                sw = new StreamWriter(fileNamePublicKey, false, Encoding.Unicode);
                sw.Write(RSA.ToXmlString(false));
                sw.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error to create the public key file '" + fileNamePublicKey + "': " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Puts a public key read from a file into the security element under the same asymmetric
        /// crypt name that generateAsymmetricPair uses for a protected private key; here the key
        /// XML is stored unprotected as child markup. A read failure shows a message and continues
        /// with an empty key, which still marks the profile asymmetric with empty content.
        /// </summary>
        public void importPublicKey(string fileNamePublicKey)
        {
            setSaved(false);
            string publicKey = "";
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(fileNamePublicKey);
                publicKey = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error to read the public key file '" + fileNamePublicKey + "': " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The reader is closed on the success path and after a read error alike.
                if (sr != null) sr.Close();
            }
            string xpath = "/xmlconfig/security";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("security");
                }
                if (xmlNode != null)
                {
                    if (String.IsNullOrEmpty(publicKey))
                    {
                        xmlNode.RemoveAll();
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeSecurityCryptAtt);
                        xmlAttribute.Value = CryptType.asymmetric.ToString();
                        xmlNode.Attributes.Append(xmlAttribute);
                        xmlNode.InnerXml = String.Empty;
                    }
                    else
                    {
                        xmlNode.RemoveAll();
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeSecurityCryptAtt);
                        xmlAttribute.Value = CryptType.asymmetric.ToString();
                        xmlNode.Attributes.Append(xmlAttribute);
                        // InnerXml parses the file text as markup, so the file must hold a
                        // well-formed XML fragment; a parse error is swallowed after RemoveAll has
                        // already cleared the element.
                        xmlNode.InnerXml = publicKey;
                    }
                    // A newly created element is attached here; an existing one is moved to the
                    // end of the root.
                    rootNode.AppendChild(xmlNode);

                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes a fresh Rijndael key and IV to the given file and stores the same XML string in
        /// the profile, DPAPI-protected with machine scope and Base64-encoded, with crypt set to
        /// symmetric. Any failure, including the file write, is reported in a message box.
        /// </summary>
        public void generateSymmetricKeys(string fileNameSymmetricKey)
        {
            setSaved(false);
            string xpath = "/xmlconfig/security";
            try
            {
                // the key file first: the profile takes the key only when its file is written
                string symmetricKey = this.CreateSessionKeyString();
                XmlDocument keyDocument = new XmlDocument();
                // Parsing the generated string before saving also confirms it is well-formed XML,
                // so the key file can later be read with XmlDocument.Load by importSymmetricKey.
                keyDocument.LoadXml(symmetricKey);
                keyDocument.Save(fileNameSymmetricKey);

                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("security");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlNode.RemoveAll();
                    xmlAttribute = xmlDoc.CreateAttribute(XmlNodeSecurityCryptAtt);
                    xmlAttribute.Value = CryptType.symmetric.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                    // The protected form is only readable on this machine; the key file written
                    // above is the copy that can be moved elsewhere and imported there.
                    xmlNode.InnerXml = Convert.ToBase64String(
                          System.Security.Cryptography.ProtectedData.Protect(
                          UTF8Encoding.UTF8.GetBytes(symmetricKey),
                          null,
                          DataProtectionScope.LocalMachine));
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error to write the key file '" + fileNameSymmetricKey + "': " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// RijndaelManaged defaults to a 256-bit key and a 128-bit block, so Key has 32 bytes (44
        /// Base64 characters) and IV 16 bytes (24 Base64 characters); the format attribute tells
        /// GetSessionKey both are Base64.
        /// </summary>
        public string CreateSessionKeyString()
        {
            RijndaelManaged RMCrypto = new RijndaelManaged();
            RMCrypto.GenerateIV();
            RMCrypto.GenerateKey();
            return String.Format(
                "<RijndaelManagedKey format='B64'><Key>{0}</Key><IV>{1}</IV></RijndaelManagedKey>",
                Convert.ToBase64String(RMCrypto.Key), Convert.ToBase64String(RMCrypto.IV));
        }
        /// <summary>
        /// Inverse of CreateSessionKeyString: accepts a missing format attribute, rejects any
        /// format other than B64, and decodes the Key and IV children in whatever order they
        /// appear, ignoring other children.
        /// </summary>
        public RijndaelManaged GetSessionKey(string sessionKeyString)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(sessionKeyString);
            // A string whose root is not RijndaelManagedKey gives a null keyNode, and the next
            // line throws NullReferenceException to the caller.
            XmlNode keyNode = doc.SelectSingleNode("/RijndaelManagedKey");
            XmlAttribute attFormat = keyNode.Attributes["format"]; // gets the 'format' attribute value
            if ((attFormat != null) && (attFormat.Value != "B64")) // Checks the 'format' attribute.
                throw new ApplicationException("Unknown key format " + attFormat.Value);
            byte[] key = null, iv = null;
            // When Key or IV appears more than once, the last occurrence wins.
            foreach (System.Xml.XmlNode cur in keyNode.ChildNodes)
            {
                switch (cur.Name)
                {
                    case "Key":
                        key = Convert.FromBase64String(cur.InnerText);
                        break;
                    case "IV":
                        iv = Convert.FromBase64String(cur.InnerText);
                        break;
                }
            }
            // Both Key and IV must have been present: assigning null throws ArgumentNullException,
            // and a key whose length is not a valid Rijndael size is rejected by the setter with a
            // CryptographicException.
            RijndaelManaged RMCrypto = new RijndaelManaged();
            RMCrypto.Key = key;
            RMCrypto.IV = iv;
            return RMCrypto;
        }

        /// <summary>
        /// Loads a key file as XML and stores its serialised form protected the same way
        /// generateSymmetricKeys does, so generated and imported keys leave the same shape in the
        /// security element.
        /// </summary>
        public void importSymmetricKey(string fileNameSymmetricKey)
        {
            setSaved(false);
            try
            {
                XmlDocument keyDocument = new XmlDocument();
                // A missing or malformed key file throws here and reaches the outermost catch,
                // leaving the security element untouched.
                keyDocument.Load(fileNameSymmetricKey);

                try
                {
                    string xpath = "/xmlconfig/security";
                    try
                    {
                        xmlNode = xmlDoc.SelectSingleNode(xpath);
                        if (xmlNode == null)
                        {
                            xmlNode = xmlDoc.CreateElement("security");
                        }
                        if (xmlNode != null)
                        {
                            xmlNode.RemoveAll();
                            xmlAttribute = xmlDoc.CreateAttribute(XmlNodeSecurityCryptAtt);
                            xmlAttribute.Value = CryptType.symmetric.ToString();
                            xmlNode.Attributes.Append(xmlAttribute);
                            if (String.IsNullOrEmpty(fileNameSymmetricKey))
                            {
                                xmlNode.InnerXml = String.Empty;
                            }
                            else
                            {
                                xmlNode.InnerXml = Convert.ToBase64String(
                                        System.Security.Cryptography.ProtectedData.Protect(
                                        UTF8Encoding.UTF8.GetBytes(keyDocument.InnerXml),
                                        null,
                                        DataProtectionScope.LocalMachine));
                            }
                            // Attaches a newly created element or moves an existing one to the end
                            // of the root.
                            rootNode.AppendChild(xmlNode);

                        }
                    }
                    catch (Exception) { }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error to read the key tag: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error to read the key file '" + fileNameSymmetricKey + "': " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Appends a domain element under domains, created on first use, with a fresh numeric id
        /// and, only when Path is set, the path plus any non-empty user, password and selection.
        /// The Id of the passed domain is not read; the assigned id has to be looked up afterwards,
        /// for instance through allDomains.
        /// </summary>
        public void addDomain(LdapDomain domain)
        {
            setSaved(false);
            string xpath = "/xmlconfig/domains";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("domains");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    // Walks the existing ids in document order: a larger id raises the candidate,
                    // an equal one bumps it by one. For ids 1, 2 the candidate goes 1, 2, 3; for
                    // 3, 1 it goes 1, 3, 4; with no domains the first id is 1.
                    int id = 1;
                    if (xmlNode.ChildNodes.Count > 0)
                    {
                        foreach (XmlNode child in xmlNode.ChildNodes)
                        {
                            // A domain element without a numeric id makes Convert throw; the outer
                            // catch then ends the method before anything is added.
                            if (Convert.ToInt32(child.Attributes[XmlNodeIdAtt].Value) > id)
                            {
                                id = Convert.ToInt32(child.Attributes[XmlNodeIdAtt].Value);
                            }
                            if (Convert.ToInt32(child.Attributes[XmlNodeIdAtt].Value) == id)
                            {
                                id++;
                            }
                        }
                    }

                    //add the node
                    System.Xml.XmlNode childNode = xmlDoc.CreateElement("domain");
                    xmlNode.AppendChild(childNode);

                    xmlAttribute = xmlDoc.CreateAttribute(XmlNodeIdAtt);
                    xmlAttribute.Value = id.ToString();
                    childNode.Attributes.Append(xmlAttribute);

                    // Without a path the new element keeps only its id; user, password and
                    // selection are not stored even when set.
                    if (!String.IsNullOrEmpty(domain.Path))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeLdapAtt);
                        xmlAttribute.Value = domain.Path;
                        childNode.Attributes.Append(xmlAttribute);

                        if (!String.IsNullOrEmpty(domain.User))
                        {
                            xmlAttribute = xmlDoc.CreateAttribute(XmlNodeUserAtt);
                            xmlAttribute.Value = domain.User;
                            childNode.Attributes.Append(xmlAttribute);
                        }
                        if (!String.IsNullOrEmpty(domain.Password))
                        {
                            xmlAttribute = xmlDoc.CreateAttribute(XmlNodePassAtt);
                            // Stored as given; CreateOU and loadAD Base64-decode and
                            // DPAPI-unprotect it before use, so callers must pass the protected
                            // form.
                            xmlAttribute.Value = domain.Password;
                            childNode.Attributes.Append(xmlAttribute);
                        }
                        if (!String.IsNullOrEmpty(domain.Selection))
                        {
                            xmlAttribute = xmlDoc.CreateAttribute(XmlNodeSelectionAtt);
                            xmlAttribute.Value = domain.Selection;
                            childNode.Attributes.Append(xmlAttribute);
                        }

                    }

                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Updates the element with domain.Id in place. Because Append replaces attributes of the
        /// same name, non-empty fields overwrite the stored ones, while empty fields leave the old
        /// value as it was rather than removing it, and an empty Path skips every update. With no
        /// domains element the lookup throws and nothing changes, though the profile is still
        /// marked unsaved.
        /// </summary>
        public void editDomain(LdapDomain domain)
        {
            setSaved(false);
            string xpath = "/xmlconfig/domains";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                foreach (XmlNode node in xmlNode.ChildNodes)
                {
                    if (Convert.ToInt32(node.Attributes[XmlNodeIdAtt].Value) == domain.Id)
                    {
                        if (!String.IsNullOrEmpty(domain.Path))
                        {
                            xmlAttribute = xmlDoc.CreateAttribute(XmlNodeLdapAtt);
                            xmlAttribute.Value = domain.Path;
                            node.Attributes.Append(xmlAttribute);

                            if (!String.IsNullOrEmpty(domain.User))
                            {
                                xmlAttribute = xmlDoc.CreateAttribute(XmlNodeUserAtt);
                                xmlAttribute.Value = domain.User;
                                node.Attributes.Append(xmlAttribute);
                            }
                            if (!String.IsNullOrEmpty(domain.Password))
                            {
                                xmlAttribute = xmlDoc.CreateAttribute(XmlNodePassAtt);
                                xmlAttribute.Value = domain.Password;
                                node.Attributes.Append(xmlAttribute);
                            }
                            if (!String.IsNullOrEmpty(domain.Selection))
                            {
                                xmlAttribute = xmlDoc.CreateAttribute(XmlNodeSelectionAtt);
                                xmlAttribute.Value = domain.Selection;
                                node.Attributes.Append(xmlAttribute);
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Removes the domain element with domain.Id together with its property list and tree
        /// selection. Other ids are not renumbered; removing the highest id lets the next addDomain
        /// hand out that id again, for example ids 1, 2, 3 minus 3 gives 3 on the next add.
        /// </summary>
        public void delDomain(LdapDomain domain)
        {
            setSaved(false);
            string xpath = "/xmlconfig/domains";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                foreach (XmlNode node in xmlNode.ChildNodes)
                {
                    if (Convert.ToInt32(node.Attributes[XmlNodeIdAtt].Value) == domain.Id)
                    {
                        xmlNode.RemoveChild(node);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns a new LdapDomain filled from the matching element, or null when the domains
        /// element is absent or no element has that id; attributes are read by name, so their order
        /// in the file does not matter.
        /// </summary>
        public LdapDomain getDomain(int id)
        {
            LdapDomain domain = null;
            string xpath = "/xmlconfig/domains";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    // The loop does not stop at the first match; when several elements share the
                    // id, the last one fills the result.
                    foreach (XmlNode node in xmlNode.ChildNodes)
                    {
                        if (Convert.ToInt32(node.Attributes[XmlNodeIdAtt].Value) == id)
                        {
                            domain = new LdapDomain();

                            foreach (System.Xml.XmlAttribute att in node.Attributes)
                            {
                                switch (att.Name)
                                {
                                    case XmlNodeIdAtt:
                                        domain.Id = Convert.ToInt32(node.Attributes[XmlNodeIdAtt].Value);
                                        break;
                                    case XmlNodeLdapAtt:
                                        domain.Path = node.Attributes[XmlNodeLdapAtt].Value.ToString();
                                        break;
                                    case XmlNodeUserAtt:
                                        domain.User = node.Attributes[XmlNodeUserAtt].Value.ToString();
                                        break;
                                    case XmlNodePassAtt:
                                        domain.Password = node.Attributes[XmlNodePassAtt].Value.ToString();
                                        break;
                                    case XmlNodeSelectionAtt:
                                        domain.Selection = node.Attributes[XmlNodeSelectionAtt].Value.ToString();
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            return domain;
        }

        public System.Collections.Generic.List<LdapDomain> allDomainsGC()
        {
            //GC://domain.local
            System.Collections.Generic.List<LdapDomain> domainList = new System.Collections.Generic.List<LdapDomain>();
            try
            {
                DirectorySearcher current = new DirectorySearcher();
                string gcPath = current.SearchRoot.Path;
                if (!String.IsNullOrEmpty(gcPath))
                {
                    gcPath = gcPath.Replace("LDAP://", "GC://");
                    DirectorySearcher domains = new DirectorySearcher();
                    DirectoryEntry de = new DirectoryEntry();
                    de.Path = gcPath;
                    domains.SearchRoot = de;
                    domains.PropertiesToLoad.Add(XmlDataFileNameAtt);
                    domains.Filter = "(objectcategory=domainDNS)";
                    try
                    {
                        foreach (System.DirectoryServices.SearchResult entry in domains.FindAll())
                        {
                            LdapDomain dom = new LdapDomain();
                            // Mapping the scheme back makes each result usable as an ordinary LDAP
                            // path, as stored by addDomain and bound by loadAD.
                            dom.Path = entry.Path.ToString().Replace("GC://", "LDAP://");
                            domainList.Add(dom);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            return domainList;
        }

        /// <summary>
        /// Builds one LdapDomain per domain element in document order with id, path, user and
        /// password; the selection attribute is not copied here, so callers that need it use
        /// getDomain(id).
        /// </summary>
        public System.Collections.Generic.List<LdapDomain> allDomains()
        {
            System.Collections.Generic.List<LdapDomain> domainList = new System.Collections.Generic.List<LdapDomain>();
            string xpath = "/xmlconfig/domains";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    foreach (XmlNode node in xmlNode.ChildNodes)
                    {
                        LdapDomain domain = new LdapDomain();
                        // An element without attributes still yields a domain with default fields;
                        // a non-numeric id throws and the catch returns only the domains collected
                        // before it.
                        foreach (System.Xml.XmlAttribute att in node.Attributes)
                        {
                            switch (att.Name)
                            {
                                case XmlNodeIdAtt:
                                    domain.Id = Convert.ToInt32(node.Attributes[XmlNodeIdAtt].Value);
                                    break;
                                case XmlNodeLdapAtt:
                                    domain.Path = node.Attributes[XmlNodeLdapAtt].Value.ToString();
                                    break;
                                case XmlNodeUserAtt:
                                    domain.User = node.Attributes[XmlNodeUserAtt].Value.ToString();
                                    break;
                                case XmlNodePassAtt:
                                    domain.Password = node.Attributes[XmlNodePassAtt].Value.ToString();
                                    break;
                            }
                        }
                        domainList.Add(domain);
                    }
                }
            }
            catch (Exception) { }
            return domainList;
        }


        /// <summary>
        /// Looks under the domain's element for a child named properties plus the id, so domain 2
        /// uses properties2, and returns the name attribute of each row in document order. Rows
        /// without name are skipped; a missing domain or properties element gives an empty list.
        /// </summary>
        public System.Collections.Generic.List<string> getPropertiesExport(LdapDomain domain)
        {
            System.Collections.Generic.List<string> propertiesList = new System.Collections.Generic.List<string>();
            string xpath = "/xmlconfig/domains";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    foreach (XmlNode node in xmlNode.ChildNodes)
                    {
                        if (Convert.ToInt32(node.Attributes[XmlNodeIdAtt].Value) == domain.Id)
                        {
                            XmlNode xmlNodeProperties = null;
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                // When several matching properties children exist, the last one is
                                // used.
                                if (child.Name.ToString().Equals("properties" + domain.Id.ToString()))
                                {
                                    xmlNodeProperties = child;
                                }
                            }
                            if (xmlNodeProperties != null)
                            {
                                foreach (XmlNode subNode in xmlNodeProperties.ChildNodes)
                                {
                                    try
                                    {
                                        propertiesList.Add(subNode.Attributes[XmlDataFileNameAtt].Value.ToString());
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            return propertiesList;
        }
        /// <summary>
        /// Replaces the export attribute list of one domain: the existing propertiesN element is
        /// emptied and refilled, or created, with one propN row per string carrying it as name.
        /// Duplicates in the list are stored twice, and an empty list leaves an empty propertiesN
        /// element. SerializeTreeViewExport clears every child of the domain, so this must run
        /// after it for the list to survive.
        /// </summary>
        public void setPropertiesExport(LdapDomain domain, System.Collections.Generic.List<string> listProperty)
        {
            setSaved(false);
            string xpath = "/xmlconfig/domains";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    foreach (XmlNode node in xmlNode.ChildNodes)
                    {
                        if (Convert.ToInt32(node.Attributes[XmlNodeIdAtt].Value) == domain.Id)
                        {
                            XmlNode xmlNodeProperties = null;
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                if (child.Name.ToString().Equals("properties" + domain.Id.ToString()))
                                {
                                    xmlNodeProperties = child;
                                    // RemoveAll clears the children and attributes but keeps the
                                    // element, so its position under the domain is preserved.
                                    xmlNodeProperties.RemoveAll();
                                }
                            }
                            if (xmlNodeProperties == null)
                            {
                                xmlNodeProperties = xmlDoc.CreateElement("properties" + domain.Id.ToString());
                                node.AppendChild(xmlNodeProperties);
                            }
                            if (xmlNodeProperties != null)
                            {
                                // Each string becomes its own row; nothing here checks the values
                                // against the directory schema.
                                foreach (string property in listProperty.ToArray())
                                {
                                    //add the node
                                    XmlNode xmlSubProperties = xmlDoc.CreateElement("prop" + domain.Id.ToString());

                                    xmlNodeProperties.AppendChild(xmlSubProperties);

                                    xmlAttribute = xmlDoc.CreateAttribute(XmlDataFileNameAtt);
                                    xmlAttribute.Value = property;
                                    xmlSubProperties.Attributes.Append(xmlAttribute);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reads the import mapping from the first domain element in the file, whatever its id, and
        /// its properties1 child; each row becomes name, prefix, suffix, find and replace in that
        /// order. Returns null rather than an empty list when there is no domain or no properties1
        /// element, so callers must check for null.
        /// </summary>
        public System.Collections.Generic.List<string[]> getPropertiesImport()
        {
            System.Collections.Generic.List<string[]> propertiesList = null;
            string xpath = "/xmlconfig/domains/domain";
            try
            {
                XmlNode xmlNodeDomain = xmlDoc.SelectSingleNode(xpath);
                if (xmlNodeDomain != null)
                {
                    //get properties
                    foreach (XmlNode xmlNodeProperties in xmlNodeDomain.ChildNodes)
                    {
                        if (xmlNodeProperties.Name.Equals("properties1"))
                        {
                            // Created afresh for each properties1 child, so with several of them
                            // only the rows of the last one are returned.
                            propertiesList = new System.Collections.Generic.List<string[]>();
                            //get properties rows
                            foreach (XmlNode subNode in xmlNodeProperties.ChildNodes)
                            {
                                // A row missing any of the five attributes throws on Value and is
                                // skipped, so partial rows vanish without notice.
                                try
                                {
                                    string[] prop = new string[5];
                                    prop[0] = subNode.Attributes[XmlDataFileNameAtt].Value.ToString();
                                    prop[1] = subNode.Attributes["prefix"].Value.ToString();
                                    prop[2] = subNode.Attributes["suffix"].Value.ToString();
                                    prop[3] = subNode.Attributes["find"].Value.ToString();
                                    prop[4] = subNode.Attributes["replace"].Value.ToString();
                                    propertiesList.Add(prop);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            return propertiesList;
        }
        /// <summary>
        /// Writes the import mapping under the domain with id 1 only, replacing the rows of its
        /// properties1 element. Each ListView item supplies sub-items 1 to 5 as name, prefix,
        /// suffix, find and replace, and sub-item 0 is not stored. An item with fewer than six
        /// sub-items throws, and the outer catch ends the loop with the earlier rows already
        /// written.
        /// </summary>
        public void setPropertiesImport(ListView.ListViewItemCollection items)
        {
            setSaved(false);
            string xpath = "/xmlconfig/domains";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    foreach (XmlNode node in xmlNode.ChildNodes)
                    {
                        // The import paths here, in getPropertiesImport and in CreateOU always
                        // address id 1, which is the id addDomain gives the first domain of a
                        // profile.
                        if (Convert.ToInt32(node.Attributes[XmlNodeIdAtt].Value) == 1)
                        {
                            XmlNode xmlNodeProperties = null;
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                if (child.Name.ToString().Equals("properties1"))
                                {
                                    xmlNodeProperties = child;
                                    xmlNodeProperties.RemoveAll();
                                }
                            }
                            if (xmlNodeProperties == null)
                            {
                                xmlNodeProperties = xmlDoc.CreateElement("properties1");
                                node.AppendChild(xmlNodeProperties);
                            }
                            if (xmlNodeProperties != null)
                            {
                                for (int r = 0; r < items.Count; r++)
                                {
                                    XmlNode xmlSubProperties = xmlDoc.CreateElement("prop1");
                                    xmlNodeProperties.AppendChild(xmlSubProperties);

                                    xmlAttribute = xmlDoc.CreateAttribute(XmlDataFileNameAtt);
                                    // Empty cells are stored as empty attributes, which
                                    // getPropertiesImport reads back as empty strings.
                                    xmlAttribute.Value = items[r].SubItems[1].Text.ToString();
                                    xmlSubProperties.Attributes.Append(xmlAttribute);

                                    xmlAttribute = xmlDoc.CreateAttribute("prefix");
                                    xmlAttribute.Value = items[r].SubItems[2].Text.ToString();
                                    xmlSubProperties.Attributes.Append(xmlAttribute);

                                    xmlAttribute = xmlDoc.CreateAttribute("suffix");
                                    xmlAttribute.Value = items[r].SubItems[3].Text.ToString();
                                    xmlSubProperties.Attributes.Append(xmlAttribute);

                                    xmlAttribute = xmlDoc.CreateAttribute("find");
                                    xmlAttribute.Value = items[r].SubItems[4].Text.ToString();
                                    xmlSubProperties.Attributes.Append(xmlAttribute);

                                    xmlAttribute = xmlDoc.CreateAttribute("replace");
                                    xmlAttribute.Value = items[r].SubItems[5].Text.ToString();
                                    xmlSubProperties.Attributes.Append(xmlAttribute);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        #region Export
        /// <summary>
        /// Rewrites the tree selection of one domain: every child of the matching domain element is
        /// removed, then SaveNodesExport walks the tree view and writes a node element for each
        /// node whose state image is above zero, descending into nodes in state 2. Clearing all
        /// children also drops any propertiesN list stored under that domain, so
        /// setPropertiesExport has to run afterwards.
        /// </summary>
        public void SerializeTreeViewExport(LdapDomain domain, CheckedTreeView.CheckedTreeView treeView)
        {
            setSaved(false);
            ctv = treeView;
            string xpath = "/xmlconfig/domains";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    foreach (XmlNode child in xmlNode.ChildNodes)
                    {
                        if (Convert.ToInt32(child.Attributes[XmlNodeIdAtt].Value) == domain.Id)
                        {
                            // Removes the first child count times; reading index 0 each time
                            // avoids indexing into a collection that shrinks on every removal.
                            int count = child.ChildNodes.Count;
                            for (int i = 0; i < count; i++)
                            {
                                try
                                {
                                    XmlNode childNode = child.ChildNodes[0];
                                    child.RemoveChild(childNode);
                                }
                                catch (Exception) { }
                            }
                            if (child != null)
                            {
                                // SaveNodesExport appends directly under the domain element, so
                                // the stored top level mirrors the tree view's root nodes.
                                SaveNodesExport(treeView.Nodes, child);
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Recursive writer for SerializeTreeViewExport: each tree node in state 1 or 2 becomes an
        /// element with its text, its state as checkstate and its Tag as objectGUID, and only
        /// state-2 nodes have their children written beneath it.
        /// </summary>
        private void SaveNodesExport(TreeNodeCollection nodesCollection, XmlNode xmlNodeParent)
        {
            setSaved(false);
            // Iterate through the children collection and rebuild the collection
            for (int index = 0; index < nodesCollection.Count; index++)
            {
                // A node with state image 0 is skipped together with its whole subtree; the stored
                // checkstate is the state image index itself.
                TreeNode currentChild = nodesCollection[index];

                //ignore all node's they state is not checked
                if (currentChild.StateImageIndex > 0)
                {
                    if (currentChild.StateImageIndex == 2)
                    {
                    }
                    //check if exits a Domain-ID
                    try
                    {
                        // Succeeds only on the first level, where the parent is the domain
                        // element; deeper down the parent is a node element without id, the throw
                        // is swallowed and DomainID keeps the earlier value, so every element of a
                        // subtree is named node plus the same id, such as node3 for domain 3.
                        DomainID = Convert.ToInt32(xmlNodeParent.Attributes[XmlNodeIdAtt].Value);
                    }
                    catch (Exception) { }

                    //add the node
                    XmlNode xmlNodeChild = xmlDoc.CreateElement("node" + DomainID);

                    // The element is attached before its attributes are set, so it already has its
                    // place when the recursion below adds children to it.
                    xmlNodeParent.AppendChild(xmlNodeChild);

                    //do the copy

                    if (currentChild.Text != null)
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeTextAtt);
                        xmlAttribute.Value = currentChild.Text;
                        xmlNodeChild.Attributes.Append(xmlAttribute);
                    }

                    xmlAttribute = xmlDoc.CreateAttribute(XmlNodeCheckStateAtt);
                    // Stored as 1 or 2; CheckStateNodesExport turns 1 back into a checked node and
                    // 2 into an expanded node whose children are read.
                    xmlAttribute.Value = currentChild.StateImageIndex.ToString();
                    xmlNodeChild.Attributes.Append(xmlAttribute);

                    // Tag must be set: a null Tag throws here, which ends the whole serialisation
                    // in the caller's catch and leaves the remaining nodes unwritten, while an
                    // empty Tag string only omits objectGUID.
                    if (!String.IsNullOrEmpty(currentChild.Tag.ToString()))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeGuidAtt);
                        xmlAttribute.Value = currentChild.Tag.ToString();
                        xmlNodeChild.Attributes.Append(xmlAttribute);
                    }

                    //save check state
                    if (currentChild.Nodes.Count > 0 && currentChild.StateImageIndex == 2)
                    {
                        // A state-1 node is stored alone; on load, CheckStateNodesExport restores
                        // its children through ctv.UpdateChildren rather than from stored
                        // elements.
                        SaveNodesExport(currentChild.Nodes, xmlNodeChild);
                    }
                }
            }
        }

        #endregion
        #region Import
        /// <summary>
        /// Creates an OU called name under the directory object that the selected tree node stands
        /// for and returns the new object's GUID string, or an empty string after any refusal or
        /// failure, each reported in a message box. The node must be checked and named with an OU=
        /// or DC= prefix, its Tag must hold the object's GUID, and connection details come from
        /// domain 1 of the profile.
        /// </summary>
        public string CreateOU(string name, CheckedTreeView.CheckedTreeView tvSetupADImportObjects, TreeNode node)
        {
            string objectGuid = "";
            // Short-circuit evaluation makes the null test safe before Checked is read.
            if (node == null || !node.Checked)
            {
                MessageBox.Show("Please select an OU.", "No selection.", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            else
            {
                // ToUpper makes the prefix test case-insensitive; nodes named with CN= land in the
                // last branch and are rejected as containers.
                if (node.Name.ToString().ToUpper().StartsWith("OU=") || node.Name.ToString().ToUpper().StartsWith("DC="))
                {

                    if (String.IsNullOrEmpty(name))
                    {
                        MessageBox.Show("Please insert the name of the OU.", "No name.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        DirectoryEntry entry = new DirectoryEntry();
                        // If the profile has no domain with id 1, getDomain returns null and the
                        // next line throws out of this method, because it is not inside any try.
                        LdapDomain domain = this.getDomain(1);
                        entry.Path = domain.Path;
                        if (!String.IsNullOrEmpty(domain.User))
                        {
                            entry.Username = domain.User;
                        }
                        if (!String.IsNullOrEmpty(domain.Password))
                        {
                            // Stored passwords are Base64 of DPAPI machine-scope data, so this
                            // decode succeeds only on the machine that protected them; a failure
                            // here also escapes the method.
                            string psw = UTF8Encoding.UTF8.GetString(
                                    ProtectedData.Unprotect(
                                    Convert.FromBase64String(domain.Password),
                                    null,
                                    DataProtectionScope.LocalMachine));
                            entry.Password = psw;
                        }
                        // Tag holds the GUID string that loadAD stored; the octet form lets the
                        // filter match the binary objectGUID attribute exactly.
                        string objectGUID = Guid2OctetString(node.Tag.ToString());
                        DirectorySearcher adSearcher = new DirectorySearcher("objectGUID=" + objectGUID);


                        adSearcher.SearchRoot = entry;
                        adSearcher.SearchScope = SearchScope.Subtree;
                        try
                        {
                            // Every match gets its own child OU; a GUID filter normally finds one
                            // object, and the returned GUID is that of the last OU committed.
                            foreach (System.DirectoryServices.SearchResult adResult in adSearcher.FindAll())
                            {
                                DirectoryEntry de = adResult.GetDirectoryEntry();
                                // Children.Add only stages the new entry; nothing exists in the
                                // directory until CommitChanges succeeds, and a name already taken
                                // under that parent fails there.
                                DirectoryEntry child = de.Children.Add("OU=" + name, "organizationalUnit");
                                try
                                {
                                    child.CommitChanges();
                                    // The Guid is read after the commit, when the directory has
                                    // assigned it.
                                    objectGuid = child.Guid.ToString();
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(name + " failed to create. " + ex.Message.ToString());
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Exception from creating an OU. " + ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("This is a container. Please select an OU.", "Wrong selection.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return objectGuid;
        }

        /// <summary>
        /// Clears Checked on every descendant of node, depth first, leaving node itself as it is;
        /// an exception from the tree control ends the walk silently.
        /// </summary>
        private void uncheckNodes(TreeNode node)
        {
            try
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (childNode.Checked)
                    {
                        childNode.Checked = false;
                    }
                    this.uncheckNodes(childNode);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns a GUID string into the backslash-escaped byte form an LDAP filter needs for
        /// objectGUID. Guid.ToByteArray stores the first three fields little-endian, the inverse of
        /// the new Guid(bytes) call in loadAD that produced the Tag, so the original bytes come
        /// back: 00112233-4455-6677-8899-aabbccddeeff becomes
        /// \33\22\11\00\55\44\77\66\88\99\aa\bb\cc\dd\ee\ff.
        /// </summary>
        private string Guid2OctetString(string objectGuid)
        {
            // A Tag that is not a GUID throws FormatException, which CreateOU does not catch.
            System.Guid guid = new System.Guid(objectGuid);

            byte[] byteGUID = guid.ToByteArray();
            string hexGUID = "";
            foreach (byte b in byteGUID)
            {
                // Two lowercase hex digits per byte give a fixed 48-character result for the 16
                // bytes.
                hexGUID += @"\" + b.ToString("x2");
            }

            return hexGUID;
        }

        /// <summary>
        /// Stores the single import target: all children of the domain element except properties1
        /// are removed, the chosen node is written with checkstate 1, and each ancestor wraps it
        /// with checkstate 2 before the outermost is appended. For DC=corp &gt; OU=Sales &gt;
        /// OU=Team with Team chosen, the result is node1(DC=corp, 2) &gt; node1(OU=Sales, 2) &gt;
        /// node1(OU=Team, 1).
        /// </summary>
        public void SerializeTreeViewImport(LdapDomain domain, CheckedTreeView.CheckedTreeView treeView, TreeNode node)
        {
            setSaved(false);
            ctv = treeView;
            string xpath = "/xmlconfig/domains";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    foreach (XmlNode child in xmlNode.ChildNodes)
                    {
                        if (Convert.ToInt32(child.Attributes[XmlNodeIdAtt].Value) == domain.Id)
                        {
                            // ToList takes a snapshot, so removing children does not disturb the
                            // iteration; properties1 is kept because it holds the import mapping
                            // from setPropertiesImport.
                            foreach (XmlNode xmlNodeProperties in child.ChildNodes.Cast<XmlNode>().ToList())
                            {
                                if (!xmlNodeProperties.Name.Equals("properties1"))
                                {
                                    child.RemoveChild(xmlNodeProperties);
                                }
                            }

                            if (child != null)
                            {
                                //check if exits a Domain-ID
                                try
                                {
                                    // Works here because child is the domain element itself; the
                                    // value is then reused by SaveNodesImport, whose elements
                                    // carry no id.
                                    DomainID = Convert.ToInt32(child.Attributes[XmlNodeIdAtt].Value);
                                }
                                catch (Exception) { }

                                //add the node
                                XmlNode xmlNodeChild = xmlDoc.CreateElement("node" + DomainID);

                                //do the copy
                                if (node.Text != null)
                                {
                                    xmlAttribute = xmlDoc.CreateAttribute(XmlNodeTextAtt);
                                    xmlAttribute.Value = node.Text;
                                    xmlNodeChild.Attributes.Append(xmlAttribute);
                                }
                                //wir benutzen hier nur check-state 1 und 2
                                xmlAttribute = xmlDoc.CreateAttribute(XmlNodeCheckStateAtt);
                                xmlAttribute.Value = "1";
                                xmlNodeChild.Attributes.Append(xmlAttribute);

                                // A null Tag throws here into the outer catch, leaving the domain
                                // with its old selection already removed.
                                if (!String.IsNullOrEmpty(node.Tag.ToString()))
                                {
                                    xmlAttribute = xmlDoc.CreateAttribute(XmlNodeGuidAtt);
                                    xmlAttribute.Value = node.Tag.ToString();
                                    xmlNodeChild.Attributes.Append(xmlAttribute);
                                }

                                //save check state
                                if (node.Parent != null)
                                {
                                    // A node without a parent produces no output, because the
                                    // element built above is only attached through its wrapper
                                    // chain; choosing a root node therefore leaves the domain
                                    // without a stored selection.
                                    XmlNode xmlNodeParent = SaveNodesImport(node.Parent, xmlNodeChild);
                                    child.AppendChild(xmlNodeParent);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Wraps xmlNodeChild in a new element for node with checkstate 2, its text and its
        /// objectGUID, then recurses towards the tree root and returns the outermost wrapper, so
        /// the caller attaches the whole chain in one step.
        /// </summary>
        private XmlNode SaveNodesImport(TreeNode node, XmlNode xmlNodeChild)
        {
            setSaved(false);
            //check if exits a Domain-ID
            try
            {
                // The passed element is a node element without id, so this read throws and
                // DomainID keeps the value set by SerializeTreeViewImport.
                DomainID = Convert.ToInt32(xmlNodeChild.Attributes[XmlNodeIdAtt].Value);
            }
            catch (Exception) { }

            //add the node
            XmlNode xmlNodeNode = xmlDoc.CreateElement("node" + DomainID);
            // Nesting the previous element inside the new one builds the chain from the inside
            // out, one ancestor per recursion level.
            xmlNodeNode.AppendChild(xmlNodeChild);
            //do the copy
            if (node.Text != null)
            {
                xmlAttribute = xmlDoc.CreateAttribute(XmlNodeTextAtt);
                xmlAttribute.Value = node.Text;
                xmlNodeNode.Attributes.Append(xmlAttribute);
            }
            //wir benutzen hier nur check-state 1 und 2
            xmlAttribute = xmlDoc.CreateAttribute(XmlNodeCheckStateAtt);
            xmlAttribute.Value = "2";
            xmlNodeNode.Attributes.Append(xmlAttribute);

            if (!String.IsNullOrEmpty(node.Tag.ToString()))
            {
                xmlAttribute = xmlDoc.CreateAttribute(XmlNodeGuidAtt);
                xmlAttribute.Value = node.Tag.ToString();
                xmlNodeNode.Attributes.Append(xmlAttribute);
            }
            XmlNode child = xmlNodeNode;

            if (node.Parent != null)
            {
                // Recursion ends at a node whose Parent is null, the top-level tree node, which
                // becomes the returned outermost element.
                child = SaveNodesImport(node.Parent, xmlNodeNode);
            }
            return child;
        }
        #endregion

        /// <summary>
        /// Applies the stored selection of one domain to an already filled tree view; the tree must
        /// be loaded first, by loadAD, because matching goes by each node's Tag GUID.
        /// </summary>
        public void DeserializeTreeView(LdapDomain domain, CheckedTreeView.CheckedTreeView treeView)
        {
            this.ctv = treeView;
            this.CheckStateNodesExport(domain, treeView.Nodes);
        }

        /// <summary>
        /// Scans every element named node plus the domain id anywhere in the document and returns
        /// the checkstate of the last one whose objectGUID equals objGuid, or 0 when none matches.
        /// </summary>
        private int SearchXMLExport(LdapDomain domain, string objGuid)
        {
            int checkState = 0;
            try
            {
                // GetElementsByTagName searches the whole document, so it finds nested elements at
                // any depth of the stored chain.
                XmlNodeList nodes = this.xmlDoc.GetElementsByTagName("node" + domain.Id.ToString());
                for (int i = 0; i < nodes.Count; i++)
                {
                    XmlAttribute xmlGuid = nodes[i].Attributes[XmlNodeGuidAtt];
                    // Ordinal comparison of the GUID strings, which works because both sides come
                    // from Guid.ToString in the same format.
                    if (xmlGuid != null && xmlGuid.Value.ToString().Equals(objGuid))
                    {
                        XmlAttribute xmlStat = nodes[i].Attributes[XmlNodeCheckStateAtt];

                        if (xmlStat != null)
                        {
                            checkState = Convert.ToInt32(xmlStat.Value);
                        }
                    }
                }
            }
            catch (Exception) { }
            return checkState;
        }

        /// <summary>
        /// True when at least one node element for the domain exists anywhere in the document, that
        /// is, when a selection has been stored for it.
        /// </summary>
        public bool selectNodes(LdapDomain dom)
        {
            bool select = false;
            XmlNodeList nodes = this.xmlDoc.GetElementsByTagName("node" + dom.Id.ToString());
            if (nodes.Count > 0 && nodes != null)
            {
                select = true;
            }
            return select;
        }

        /// <summary>
        /// Walks the tree level by level: state 1 checks the node and lets ctv.UpdateChildren and
        /// ctv.UpdateParent propagate it, state 2 sets state image 2, expands the node and recurses
        /// into its children, and other nodes are left as they are. Only state-2 nodes are
        /// descended into, matching what SaveNodesExport and SerializeTreeViewImport store. The ctv
        /// field must be set before this runs.
        /// </summary>
        public void CheckStateNodesExport(LdapDomain domain, TreeNodeCollection nodesCollection)
        {
            try
            {
                for (int index = 0; index < nodesCollection.Count; index++)
                {
                    try
                    {
                        // The per-node try lets one failing node be logged to the console while
                        // its siblings are still processed.
                        TreeNode currentNode = nodesCollection[index];
                        if (currentNode.Tag != null)
                        {
                            string objGuid = currentNode.Tag.ToString();
                            int checkState = this.SearchXMLExport(domain, objGuid);
                            // Each node costs one document scan in SearchXMLExport, so restoring a
                            // large tree grows with tree size times stored elements.
                            if (checkState == 1)
                            {
                                currentNode.StateImageIndex = 1;
                                currentNode.Checked = true;
                                ctv.UpdateChildren(currentNode);
                                ctv.UpdateParent(currentNode);
                            }
                            if (checkState == 2)
                            {
                                currentNode.StateImageIndex = 2;
                                currentNode.Expand();
                                if (currentNode.Nodes.Count > 0)
                                {
                                    this.CheckStateNodesExport(domain, currentNode.Nodes);
                                }
                            }
                        }
                        else
                        {
                            Console.WriteLine("Node.Tag of " + currentNode.Text + " is null.");
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("CheckStateNodesExport: " + ex.Message.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CheckStateNodesExport: " + ex.Message.ToString());
            }
        }

        #region Transfer
        /// <summary>
        /// Stored in the typ attribute; Append replaces the previous value, and a null type throws
        /// on ToString and changes nothing.
        /// </summary>
        public void setTransferType(string type)
        {
            setSaved(false);
            string xpath = "/xmlconfig/transfer";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("transfer");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute(XmlNodeTransferTypeAtt);
                    xmlAttribute.Value = type.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Empty string when the transfer element or its typ attribute is missing.
        /// </summary>
        public string getTransferType()
        {
            string type = "";
            string xpath = "/xmlconfig/transfer";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    type = xmlNode.Attributes[XmlNodeTransferTypeAtt].Value.ToString();
                }
            }
            catch (Exception) { }
            return type;
        }

        /// <summary>
        /// Returns the transfer element, creating it under the root on first use; it stays null
        /// only if creation failed, in which case the callers' AppendChild throws into their own
        /// catch and message box.
        /// </summary>
        public XmlNode createTransfer()
        {
            setSaved(false);
            XmlNode xmlNodeTransfer = null;
            string xpath = "/xmlconfig/transfer";
            try
            {
                xmlNodeTransfer = xmlDoc.SelectSingleNode(xpath);
                if (xmlNodeTransfer == null)
                {
                    xmlNodeTransfer = xmlDoc.CreateElement("transfer");
                    rootNode.AppendChild(xmlNodeTransfer);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error to create transfer tag. " + ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return xmlNodeTransfer;
        }

        /// <summary>
        /// Replaces the datafile element's content with a single name attribute, creating the
        /// element under transfer when needed.
        /// </summary>
        public void setDataFileName(string FileName)
        {
            setSaved(false);
            XmlNode xmlNodeTransfer = this.createTransfer();
            string xpath = "/xmlconfig/transfer/datafile";
            try
            {
                XmlNode xmlNodeTransferDataFile = xmlDoc.SelectSingleNode(xpath);
                if (xmlNodeTransferDataFile == null)
                {
                    xmlNodeTransferDataFile = xmlDoc.CreateElement("datafile");
                    xmlNodeTransfer.AppendChild(xmlNodeTransferDataFile);
                }
                if (xmlNodeTransferDataFile != null)
                {
                    // RemoveAll drops every earlier attribute and child, so the element carries
                    // exactly the new name.
                    xmlNodeTransferDataFile.RemoveAll();
                    xmlAttribute = xmlDoc.CreateAttribute(XmlDataFileNameAtt);
                    xmlAttribute.Value = FileName.ToString();
                    xmlNodeTransferDataFile.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error to create datafile tag. " + ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public string getDataFileName()
        {
            string fileName = "";
            string xpath = "/xmlconfig/transfer/datafile";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    fileName = xmlNode.Attributes[XmlDataFileNameAtt].Value.ToString();
                }
            }
            catch (Exception) { }
            return fileName;
        }

        /// <summary>
        /// Unlike setFTP, the smtp element is not cleared first; setSmtpConfiguration overwrites
        /// its six attributes by name.
        /// </summary>
        public void setTransferSmtp(SMTPMail smtp)
        {
            setSaved(false);
            XmlNode xmlNodeTransfer = this.createTransfer();
            string xpath = "/xmlconfig/transfer/smtp";
            try
            {
                XmlNode xmlNodeTransferSmtp = xmlDoc.SelectSingleNode(xpath);
                if (xmlNodeTransferSmtp == null)
                {
                    xmlNodeTransferSmtp = xmlDoc.CreateElement("smtp");
                    xmlNodeTransfer.AppendChild(xmlNodeTransferSmtp);
                }
                setSmtpConfiguration(smtp, xmlNodeTransferSmtp);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Shared by the transfer and log sections and writes the six attributes in a fixed order.
        /// It does not call setSaved itself; both callers do. A null field makes ToString throw,
        /// the catch ends the method, and attributes after it keep their earlier values.
        /// </summary>
        public void setSmtpConfiguration(SMTPMail smtp, XmlNode xmlNodeSmtp)
        {
            try
            {
                if (xmlNodeSmtp != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("smtphost");
                    xmlAttribute.Value = smtp.SMTPHost.ToString();
                    xmlNodeSmtp.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDoc.CreateAttribute("from");
                    xmlAttribute.Value = smtp.From.ToString();
                    xmlNodeSmtp.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDoc.CreateAttribute("to");
                    xmlAttribute.Value = smtp.To.ToString();
                    xmlNodeSmtp.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDoc.CreateAttribute("cc");
                    xmlAttribute.Value = smtp.Cc.ToString();
                    xmlNodeSmtp.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDoc.CreateAttribute("bc");
                    xmlAttribute.Value = smtp.Bc.ToString();
                    xmlNodeSmtp.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDoc.CreateAttribute("subject");
                    xmlAttribute.Value = smtp.Subject.ToString();
                    xmlNodeSmtp.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Takes the path of either smtp element, transfer/smtp or log/smtp. Fields are read in the
        /// same fixed order, and the first missing attribute stops the read, leaving the later
        /// fields as a new SMTPMail has them.
        /// </summary>
        public SMTPMail getSmtpConfiguration(string xpathQuery)
        {
            SMTPMail smtp = new SMTPMail();
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpathQuery);
                if (xmlNode != null)
                {
                    smtp.SMTPHost = xmlNode.Attributes["smtphost"].Value.ToString();
                    smtp.From = xmlNode.Attributes["from"].Value.ToString();
                    smtp.To = xmlNode.Attributes["to"].Value.ToString();
                    smtp.Cc = xmlNode.Attributes["cc"].Value.ToString();
                    smtp.Bc = xmlNode.Attributes["bc"].Value.ToString();
                    smtp.Subject = xmlNode.Attributes["subject"].Value.ToString();
                }
            }
            catch (Exception) { }
            return smtp;
        }

        /// <summary>
        /// Creates transfer and transfer/mailbox as needed and fills the element through
        /// setMailboxConfiguration without clearing it first.
        /// </summary>
        public void setMailbox(MailboxSettings mailbox)
        {
            setSaved(false);
            XmlNode xmlNodeTransfer = this.createTransfer();
            string xpath = "/xmlconfig/transfer/mailbox";
            try
            {
                XmlNode xmlNodeMailbox = xmlDoc.SelectSingleNode(xpath);
                if (xmlNodeMailbox == null)
                {
                    xmlNodeMailbox = xmlDoc.CreateElement("mailbox");
                    xmlNodeTransfer.AppendChild(xmlNodeMailbox);
                }
                setMailboxConfiguration(mailbox, xmlNodeMailbox);
            }
            catch (Exception) { }

        }
        /// <summary>
        /// Writes five attributes in fixed order; as in setSmtpConfiguration, a null field ends the
        /// method and leaves the remaining attributes unchanged.
        /// </summary>
        public void setMailboxConfiguration(MailboxSettings mailbox, XmlNode xmlNodeMailbox)
        {
            try
            {
                if (xmlNodeMailbox != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("exchangeserver");
                    xmlAttribute.Value = mailbox.ExchangeServer.ToString();
                    xmlNodeMailbox.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDoc.CreateAttribute("logonname");
                    xmlAttribute.Value = mailbox.LogonName.ToString();
                    xmlNodeMailbox.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDoc.CreateAttribute("domain");
                    xmlAttribute.Value = mailbox.Domain.ToString();
                    xmlNodeMailbox.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDoc.CreateAttribute(XmlNodeUserAtt);
                    xmlAttribute.Value = mailbox.Username.ToString();
                    xmlNodeMailbox.Attributes.Append(xmlAttribute);

                    xmlAttribute = xmlDoc.CreateAttribute(XmlNodePassAtt);
                    // Stored as given; getPostboxURLbySAM and tryMailbox unprotect it, so the
                    // value must already be Base64 DPAPI data.
                    xmlAttribute.Value = mailbox.Password.ToString();
                    xmlNodeMailbox.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reads in the same order as it is written; the first missing attribute stops the read and
        /// leaves the remaining fields as a new MailboxSettings has them.
        /// </summary>
        public MailboxSettings getMailbox()
        {
            MailboxSettings mailbox = new MailboxSettings();
            string xpath = "/xmlconfig/transfer/mailbox";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    mailbox.ExchangeServer = xmlNode.Attributes["exchangeserver"].Value.ToString();
                    mailbox.LogonName = xmlNode.Attributes["logonname"].Value.ToString();
                    mailbox.Domain = xmlNode.Attributes["domain"].Value.ToString();
                    mailbox.Username = xmlNode.Attributes[XmlNodeUserAtt].Value.ToString();
                    mailbox.Password = xmlNode.Attributes[XmlNodePassAtt].Value.ToString();
                }
            }
            catch (Exception) { }
            return mailbox;
        }

        /// <summary>
        /// Replaces the ftp settings under transfer, creating both elements as needed.
        /// </summary>
        public void setFTP(FtpTransfer ftp)
        {
            setSaved(false);
            XmlNode xmlNodeTransfer = this.createTransfer();
            string xpath = "/xmlconfig/transfer/ftp";
            try
            {
                XmlNode xmlNodeTransferFtp = xmlDoc.SelectSingleNode(xpath);
                if (xmlNodeTransferFtp == null)
                {
                    xmlNodeTransferFtp = xmlDoc.CreateElement("ftp");
                    xmlNodeTransfer.AppendChild(xmlNodeTransferFtp);
                }
                if (xmlNodeTransferFtp != null)
                {
                    // Cleared first and then filled with non-empty fields only, so a field emptied
                    // in the settings disappears from the file, and getFTP leaves it at the
                    // FtpTransfer default.
                    xmlNodeTransferFtp.RemoveAll();

                    if (!String.IsNullOrEmpty(ftp.ftphost))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeFtpHostAtt);
                        xmlAttribute.Value = ftp.ftphost;
                        xmlNodeTransferFtp.Attributes.Append(xmlAttribute);
                    }
                    if (!String.IsNullOrEmpty(ftp.ftpuser))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeFtpUserAtt);
                        xmlAttribute.Value = ftp.ftpuser;
                        xmlNodeTransferFtp.Attributes.Append(xmlAttribute);
                    }
                    if (!String.IsNullOrEmpty(ftp.ftppassword))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeFtpPasswordAtt);
                        xmlAttribute.Value = ftp.ftppassword;
                        xmlNodeTransferFtp.Attributes.Append(xmlAttribute);
                    }
                    if (!String.IsNullOrEmpty(ftp.proxyaddress))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeProxyAddressAtt);
                        xmlAttribute.Value = ftp.proxyaddress;
                        xmlNodeTransferFtp.Attributes.Append(xmlAttribute);
                    }
                    if (!String.IsNullOrEmpty(ftp.proxyport))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeProxyPortAtt);
                        xmlAttribute.Value = ftp.proxyport;
                        xmlNodeTransferFtp.Attributes.Append(xmlAttribute);
                    }
                    if (!String.IsNullOrEmpty(ftp.proxyuser))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeProxyUserAtt);
                        xmlAttribute.Value = ftp.proxyuser;
                        xmlNodeTransferFtp.Attributes.Append(xmlAttribute);
                    }
                    if (!String.IsNullOrEmpty(ftp.proxypassword))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeProxyPasswordAtt);
                        xmlAttribute.Value = ftp.proxypassword;
                        xmlNodeTransferFtp.Attributes.Append(xmlAttribute);
                    }
                    if (!String.IsNullOrEmpty(ftp.proxydomain))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeProxyDomainAtt);
                        xmlAttribute.Value = ftp.proxydomain;
                        xmlNodeTransferFtp.Attributes.Append(xmlAttribute);
                    }
                    if (!String.IsNullOrEmpty(ftp.ftpfilename))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeFtpFilenameAtt);
                        xmlAttribute.Value = ftp.ftpfilename;
                        xmlNodeTransferFtp.Attributes.Append(xmlAttribute);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error to create ftp tag. " + ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replaces the share settings under transfer. The password must be Base64 DPAPI data,
        /// because transferShare and deleteFileOnShare unprotect it before calling LogonUser.
        /// </summary>
        public void setShare(ShareTransfer share)
        {
            setSaved(false);
            XmlNode xmlNodeTransfer = this.createTransfer();
            string xpath = "/xmlconfig/transfer/share";
            try
            {
                XmlNode xmlNodeTransferShare = xmlDoc.SelectSingleNode(xpath);
                if (xmlNodeTransferShare == null)
                {
                    xmlNodeTransferShare = xmlDoc.CreateElement("share");
                    xmlNodeTransfer.AppendChild(xmlNodeTransferShare);
                }
                if (xmlNodeTransferShare != null)
                {
                    // As in setFTP, clearing first means an emptied field is removed from the file
                    // instead of keeping its old value.
                    xmlNodeTransferShare.RemoveAll();

                    if (!String.IsNullOrEmpty(share.sharefolder))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeShareFolderAtt);
                        xmlAttribute.Value = share.sharefolder;
                        xmlNodeTransferShare.Attributes.Append(xmlAttribute);
                    }
                    if (!String.IsNullOrEmpty(share.sharedomain))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeShareDomainAtt);
                        xmlAttribute.Value = share.sharedomain;
                        xmlNodeTransferShare.Attributes.Append(xmlAttribute);
                    }
                    if (!String.IsNullOrEmpty(share.shareuser))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeShareUserAtt);
                        xmlAttribute.Value = share.shareuser;
                        xmlNodeTransferShare.Attributes.Append(xmlAttribute);
                    }
                    if (!String.IsNullOrEmpty(share.sharepassword))
                    {
                        xmlAttribute = xmlDoc.CreateAttribute(XmlNodeSharePasswordAtt);
                        xmlAttribute.Value = share.sharepassword;
                        xmlNodeTransferShare.Attributes.Append(xmlAttribute);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error to create share tag. " + ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Iterates the attributes actually present, so missing ones stay at their defaults instead
        /// of ending the read as in getSmtpConfiguration.
        /// </summary>
        public FtpTransfer getFTP()
        {
            FtpTransfer ftp = new FtpTransfer();
            string xpath = "/xmlconfig/transfer/ftp";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    // The switch on the attribute name ignores attributes this class does not
                    // know.
                    foreach (System.Xml.XmlAttribute att in xmlNode.Attributes)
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
                            case XmlNodeFtpFilenameAtt:
                                ftp.ftpfilename = xmlNode.Attributes[XmlNodeFtpFilenameAtt].Value.ToString();
                                break;
                        }
                    }
                }
            }
            catch (Exception) { }

            return ftp;
        }

        /// <summary>
        /// Same attribute-driven read as getFTP; an absent share element gives a ShareTransfer with
        /// every field at its default.
        /// </summary>
        public ShareTransfer getShare()
        {
            ShareTransfer share = new ShareTransfer();
            string xpath = "/xmlconfig/transfer/share";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    foreach (System.Xml.XmlAttribute att in xmlNode.Attributes)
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
            catch (Exception) { }

            return share;
        }
        #endregion
        #region Log
        /// <summary>
        /// Booleans are stored through bool.ToString as True or False; the getter lowercases before
        /// comparing, so hand-edited true or TRUE also read as true. The log element is created
        /// under the root on first use and shared by all log settings.
        /// </summary>
        public void setLogEvent(bool value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("log");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("logevent");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// False when the log element or the attribute is missing, because the null access throws
        /// and is swallowed, and also for any text other than true.
        /// </summary>
        public bool getLogEvent()
        {
            bool value = false;
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes["logevent"].Value.ToString().ToLower().Equals("true"))
                    {
                        value = true;
                    }
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Same storage rule as setLogEvent, under the logfile attribute of the shared log element.
        /// </summary>
        public void setLogFile(bool value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("log");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("logfile");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// False unless logfile reads true ignoring case; missing element or attribute also give
        /// false.
        /// </summary>
        public bool getLogFile()
        {
            bool value = false;
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes["logfile"].Value.ToString().ToLower().Equals("true"))
                    {
                        value = true;
                    }
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Same storage rule as setLogEvent, under logreports.
        /// </summary>
        public void setLogReports(bool value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("log");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("logreports");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// False unless logreports reads true ignoring case.
        /// </summary>
        public bool getLogReports()
        {
            bool value = false;
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes["logreports"].Value.ToString().ToLower().Equals("true"))
                    {
                        value = true;
                    }
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Stores the string verbatim; a null value throws on ToString and leaves the attribute as
        /// it was, though the profile is already marked unsaved.
        /// </summary>
        public void setLogEventDetails(string value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("log");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("logeventdetails");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Empty string when the log element or the attribute is missing.
        /// </summary>
        public string getLogEventDetails()
        {
            string value = "";
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    value = xmlNode.Attributes["logeventdetails"].Value.ToString();
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Same verbatim storage as setLogEventDetails, under logfiledetails.
        /// </summary>
        public void setLogFileDetails(string value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("log");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("logfiledetails");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Empty string when unset.
        /// </summary>
        public string getLogFileDetails()
        {
            string value = "";
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    value = xmlNode.Attributes["logfiledetails"].Value.ToString();
                }
            }
            catch (Exception) { }
            return value;
        }
        /// <summary>
        /// Kept as text; nothing here checks that it is a number, so readers of getLogFileDays must
        /// parse it and handle an empty string.
        /// </summary>
        public void setLogFileDays(string value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("log");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("logfiledays");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Empty string when unset, which a numeric parse by the caller would reject.
        /// </summary>
        public string getLogFileDays()
        {
            string value = "";
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    value = xmlNode.Attributes["logfiledays"].Value.ToString();
                }
            }
            catch (Exception) { }
            return value;
        }
        /// <summary>
        /// Same verbatim storage under logreportsdetails.
        /// </summary>
        public void setLogReportsDetails(string value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("log");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("logreportsdetails");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Empty string when unset.
        /// </summary>
        public string getLogReportsDetails()
        {
            string value = "";
            string xpath = "/xmlconfig/log";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    value = xmlNode.Attributes["logreportsdetails"].Value.ToString();
                }
            }
            catch (Exception) { }
            return value;
        }
        /// <summary>
        /// Creates log and log/smtp as needed and fills the latter through setSmtpConfiguration;
        /// getSmtpConfiguration reads it back when given the log/smtp path.
        /// </summary>
        public void setLogReportsSmtp(SMTPMail smtp)
        {
            setSaved(false);
            string xpath = "/xmlconfig/log";
            try
            {
                XmlNode xmlNodeLog = xmlDoc.SelectSingleNode(xpath);
                if (xmlNodeLog == null)
                {
                    xmlNodeLog = xmlDoc.CreateElement("log");
                    rootNode.AppendChild(xmlNodeLog);
                }
                if (xmlNodeLog != null)
                {
                    string xpathLogSmtp = "/xmlconfig/log/smtp";
                    try
                    {
                        XmlNode xmlNodeTransferLogSmtp = xmlDoc.SelectSingleNode(xpathLogSmtp);
                        if (xmlNodeTransferLogSmtp == null)
                        {
                            xmlNodeTransferLogSmtp = xmlDoc.CreateElement("smtp");
                            xmlNodeLog.AppendChild(xmlNodeTransferLogSmtp);
                        }
                        // The attributes are overwritten by name, so older values of fields that
                        // fail to write stay in place.
                        setSmtpConfiguration(smtp, xmlNodeTransferLogSmtp);
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }

        }

        #endregion
        #region ScheduleService
        /// <summary>
        /// Every schedule value is an attribute of one scheduleservice element, created under the
        /// root on first use; booleans are stored as True or False.
        /// </summary>
        public void setNoService(bool value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("scheduleservice");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("noservice");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// False when the element or attribute is missing, and for any text other than true in any
        /// case.
        /// </summary>
        public bool getNoService()
        {
            bool value = false;
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes["noservice"].Value.ToString().ToLower().Equals("true"))
                    {
                        value = true;
                    }
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Same storage as setNoService under weekly; each setter touches only its own attribute.
        /// </summary>
        public void setWeekly(bool value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("scheduleservice");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("weekly");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// False unless weekly reads true ignoring case.
        /// </summary>
        public bool getWeekly()
        {
            bool value = false;
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes["weekly"].Value.ToString().ToLower().Equals("true"))
                    {
                        value = true;
                    }
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// The seven day setters differ only in the attribute name; each leaves the others
        /// untouched, so the chosen days are those whose attributes read true.
        /// </summary>
        public void setMonday(bool value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("scheduleservice");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("monday");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// A day never set reads as false.
        /// </summary>
        public bool getMonday()
        {
            bool value = false;
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes["monday"].Value.ToString().ToLower().Equals("true"))
                    {
                        value = true;
                    }
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Same pattern as setMonday under tuesday.
        /// </summary>
        public void setTuesday(bool value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("scheduleservice");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("tuesday");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// False unless tuesday reads true.
        /// </summary>
        public bool getTuesday()
        {
            bool value = false;
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes["tuesday"].Value.ToString().ToLower().Equals("true"))
                    {
                        value = true;
                    }
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Same pattern under wednesday.
        /// </summary>
        public void setWednesday(bool value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("scheduleservice");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("wednesday");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// False unless wednesday reads true.
        /// </summary>
        public bool getWednesday()
        {
            bool value = false;
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes["wednesday"].Value.ToString().ToLower().Equals("true"))
                    {
                        value = true;
                    }
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Same pattern under thursday.
        /// </summary>
        public void setThursday(bool value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("scheduleservice");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("thursday");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// False unless thursday reads true.
        /// </summary>
        public bool getThursday()
        {
            bool value = false;
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes["thursday"].Value.ToString().ToLower().Equals("true"))
                    {
                        value = true;
                    }
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Same pattern under friday.
        /// </summary>
        public void setFriday(bool value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("scheduleservice");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("friday");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// False unless friday reads true.
        /// </summary>
        public bool getFriday()
        {
            bool value = false;
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes["friday"].Value.ToString().ToLower().Equals("true"))
                    {
                        value = true;
                    }
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Same pattern under saturday.
        /// </summary>
        public void setSaturday(bool value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("scheduleservice");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("saturday");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// False unless saturday reads true.
        /// </summary>
        public bool getSaturday()
        {
            bool value = false;
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes["saturday"].Value.ToString().ToLower().Equals("true"))
                    {
                        value = true;
                    }
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Same pattern under sunday.
        /// </summary>
        public void setSunday(bool value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("scheduleservice");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("sunday");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// False unless sunday reads true.
        /// </summary>
        public bool getSunday()
        {
            bool value = false;
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes["sunday"].Value.ToString().ToLower().Equals("true"))
                    {
                        value = true;
                    }
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Hour and minutes are stored as the given strings with no range check, so values such as
        /// 25 are kept as they are.
        /// </summary>
        public void setHour(string value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("scheduleservice");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("hour");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Empty string when unset, which callers must handle before parsing.
        /// </summary>
        public string getHour()
        {
            string value = "";
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    value = xmlNode.Attributes["hour"].Value.ToString();
                }
            }
            catch (Exception) { }
            return value;
        }

        /// <summary>
        /// Same verbatim storage as setHour under minutes.
        /// </summary>
        public void setMinutes(string value)
        {
            setSaved(false);
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode == null)
                {
                    xmlNode = xmlDoc.CreateElement("scheduleservice");
                    rootNode.AppendChild(xmlNode);
                }
                if (xmlNode != null)
                {
                    xmlAttribute = xmlDoc.CreateAttribute("minutes");
                    xmlAttribute.Value = value.ToString();
                    xmlNode.Attributes.Append(xmlAttribute);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Empty string when unset.
        /// </summary>
        public string getMinutes()
        {
            string value = "";
            string xpath = "/xmlconfig/scheduleservice";
            try
            {
                xmlNode = xmlDoc.SelectSingleNode(xpath);
                if (xmlNode != null)
                {
                    value = xmlNode.Attributes["minutes"].Value.ToString();
                }
            }
            catch (Exception) { }
            return value;
        }
        #endregion
        public void Dispose()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Collects problems as newline-terminated text, empty when there are none; only a missing
        /// direction produces a line. Because it goes through getDirection, a profile without
        /// direction is also reset to an empty document.
        /// </summary>
        public string getValidate()
        {
            string info = "";
            if (String.IsNullOrEmpty(this.getDirection()))
            {
                info += "No direction is choosen\n";
            }
            if (this.getSecurityCrypt().Equals(CryptType.symmetric.ToString()))
            { }
            return info;
        }

        /// <summary>
        /// Writes a fixed two-line text file next to the executable, replacing any earlier copy,
        /// and returns its path even when writing failed, since the error only goes to a message
        /// box.
        /// </summary>
        public string writeTestfile()
        {
            string fileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "fish.txt");
            StreamWriter sw = null;
            try
            {
                // The text is written in the Windows-1252 code page, so its non-ASCII character is
                // stored as a single byte.
                sw = new StreamWriter(fileName, false, Encoding.GetEncoding("Windows-1252"));
                sw.WriteLine("Macht's gut");
                sw.WriteLine("und Danke für den Fisch");
                sw.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Öffnen der Datei '" + fileName + "': " + ex.Message, Application.ProductName, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
            return fileName;
        }

        /// <summary>
        /// Copies the local data file to sharefolder, which therefore holds the full target file
        /// path rather than a directory, because File.Copy needs a file name as destination.
        /// </summary>
        public bool uploadFileShare(ShareTransfer share, string dataFile)
        {
            return transferShare(dataFile, share.sharefolder, share.sharedomain, share.shareuser, share.sharepassword);
        }
        /// <summary>
        /// The reverse copy: the file at sharefolder is fetched to the local dataFile path,
        /// overwriting it.
        /// </summary>
        public bool downloadFileShare(ShareTransfer share, string dataFile)
        {
            return transferShare(share.sharefolder, dataFile, share.sharedomain, share.shareuser, share.sharepassword);
        }
        /// <summary>
        /// Deletes the file at sharefolder, again treated as a full file path.
        /// </summary>
        public bool deleteFileOnShare(ShareTransfer share)
        {
            return deleteFileOnShare(share.sharefolder, share.sharedomain, share.shareuser, share.sharepassword);
        }

        /// <summary>
        /// Logs on with the share credentials, impersonates that token for one File.Copy with
        /// overwrite, and reverts. The password arrives Base64-encoded and DPAPI-protected and is
        /// unprotected inline, so bad Base64 or data protected on another machine throws into the
        /// outer catch. Returns true only after the copy succeeded, and every outcome is also shown
        /// in a message box.
        /// </summary>
        public bool transferShare(string source, string target, string domain, string user, string password)
        {
            bool back = false;
            try
            {
                IntPtr userHandle = IntPtr.Zero;

                // The unprotected password exists only as the string argument of this call.
                bool loggedIn = LogonUser(
                                    user, domain, System.Text.Encoding.UTF8.GetString(System.Security.Cryptography.ProtectedData.Unprotect(
                                    Convert.FromBase64String(password),
                                    null,
                                    DataProtectionScope.LocalMachine)),
                                    9, 0, ref userHandle);


                // On failure the Win32 error code is shown as a number, which identifies causes
                // such as a wrong password or a locked account.
                if (loggedIn)
                {
                    WindowsIdentity identity = new WindowsIdentity(userHandle);
                    WindowsImpersonationContext impersonationContext = null;
                    try
                    {
                        impersonationContext = identity.Impersonate();
                        // Runs under the impersonated identity, so both paths are resolved with
                        // the share account's rights.
                        System.IO.File.Copy(source, target, true);
                        MessageBox.Show("Copy file from " + source + " to " + target + ".");
                        back = true;
                    }
                    catch (Exception ex)
                    {
                        back = false;
                        MessageBox.Show(ex.Message.ToString(), "Error to transfer file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // Undo runs first so the thread is back on its own identity before the
                        // identity object and token are released; the raw token from LogonUser is
                        // closed by wrapping it in a SafeAccessTokenHandle and disposing it.
                        if (impersonationContext != null) impersonationContext.Undo();
                        identity.Dispose();
                        new Microsoft.Win32.SafeHandles.SafeAccessTokenHandle(userHandle).Dispose();
                    }
                }
                else
                {
                    back = false;
                    MessageBox.Show("LOGON ERROR - may be invalid credentials: " + Marshal.GetLastWin32Error().ToString(), "Error to transfer file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                back = false;
                MessageBox.Show(ex.Message.ToString(), "Error to transfer file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return back;
        }
        /// <summary>
        /// Same logon and impersonation pattern as transferShare, around a single File.Delete.
        /// </summary>
        public bool deleteFileOnShare(string source, string domain, string user, string password)
        {
            bool back = false;
            try
            {
                IntPtr userHandle = IntPtr.Zero;

                bool loggedIn = LogonUser(
                                    user, domain, System.Text.Encoding.UTF8.GetString(System.Security.Cryptography.ProtectedData.Unprotect(
                                    Convert.FromBase64String(password),
                                    null,
                                    DataProtectionScope.LocalMachine)),
                                    9, 0, ref userHandle);


                if (loggedIn)
                {
                    WindowsIdentity identity = new WindowsIdentity(userHandle);
                    WindowsImpersonationContext impersonationContext = null;
                    try
                    {
                        impersonationContext = identity.Impersonate();
                        // File.Delete does not throw for a file that does not exist, so a missing
                        // file still returns true.
                        System.IO.File.Delete(source);
                        back = true;
                    }
                    catch (Exception ex)
                    {
                        back = false;
                        MessageBox.Show(ex.Message.ToString(), "Error to delete file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        if (impersonationContext != null) impersonationContext.Undo();
                        identity.Dispose();
                        new Microsoft.Win32.SafeHandles.SafeAccessTokenHandle(userHandle).Dispose();
                    }
                }
                else
                {
                    back = false;
                    MessageBox.Show("LOGON ERROR - may be invalid credentials: " + Marshal.GetLastWin32Error().ToString(), "Error to delete file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                back = false;
                MessageBox.Show(ex.Message.ToString(), "Error to delete file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return back;
        }



        /// <summary>
        /// Two-step check: resolve the target's inbox URL with the service account, then query that
        /// inbox with the same account; the &amp;&amp; skips the second step when the first
        /// returned an empty URL.
        /// </summary>
        public bool testMailbox(MailboxSettings mailbox)
        {
            string postboxURL = getPostboxURLbySAM(mailbox.LogonName, mailbox.ExchangeServer, mailbox.Username, mailbox.Password, mailbox.Domain);
            return !String.IsNullOrEmpty(postboxURL) && tryMailbox(postboxURL, mailbox.Username, mailbox.Password, mailbox.Domain);
        }
        /// <summary>
        /// Builds the mailbox address as server URL plus account name, so strExchangeServer must be
        /// the base URL under which mailboxes live; a missing trailing slash is added, turning X
        /// into X/. The service password must be Base64 DPAPI data. Any failure, including a null
        /// server, shows a message and returns an empty string.
        /// </summary>
        public string getPostboxURLbySAM(string strTargetAccount, string strExchangeServer, string strServiceAccount, string strServiceAccountPassword, string pstrDomain)
        {
            string strPostboxUrl = "";
            try
            {
                if (!strExchangeServer.EndsWith("/"))
                {
                    strExchangeServer += "/";
                }
                //get the url for the users mailbox, using  the service account
                string strPassword = System.Text.UTF8Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(strServiceAccountPassword), null, DataProtectionScope.LocalMachine));
                // The plain password exists only inside this credential object for the length of
                // the call.
                var svcCredentials = new System.Net.NetworkCredential(strServiceAccount, strPassword, pstrDomain);
                var session = new Independentsoft.Webdav.Exchange.WebdavSession(svcCredentials);
                // The session is anchored on the service account's own mailbox before the target
                // mailbox is looked up under the same base URL.
                session.UserMailbox = strExchangeServer + strServiceAccount;
                var res = new Independentsoft.Webdav.Exchange.Resource(session);
                // The inbox URL of the resolved target is what tryMailbox later queries.
                var mailbox = res.GetMailbox(strExchangeServer + strTargetAccount);
                strPostboxUrl = mailbox.Inbox;

            }
            catch (Exception ex)
            {
                strPostboxUrl = "";
                MessageBox.Show(ex.Message.ToString(), "Error to find the mailbox.");
            }
            return strPostboxUrl;
        }

        /// <summary>
        /// Proves read access by running a WebDAV SQL search on the inbox: items whose content
        /// class is message, received within the last ten minutes, newest first, limited to rows
        /// 0-5. Found message URLs are only written to the console, and the result is true whenever
        /// the search completes, even with no rows.
        /// </summary>
        private bool tryMailbox(string postboxUrl, string strUserName, string strPassword, string strDomain)
        {
            bool back = false;
            try
            {
                // The password is unprotected again here because tryMailbox receives the stored
                // Base64 form, like getPostboxURLbySAM.
                string psw = System.Text.UTF8Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(strPassword), null, DataProtectionScope.LocalMachine));
                var credentials = new System.Net.NetworkCredential(strUserName, psw, strDomain);
                var session = new WebdavSession(credentials);
                session.UserMailbox = postboxUrl;

                var res = new Independentsoft.Webdav.Exchange.Resource(session);

                var mailbox = res.Mailbox;
                PropertyName[] select = new PropertyName[] { Independentsoft.Webdav.Exchange.Properties.ItemProperty.ContentClass, Independentsoft.Webdav.Exchange.Properties.ItemProperty.Subject, Independentsoft.Webdav.Exchange.Properties.ItemProperty.Body, Independentsoft.Webdav.Exchange.Properties.MessageProperty.FromEmail, Independentsoft.Webdav.Exchange.Properties.MessageProperty.DateReceived, Independentsoft.Webdav.Exchange.Properties.MessageProperty.HasAttachment };
                var searchSelect = new Independentsoft.Webdav.Exchange.Sql.Select(select);
                var from = new Independentsoft.Webdav.Exchange.Sql.From(mailbox.Inbox);
                var where = new Independentsoft.Webdav.Exchange.Sql.Where();
                var condition = new Independentsoft.Webdav.Exchange.Sql.Condition(Independentsoft.Webdav.Exchange.Properties.ItemProperty.ContentClass, Independentsoft.Webdav.Exchange.Sql.Operator.Equals, ContentClassType.Message);
                // The cut-off is local time minus ten minutes, computed once when the query is
                // built.
                var dateCondition = new Independentsoft.Webdav.Exchange.Sql.Condition(Independentsoft.Webdav.Exchange.Properties.MessageProperty.DateReceived, Independentsoft.Webdav.Exchange.Sql.Operator.GreaterThanDateTime, System.DateTime.Now.AddMinutes(-10));
                where.Add(condition);
                where.Add(Independentsoft.Webdav.Exchange.Sql.LogicalOperator.And);
                where.Add(dateCondition);
                var orderBy = new Independentsoft.Webdav.Exchange.Sql.OrderBy(Independentsoft.Webdav.Exchange.Properties.MessageProperty.DateReceived, Independentsoft.Webdav.Exchange.Sql.Order.Descending);
                RowRange range = new RowRange();
                range.AddRange("0-5");

                var search = new Independentsoft.Webdav.Exchange.Sql.SqlQuery(searchSelect, from, where, orderBy);

                // Search is the step that fails on missing rights or a wrong URL, sending control
                // to the catch and a false result.
                MultiStatus m = res.Search(search, range);
                Independentsoft.Webdav.Exchange.SearchResult result = new Independentsoft.Webdav.Exchange.SearchResult(m, select);

                SearchResultRecord[] r = result.Record;
                // Only the address of each record is used; the selected properties are fetched but
                // not read.
                foreach (SearchResultRecord sr in r)
                {
                    string messageUrl = sr.Address;
                    Console.WriteLine("messageUrl=" + messageUrl);
                }

                back = true;
            }
            catch (Exception ex)
            {
                back = false;
                MessageBox.Show(ex.Message.ToString(), "Error to read the mailbox.");
            }
            return back;
        }


        /// <summary>
        /// Reduces text to ASCII letters, digits and underscore: German umlauts and ß are
        /// transliterated first so they survive, then every other character is removed. For
        /// example, Größe 1.5 becomes Groesse 1.5 and then Groesse15.
        /// </summary>
        public string clearText(string text)
        {
            text = text.Replace("ä", "ae");
            text = text.Replace("ö", "oe");
            text = text.Replace("ü", "ue");
            text = text.Replace("Ä", "Ae");
            text = text.Replace("Ö", "Oe");
            text = text.Replace("Ü", "Ue");
            text = text.Replace("ß", "ss");

            // The allowed set is case-sensitive ASCII only, so any other accented letter not
            // handled above is dropped.
            string allowed = "abcdefghijklmnopqrstuvwxyz0123456789_ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            for (int i = 0; i < text.Length; i++)
            {
                if (!allowed.Contains(text[i].ToString()))
                {
                    // Replace removes every occurrence of the offending character at once; i--
                    // re-examines the position that now holds the following character, so adjacent
                    // disallowed characters are not skipped.
                    text = text.Replace(text[i].ToString(), "");
                    i--;
                }
            }
            return text;
        }

        /// <summary>
        /// Sends a fixed HTML test message through the configured host and returns true only when
        /// Send succeeded. With an empty To nothing is sent and false is returned without any
        /// message, and Cc and Bcc are added only together with To. A null field or a malformed
        /// From address throws into the outer catch, reported as wrong SMTP settings.
        /// </summary>
        public bool sendMailTest(SMTPMail smtp)
        {
            bool back = false;
            try
            {
                SmtpClient mailer = new SmtpClient(smtp.SMTPHost.ToString());
                mailer.DeliveryMethod = SmtpDeliveryMethod.Network;
                MailMessage message = new MailMessage();
                // Without From, the message has no sender set, and SmtpClient may take one from
                // application configuration or fail at Send.
                if (!String.IsNullOrEmpty(smtp.From.ToString()))
                {
                    message.From = new MailAddress(smtp.From.ToString());
                }
                if (!String.IsNullOrEmpty(smtp.To.ToString()))
                {
                    // MailAddressCollection.Add accepts a comma-separated list, so To, Cc and Bc
                    // may each hold several addresses.
                    message.To.Add(smtp.To.ToString());
                    if (!String.IsNullOrEmpty(smtp.Cc.ToString()))
                    {
                        message.CC.Add(smtp.Cc.ToString());
                    }
                    if (!String.IsNullOrEmpty(smtp.Bc.ToString()))
                    {
                        message.Bcc.Add(smtp.Bc.ToString());
                    }
                    message.Subject = smtp.Subject.ToString();
                    // HTML is needed because the body separates its sentences with BR tags.
                    message.IsBodyHtml = true;
                    message.Body = "This message is intended to be a test email. <BR>Please reply to this message and delete it. <BR>Thank you.";
                    message.BodyEncoding = UTF8Encoding.UTF8;
                    message.Priority = MailPriority.Normal;

                    try
                    {
                        mailer.Send(message);
                        MessageBox.Show("Send email successfull");
                        back = true;
                    }
                    catch (SmtpFailedRecipientException ex)
                    {
                        // A relay refusal is recognised only by this substring of the exception
                        // message, so servers wording it differently fall into the general branch.
                        if (ex.Message.IndexOf("Unable to relay for") > -1)
                        {
                            MessageBox.Show("The SMTP-Server '" + mailer.Host + "' can not send email to the email address. Unable to relay for: " + (ex.InnerException ?? ex).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show((ex.InnerException ?? ex).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show((ex.InnerException ?? ex).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong SMTP Settings. " + ex.Message.ToString(), "Error to send Message.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return back;
        }

        #region LoadDirectory
        /// <summary>
        /// Reads all matching directory objects below ldappath in one ADSI SQL query, then builds a
        /// TreeNode hierarchy from their distinguished names, tagging each entry's node with its
        /// GUID and an icon index. A splash window shows progress and stays responsive through
        /// Application.DoEvents; any failure is shown in a message box and the tree built so far is
        /// returned.
        /// </summary>
        public TreeNode loadAD(LdapDomain domain, string ldappath, DirectionType direction)
        {
            TreeNode rootTreeNode = new TreeNode();
            // The splash is closed after both catches, so it disappears on success and on failure
            // alike.
            SplashForm splash = new SplashForm();
            splash.Message.Text = "Loading Directory ...";
            splash.Footer.Text = "Please wait.";
            splash.Show();
            Application.DoEvents();
            try
            {
                int count = 0;
                string query = "";
                System.Collections.Generic.List<string[]> entries = new System.Collections.Generic.List<string[]>();
                // Single quotes are doubled so a path containing x'y becomes x''y inside the
                // quoted FROM clause of the ADSI SQL query.
                string safePath = (ldappath ?? "").Replace("'", "''");
                if (direction == DirectionType.export)
                {
                    // For export, a groupmembership selection lists containers and groups only;
                    // any other selection also brings users and contacts. A null Selection throws
                    // into the outer catch and yields an empty tree.
                    if (domain.Selection.ToLower().Equals("groupmembership"))
                    {
                        query = "SELECT ADsPath, name, objectGUID, objectClass, distinguishedName from '" + safePath + "' WHERE objectClass = 'container' or objectClass = 'organizationalUnit' or objectClass = 'domain' or objectClass = 'group' ";
                    }
                    else
                    {
                        query = "SELECT ADsPath, name, objectGUID, objectClass, distinguishedName from '" + safePath + "' WHERE objectClass = 'container' or objectClass = 'organizationalUnit' or objectClass = 'domain' or objectClass = 'user' or objectClass = 'group' or objectClass = 'contact' ";
                    }
                }
                else
                {
                    // For import only containers, OUs and domains are listed, since an import
                    // target has to be a place where objects can be created.
                    query = "SELECT ADsPath, name, objectGUID, objectClass, distinguishedName from '" + safePath + "' WHERE objectClass = 'container' or objectClass = 'organizationalUnit' or objectClass = 'domain'";
                }

                ADODB.Recordset recordset = new ADODB.RecordsetClass();
                ADODB.Connection connection = new ADODB.ConnectionClass();
                ADODB.Command command = new ADODB.CommandClass();
                // ADsDSOObject is the ADSI OLE DB provider that understands this SQL dialect over
                // LDAP.
                connection.Provider = "ADsDSOObject";

                string user = null;
                // User and Password must be non-null strings; empty values are passed to Open as
                // null.
                if (!String.IsNullOrEmpty(domain.User.ToString()))
                {
                    user = domain.User.ToString();
                }
                string password = null;
                // Stored passwords are Base64 DPAPI data with machine scope and are unprotected
                // only for this connection.
                if (!String.IsNullOrEmpty(domain.Password.ToString()))
                {
                    password = UTF8Encoding.UTF8.GetString(
                            ProtectedData.Unprotect(
                            Convert.FromBase64String(domain.Password),
                            null,
                            DataProtectionScope.LocalMachine));
                }
                connection.Open("Active Directory Provider", user, password, 0);
                command.ActiveConnection = connection;
                try
                {
                    command.CommandText = query;
                    // A page size makes the provider fetch results in pages, so result sets larger
                    // than the server's per-query limit still arrive in full.
                    command.Properties["Page Size"].Value = 10000;
                    object parameters = Type.Missing;
                    object recordsAffected;
                    recordset = command.Execute(out recordsAffected, ref parameters, 0);

                    //read all entries
                    if (!recordset.EOF)
                    {
                        count = 0;
                        Console.WriteLine("");
                        Console.WriteLine("** ** ** ** **");
                        Console.WriteLine(DateTime.Now.ToString());
                        while (!recordset.EOF)
                        {
                            // Entry layout used below: 0 ADsPath, 1 name, 2 GUID string, 3
                            // distinguished name, 4 icon index as text.
                            string[] entry = new string[]
                            {
                                recordset.Fields["ADsPath"].Value.ToString(),
                                recordset.Fields[XmlDataFileNameAtt].Value.ToString(),
                                new Guid((byte[])recordset.Fields[XmlNodeGuidAtt].Value).ToString(),
                                recordset.Fields[XmlNodeDistinguishedNameAtt].Value.ToString(),
                                getImageIndex((object[])recordset.Fields["objectClass"].Value).ToString()
                            };
                            entries.Add(entry);
                            count++;
                            // Refreshing only every 500 rows keeps the progress display cheap on
                            // large directories.
                            if (count % 500 == 0)
                            {
                                splash.Message2.Text = "Read " + count.ToString();
                                splash.Refresh();
                                Application.DoEvents();
                            }
                            recordset.MoveNext();
                        }
                        Console.WriteLine(count.ToString());
                        Console.WriteLine(DateTime.Now.ToString());
                        Console.WriteLine(entries.Count.ToString());
                        Console.WriteLine(DateTime.Now.ToString());
                        Console.WriteLine("");
                    }
                    // All rows are copied into entries first, so the tree is built after the
                    // recordset is closed.
                    recordset.Close();
                    Console.WriteLine(DateTime.Now.ToString());

                    //build the tree from the distinguished names
                    for (int index = 0; index < entries.Count; index++)
                    {
                        // Same 500-entry progress step as the read loop.
                        if (index % 500 == 0)
                        {
                            splash.Message2.Text = "Add " + index.ToString();
                            splash.Refresh();
                            Application.DoEvents();
                        }
                        // The DN is consumed from the right, one level per loop pass. For
                        // CN=Printer1,OU=Sales,DC=corp,DC=local: the first pass takes
                        // DC=corp,DC=local as root key, leaving CN=Printer1,OU=Sales,; the second
                        // takes OU=Sales; the third finds CN= at position 0, adds CN=Printer1 as
                        // leaf and tags it with this entry's GUID and icon.
                        string distinguishedName = entries[index][3];
                        TreeNode currentNode = new TreeNode();
                        // The loop ends only when the final branch sets the name to empty or the
                        // domain branch consumes it completely.
                        while (distinguishedName.Length > 0)
                        {
                            string part;
                            // Position greater than zero means there is still something left of
                            // the first DC= component; a DN that starts with DC= and has more DC
                            // components also matches, because LastIndexOf finds a later one.
                            if (distinguishedName.ToLower().LastIndexOf("dc=") > 0)
                            {
                                bool added = false;
                                // Everything from the first DC= to the end becomes one top-level
                                // key, so DC=corp,DC=local is a single root node rather than two
                                // nested ones.
                                part = distinguishedName.Substring(distinguishedName.ToLower().IndexOf("dc="));
                                distinguishedName = distinguishedName.Substring(0, distinguishedName.ToLower().IndexOf("dc="));
                                if (!rootTreeNode.Nodes.ContainsKey(part))
                                {
                                    rootTreeNode.Nodes.Add(part, part);
                                    added = true;
                                }
                                currentNode = rootTreeNode.Nodes[rootTreeNode.Nodes.IndexOfKey(part)];
                                currentNode.StateImageIndex = 0;
                                // A new domain node takes the GUID of whichever entry first
                                // creates it, which is not necessarily the domain object itself.
                                if (added)
                                {
                                    currentNode.Tag = entries[index][2];
                                }
                            }
                            else if (distinguishedName.ToLower().LastIndexOf("ou=") > 0)
                            {
                                // LastIndexOf picks the OU nearest the domain, so each pass
                                // descends one level from the root; the cut-off part still ends
                                // with the separating comma.
                                part = distinguishedName.Substring(distinguishedName.ToLower().LastIndexOf("ou="));
                                distinguishedName = distinguishedName.Substring(0, distinguishedName.ToLower().LastIndexOf("ou="));
                                // Drops that trailing comma, so OU=Sales, becomes the key
                                // OU=Sales.
                                part = part.Substring(0, part.Length - 1);
                                if (!currentNode.Nodes.ContainsKey(part))
                                {
                                    currentNode.Nodes.Add(part, part);
                                }
                                currentNode = currentNode.Nodes[currentNode.Nodes.IndexOfKey(part)];
                                currentNode.StateImageIndex = 0;
                            }
                            else if (distinguishedName.ToLower().LastIndexOf("cn=") > 0)
                            {
                                // Handles CN-named containers in the middle of a DN, such as a
                                // default container, the same way as OUs.
                                part = distinguishedName.Substring(distinguishedName.ToLower().LastIndexOf("cn="));
                                distinguishedName = distinguishedName.Substring(0, distinguishedName.ToLower().LastIndexOf("cn="));
                                part = part.Substring(0, part.Length - 1);
                                if (!currentNode.Nodes.ContainsKey(part))
                                {
                                    currentNode.Nodes.Add(part, part);
                                }
                                currentNode = currentNode.Nodes[currentNode.Nodes.IndexOfKey(part)];
                                currentNode.StateImageIndex = 0;
                            }
                            else
                            {
                                // Reaching this branch means the remaining text is the entry's own
                                // RDN at position 0; it becomes the leaf, and intermediate nodes
                                // created earlier receive their own tag when their own entry
                                // passes through here.
                                if (distinguishedName.ToLower().LastIndexOf("ou=") == 0)
                                {
                                    part = distinguishedName.Substring(distinguishedName.ToLower().LastIndexOf("ou="));
                                    distinguishedName = distinguishedName.Substring(0, distinguishedName.ToLower().LastIndexOf("ou="));
                                    part = part.Substring(0, part.Length - 1);
                                    if (!currentNode.Nodes.ContainsKey(part))
                                    {
                                        currentNode.Nodes.Add(part, part);
                                    }
                                    currentNode = currentNode.Nodes[currentNode.Nodes.IndexOfKey(part)];
                                    currentNode.StateImageIndex = 0;
                                }
                                // Only one of the two prefix tests can match, because the RDN
                                // starts with either OU= or CN=.
                                if (distinguishedName.ToLower().LastIndexOf("cn=") == 0)
                                {
                                    part = distinguishedName.Substring(distinguishedName.ToLower().LastIndexOf("cn="));
                                    distinguishedName = distinguishedName.Substring(0, distinguishedName.ToLower().LastIndexOf("cn="));
                                    part = part.Substring(0, part.Length - 1);
                                    if (!currentNode.Nodes.ContainsKey(part))
                                    {
                                        currentNode.Nodes.Add(part, part);
                                    }
                                    currentNode = currentNode.Nodes[currentNode.Nodes.IndexOfKey(part)];
                                }
                                // Emptying the name ends the while loop for this entry.
                                distinguishedName = String.Empty;
                                // Index 2 is the GUID string that DeserializeTreeView and CreateOU
                                // later look up.
                                currentNode.Tag = entries[index][2];
                                currentNode.ImageIndex = 0;
                                currentNode.SelectedImageIndex = 0;
                                currentNode.StateImageIndex = 0;
                                // Icon indexes match getImageIndex: 1 user, 2 group, 3 contact;
                                // everything else keeps 0.
                                switch (entries[index][4])
                                {
                                    case "1":
                                        currentNode.ImageIndex = 1;
                                        currentNode.SelectedImageIndex = 1;
                                        break;
                                    case "2":
                                        currentNode.ImageIndex = 2;
                                        currentNode.SelectedImageIndex = 2;
                                        break;
                                    case "3":
                                        currentNode.ImageIndex = 3;
                                        currentNode.SelectedImageIndex = 3;
                                        break;
                                }
                            }
                        }
                    }
                    Console.WriteLine(DateTime.Now.ToString());
                    Console.WriteLine("** ** ** ** **");
                    Console.WriteLine("");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("loadAD: " + ex.Message.ToString());
                }
                // Closed after the inner catch, so the connection is released even when the query
                // or tree building fails; a failure in Open skips this and goes to the outer
                // catch.
                connection.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("loadAD error: " + ex.Message.ToString());
            }
            splash.Close();
            return rootTreeNode;
        }

        /// <summary>
        /// Maps the multi-valued objectClass to an icon: 1 user, 2 group, 3 contact, 0 otherwise.
        /// Classes are tested in list order and a later match overwrites an earlier one, so top,
        /// person, organizationalPerson, user gives 1; substring matching means any class name
        /// containing user, group or contact counts.
        /// </summary>
        private int getImageIndex(object[] objectClasses)
        {
            int imageIndex = 0;
            if (objectClasses.Length > 0)
            {
                // An empty array skips the loop and returns 0, the container icon.
                foreach (object objectClass in objectClasses)
                {
                    if (objectClass.ToString().ToLower().Contains("user"))
                    {
                        imageIndex = 1;
                    }
                    if (objectClass.ToString().ToLower().Contains("group"))
                    {
                        imageIndex = 2;
                    }
                    if (objectClass.ToString().ToLower().Contains("contact"))
                    {
                        imageIndex = 3;
                    }
                }
            }
            return imageIndex;
        }
        #endregion
    }
}

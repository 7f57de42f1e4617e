// Stand-in for System.DirectoryServices (ADSI, the Windows directory client): the members GALsync calls, speaking
// LDAP to the directory through Mono's Novell.Directory.Ldap (see Ldap.cs). As ADSI does, an entry reads all its
// attributes on first use and writes its changes on CommitChanges; a new entry gets its objectClass, naming
// attribute, name, a fresh objectGUID and its distinguishedName, as Active Directory gives them.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
    public enum SearchScope { Base = 0, OneLevel = 1, Subtree = 2 }

    public class DirectoryEntry
    {
        private string path = "";
        private PropertyCollection properties;
        private string newClass;

        public string Path { get { return path; } set { path = value; properties = null; } }
        public string Username { get; set; }
        public string Password { get; set; }
        public Guid Guid { get { return new Guid((byte[])Properties["objectGUID"].Value); } }
        public DirectoryEntries Children { get { return new DirectoryEntries(this); } }

        public PropertyCollection Properties
        {
            get
            {
                if (properties == null)
                {
                    PropertyCollection read = new PropertyCollection();
                    if (newClass == null)
                    {
                        Use(delegate (LdapConnection conn, string dn)
                        {
                            LdapSearchResults r = conn.Search(dn, LdapConnection.SCOPE_BASE, "(objectClass=*)", null, false);
                            // A DN that does not exist fails here with the LDAP library's
                            // LdapException from next(), whereas the real DirectoryEntry throws a
                            // DirectoryServicesCOMException when it binds.
                            foreach (LdapAttribute a in r.next().getAttributeSet())
                            {
                                read[a.Name].values.AddRange(Ldap.Values(conn, a));
                            }
                        });
                    }
                    properties = read;
                }
                return properties;
            }
        }

        internal DirectoryEntry NewChild(string name, string schemaClassName)
        {
            AdsPath p = AdsPath.Parse(path);
            return new DirectoryEntry { path = p.With(name + (p.Dn.Length > 0 ? "," + p.Dn : "")), Username = Username, Password = Password, newClass = schemaClassName };
        }

        public void CommitChanges()
        {
            Use(delegate (LdapConnection conn, string dn)
            {
                if (newClass != null)
                {
                    string rdn = Regex.Match(dn, @"^(?:[^,\\]|\\.)*").Value;
                    string value = Regex.Replace(rdn.Substring(rdn.IndexOf('=') + 1), @"\\(.)", "$1");
                    Properties["objectClass"].Value = Ldap.ClassChain(conn, newClass);
                    if (Properties[rdn.Substring(0, rdn.IndexOf('='))].Count == 0)
                    {
                        Properties[rdn.Substring(0, rdn.IndexOf('='))].Add(value);
                    }
                    Properties["name"].Value = value;
                    Properties["objectGUID"].Value = Guid.NewGuid().ToByteArray();
                    Properties["distinguishedName"].Value = dn;
                    LdapAttributeSet set = new LdapAttributeSet();
                    foreach (KeyValuePair<string, PropertyValueCollection> p in properties.all)
                    {
                        if (p.Value.Count > 0)
                        {
                            set.Add(Ldap.ToAttribute(p.Key, p.Value.values));
                        }
                    }
                    conn.Add(new LdapEntry(dn, set));
                    newClass = null;
                }
                else if (properties != null)
                {
                    List<LdapModification> mods = new List<LdapModification>();
                    foreach (KeyValuePair<string, PropertyValueCollection> p in properties.all)
                    {
                        if (p.Value.changed)
                        {
                            mods.Add(new LdapModification(LdapModification.REPLACE, Ldap.ToAttribute(p.Key, p.Value.values)));
                        }
                    }
                    if (mods.Count > 0)
                    {
                        conn.Modify(dn, mods.ToArray());
                    }
                }
                // The cache is dropped after a commit, so the next Properties read fetches the
                // entry again from the directory; the real class keeps its property cache after
                // CommitChanges.
                properties = null;
            });
        }

        public void DeleteTree()
        {
            Use(Delete);
        }

        private static void Delete(LdapConnection conn, string dn)
        {
            List<string> children = new List<string>();
            LdapSearchResults r = conn.Search(dn, LdapConnection.SCOPE_ONE, "(objectClass=*)", new string[] { "1.1" }, false);
            while (r.hasMore())
            {
                children.Add(r.next().DN);
            }
            foreach (string child in children)
            {
                Delete(conn, child);
            }
            conn.Delete(dn);
        }

        private void Use(Action<LdapConnection, string> work)
        {
            AdsPath p = AdsPath.Parse(path);
            LdapConnection conn = p.Connect(Username, Password);
            try
            {
                work(conn, p.Dn);
            }
            finally
            {
                conn.Disconnect();
            }
        }
    }

    public class DirectoryEntries
    {
        private readonly DirectoryEntry parent;

        internal DirectoryEntries(DirectoryEntry parent)
        {
            this.parent = parent;
        }

        public DirectoryEntry Add(string name, string schemaClassName)
        {
            return parent.NewChild(name, schemaClassName);
        }
    }

    public class PropertyCollection
    {
        internal readonly Dictionary<string, PropertyValueCollection> all = new Dictionary<string, PropertyValueCollection>(StringComparer.OrdinalIgnoreCase);

        public PropertyValueCollection this[string propertyName]
        {
            get
            {
                PropertyValueCollection v;
                if (!all.TryGetValue(propertyName, out v))
                {
                    all[propertyName] = v = new PropertyValueCollection();
                }
                return v;
            }
        }

        public ICollection PropertyNames
        {
            get { return new List<string>(all.Keys).FindAll(n => all[n].Count > 0); }
        }
    }

    public class PropertyValueCollection : IEnumerable
    {
        internal readonly List<object> values = new List<object>();
        internal bool changed;

        // as ADSI: null when empty, the value when single, object[] when multiple
        public object Value
        {
            get { return values.Count == 0 ? null : values.Count == 1 ? values[0] : values.ToArray(); }
            set
            {
                values.Clear();
                if (value is object[])
                {
                    values.AddRange((object[])value);
                }
                else if (value != null)
                {
                    values.Add(value);
                }
                changed = true;
            }
        }

        public int Count { get { return values.Count; } }
        public object this[int index] { get { return values[index]; } }

        public int Add(object value)
        {
            values.Add(value);
            changed = true;
            return values.Count - 1;
        }

        public void Remove(object value)
        {
            values.Remove(value);
            changed = true;
        }

        public IEnumerator GetEnumerator()
        {
            return values.GetEnumerator();
        }
    }

    public class DirectorySearcher
    {
        private DirectoryEntry root;
        private readonly StringCollection propertiesToLoad = new StringCollection();

        public DirectorySearcher() : this(null) { }

        public DirectorySearcher(string filter)
        {
            Filter = filter;
            SearchScope = SearchScope.Subtree;
        }

        public string Filter { get; set; }
        public SearchScope SearchScope { get; set; }
        public StringCollection PropertiesToLoad { get { return propertiesToLoad; } }

        // without a search root ADSI searches the user's domain: here the directory's first naming context
        public DirectoryEntry SearchRoot
        {
            get
            {
                if (root == null)
                {
                    LdapConnection conn = new AdsPath().Connect(null, null);
                    try
                    {
                        LdapEntry dse = conn.Search("", LdapConnection.SCOPE_BASE, "(objectClass=*)", new string[] { "namingContexts" }, false).next();
                        root = new DirectoryEntry { Path = "LDAP://" + Ldap.AdDn(dse.getAttribute("namingContexts").StringValueArray[0]) };
                    }
                    finally
                    {
                        conn.Disconnect();
                    }
                }
                return root;
            }
            set { root = value; }
        }

        public SearchResult FindOne()
        {
            foreach (SearchResult r in FindAll())
            {
                return r;
            }
            return null;
        }

        public SearchResultCollection FindAll()
        {
            DirectoryEntry from = SearchRoot;
            AdsPath p = AdsPath.Parse(from.Path);
            LdapConnection conn = p.Connect(from.Username, from.Password);
            try
            {
                string[] attrs = null;
                if (propertiesToLoad.Count > 0)
                {
                    attrs = new string[propertiesToLoad.Count];
                    propertiesToLoad.CopyTo(attrs, 0);
                }
                SearchResultCollection found = new SearchResultCollection();
                LdapSearchResults r = conn.Search(p.Dn, (int)SearchScope, Ldap.Filter(Filter), attrs, false);
                while (r.hasMore())
                {
                    LdapEntry e = r.next();
                    SearchResult s = new SearchResult(p.With(Ldap.AdDn(e.DN)), from);
                    foreach (LdapAttribute a in e.getAttributeSet())
                    {
                        // Each result holds only the attributes the server returned; the real
                        // SearchResult also carries an adspath property with the result's path,
                        // which here is only in Path.
                        s.Properties.all[a.Name] = new ResultPropertyValueCollection(Ldap.Values(conn, a));
                    }
                    found.results.Add(s);
                }
                return found;
            }
            finally
            {
                conn.Disconnect();
            }
        }
    }

    public class SearchResultCollection : IEnumerable, IDisposable
    {
        internal readonly List<SearchResult> results = new List<SearchResult>();

        public IEnumerator GetEnumerator()
        {
            return results.GetEnumerator();
        }

        public void Dispose()
        {
            results.Clear();
        }
    }

    public class SearchResult
    {
        private readonly DirectoryEntry root;

        internal SearchResult(string path, DirectoryEntry root)
        {
            Path = path;
            this.root = root;
            Properties = new ResultPropertyCollection();
        }

        public string Path { get; private set; }
        public ResultPropertyCollection Properties { get; private set; }

        public DirectoryEntry GetDirectoryEntry()
        {
            return new DirectoryEntry { Path = Path, Username = root.Username, Password = root.Password };
        }
    }

    public class ResultPropertyCollection
    {
        internal readonly Dictionary<string, ResultPropertyValueCollection> all = new Dictionary<string, ResultPropertyValueCollection>(StringComparer.OrdinalIgnoreCase);

        public ResultPropertyValueCollection this[string name]
        {
            get
            {
                ResultPropertyValueCollection v;
                return all.TryGetValue(name, out v) ? v : new ResultPropertyValueCollection(new List<object>());
            }
        }
    }

    public class ResultPropertyValueCollection
    {
        private readonly List<object> values;

        internal ResultPropertyValueCollection(List<object> values)
        {
            this.values = values;
        }

        public object this[int index] { get { return values[index]; } }
        public int Count { get { return values.Count; } }
    }
}

// Stand-in for ADODB (ADO) with the ADSI OLE DB provider ADsDSOObject: runs the ADSI SQL dialect
// "SELECT a, b FROM 'LDAP://...' | 'GC://...' WHERE x = 'v' [and|or ...]" as an LDAP subtree search against the
// directory (see ../DirectoryServices/Ldap.cs) and returns ADO's value types: byte[] for binary attributes
// (objectGUID), object[] for multi-valued attributes, DBNull for absent ones; ADsPath is the row's ADsPath.
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Text.RegularExpressions;
using Novell.Directory.Ldap;

namespace ADODB
{
    public class Connection
    {
        internal string user, password;
        internal bool open;

        public string Provider { get; set; }

        /// <summary>
        /// ADO has the provider open a connection from ConnectionString and refuses one that is
        /// already open. This stub ignores ConnectionString and Options, contacts nothing and only
        /// keeps the credentials.
        /// </summary>
        public void Open(string ConnectionString, string UserID, string Password, int Options)
        {
            user = UserID;
            password = Password;
            open = true;
        }

        // as ADO: a closed connection runs no command and cannot be closed again
        public void Close()
        {
            Closed.Check(open);
            open = false;
        }
    }

    internal static class Closed
    {
        internal static void Check(bool open)
        {
            if (!open)
            {
                throw new InvalidOperationException("Operation is not allowed when the object is closed.");
            }
        }
    }
    public class ConnectionClass : Connection { }

    public class Command
    {
        private readonly Properties properties = new Properties();

        public Connection ActiveConnection { get; set; }
        public string CommandText { get; set; }
        public Properties Properties { get { return properties; } }

        // the PIA declares "ref object Parameters"; C# lets COM callers omit ref, a source stand-in needs both forms
        public Recordset Execute(out object RecordsAffected, object Parameters, int Options)
        {
            return Execute(out RecordsAffected, ref Parameters, Options);
        }

        public Recordset Execute(out object RecordsAffected, ref object Parameters, int Options)
        {
            Closed.Check(ActiveConnection.open);
            Match q = Regex.Match(CommandText, @"^\s*SELECT\s+(.+?)\s+FROM\s+'((?:[^']|'')*)'\s*(?:WHERE\s+(.*?))?\s*$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!q.Success)
            {
                throw new ArgumentException("Unsupported query: " + CommandText);
            }
            string[] fields = Regex.Split(q.Groups[1].Value.Trim(), @"\s*,\s*");
            AdsPath from = AdsPath.Parse(q.Groups[2].Value.Replace("''", "'"));
            Recordset rs = new Recordset { open = true };
            LdapConnection conn = from.Connect(ActiveConnection.user, ActiveConnection.password);
            try
            {
                // The search is always a full subtree. Parameters, Options and any provider
                // properties set through Command.Properties, which ADSI honours (such as
                // Searchscope), are ignored.
                LdapSearchResults r = conn.Search(from.Dn, LdapConnection.SCOPE_SUB, Filter(q.Groups[3].Value), fields, false);
                while (r.hasMore())
                {
                    LdapEntry e = r.next();
                    Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    foreach (string f in fields)
                    {
                        LdapAttribute a = e.getAttribute(f);
                        object value = DBNull.Value;
                        if (f.Equals("ADsPath", StringComparison.OrdinalIgnoreCase))
                        {
                            value = from.With(Ldap.AdDn(e.DN));
                        }
                        else if (a != null)
                        {
                            List<object> values = Ldap.Values(conn, a);
                            value = Ldap.IsMultiValued(conn, f) ? (object)values.ToArray() : values[0];
                        }
                        row[f] = value;
                    }
                    rs.rows.Add(row);
                }
            }
            finally
            {
                conn.Disconnect();
            }
            RecordsAffected = rs.rows.Count;
            return rs;
        }

        // WHERE a = 'x' and b = 'y' or c = 'z'  ->  (|(&(a=x)(b=y))(c=z))
        private static string Filter(string where)
        {
            if (where.Trim().Length == 0)
            {
                return "(objectClass=*)";
            }
            List<string> any = new List<string>();
            foreach (string group in Regex.Split(where, @"\s+or\s+", RegexOptions.IgnoreCase))
            {
                string all = "";
                foreach (string term in Regex.Split(group, @"\s+and\s+", RegexOptions.IgnoreCase))
                {
                    Match t = Regex.Match(term.Trim(), @"^(\w+)\s*=\s*'((?:[^']|'')*)'$");
                    if (!t.Success)
                    {
                        throw new ArgumentException("Unsupported condition: " + term);
                    }
                    string value = Regex.Replace(t.Groups[2].Value.Replace("''", "'"), @"[()\\]", m => "\\" + ((int)m.Value[0]).ToString("x2"));
                    all += "(" + t.Groups[1].Value + "=" + value + ")";
                }
                any.Add(all.LastIndexOf('(') > 0 ? "(&" + all + ")" : all);
            }
            return any.Count > 1 ? "(|" + String.Join("", any) + ")" : any[0];
        }
    }
    public class CommandClass : Command { }

    public class Recordset
    {
        internal readonly List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
        private int position;
        internal bool open;

        public bool EOF { get { Closed.Check(open); return position >= rows.Count; } }
        /// <summary>
        /// At EOF this stub fails on the list index, where ADO reports that BOF or EOF is true.
        /// </summary>
        public Fields Fields { get { Closed.Check(open); return new Fields(rows[position]); } }

        public void MoveNext()
        {
            Closed.Check(open);
            position++;
        }

        public void Close()
        {
            Closed.Check(open);
            open = false;
            rows.Clear();
        }
    }
    public class RecordsetClass : Recordset { }

    public class Fields
    {
        private readonly Dictionary<string, object> row;

        internal Fields(Dictionary<string, object> row)
        {
            this.row = row;
        }

        public Field this[object Index] { get { return new Field { Value = row[Index.ToString()] }; } }
    }

    public class Field
    {
        public object Value { get; internal set; }
    }

    public class Properties
    {
        private readonly Dictionary<string, Property> all = new Dictionary<string, Property>(StringComparer.OrdinalIgnoreCase);

        public Property this[object Index]
        {
            get
            {
                Property p;
                // Any name creates an empty property here, whereas ADO's collection throws for a
                // name the provider does not define.
                if (!all.TryGetValue(Index.ToString(), out p))
                {
                    all[Index.ToString()] = p = new Property();
                }
                return p;
            }
        }
    }

    public class Property
    {
        public object Value { get; set; }
    }
}

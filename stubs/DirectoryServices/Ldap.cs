// Stand-in for ADSI, the Windows directory client behind System.DirectoryServices and the ADsDSOObject provider:
// ADsPaths (LDAP://[server[:port]/]DN, GC://...), the connection to the directory (slapd, see stubs/start) through
// Mono's Novell.Directory.Ldap, and the directory's schema (which values are binary, which are multi-valued).
// The domain controller is the appSettings LdapServer, LdapPort and GCPort of the program's .config.
using System.Collections.Generic;
using System.Configuration;
using System.Text.RegularExpressions;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
    internal class AdsPath
    {
        public string Scheme = "LDAP", Server, Dn = "";

        public static AdsPath Parse(string path)
        {
            Match m = Regex.Match(path ?? "", @"^(\w+)://(?:([^/=,]+)(?:/|$))?(.*)$");
            if (!m.Success)
            {
                throw new ArgumentException("Invalid ADsPath: " + path);
            }
            return new AdsPath { Scheme = m.Groups[1].Value.ToUpper(), Server = m.Groups[2].Success ? m.Groups[2].Value : null, Dn = m.Groups[3].Value };
        }

        // the same server part with another DN
        public string With(string dn)
        {
            return Scheme + "://" + (Server != null ? Server + "/" : "") + dn;
        }

        public LdapConnection Connect(string user, string password)
        {
            string host = Server ?? ConfigurationManager.AppSettings["LdapServer"] ?? "127.0.0.1";
            int port = int.Parse((Scheme == "GC" ? ConfigurationManager.AppSettings["GCPort"] : ConfigurationManager.AppSettings["LdapPort"])
                ?? (Scheme == "GC" ? "3268" : "389"));
            if (host.Contains(":"))
            {
                port = int.Parse(host.Substring(host.IndexOf(':') + 1));
                host = host.Substring(0, host.IndexOf(':'));
            }
            LdapConnection conn = new LdapConnection();
            conn.Connect(host, port);
            conn.Bind(3, user ?? "", password ?? "");
            LdapSearchConstraints cons = conn.SearchConstraints;
            cons.MaxResults = 0;
            conn.Constraints = cons;
            return conn;
        }
    }

    internal static class Ldap
    {
        private static LdapSchema schema;

        private static LdapSchema Schema(LdapConnection conn)
        {
            return schema ?? (schema = conn.FetchSchema(conn.GetSchemaDN()));
        }

        private static LdapAttributeSchema Attribute(LdapConnection conn, string name)
        {
            return Schema(conn).getAttributeSchema(name);
        }

        public static bool IsBinary(LdapConnection conn, string name)
        {
            LdapAttributeSchema a = Attribute(conn, name);
            return a != null && a.SyntaxString == "1.3.6.1.4.1.1466.115.121.1.40";
        }

        // AD's cn, name and distinguishedName are single-valued; slapd's built-in ones are not
        public static bool IsMultiValued(LdapConnection conn, string name)
        {
            LdapAttributeSchema a = Attribute(conn, name);
            return a != null && !a.SingleValued && !Regex.IsMatch(name, "^(cn|name|distinguishedName)$", RegexOptions.IgnoreCase);
        }

        // objectClass values of a new entry as AD stores them: the class and its superclasses, top first
        // (the schema's abstract helper class that holds the attributes is left out)
        public static object[] ClassChain(LdapConnection conn, string className)
        {
            List<object> chain = new List<object>();
            for (LdapObjectClassSchema oc = Schema(conn).getObjectClassSchema(className); oc != null;
                 oc = oc.Superiors == null ? null : schema.getObjectClassSchema(oc.Superiors[0]))
            {
                if (oc.Type != LdapObjectClassSchema.ABSTRACT || oc.Names[0] == "top")
                {
                    chain.Insert(0, oc.Names[0]);
                }
            }
            return chain.ToArray();
        }

        public static List<object> Values(LdapConnection conn, LdapAttribute attr)
        {
            List<object> values = new List<object>();
            if (IsBinary(conn, attr.Name))
            {
                foreach (sbyte[] v in attr.ByteValueArray)
                {
                    byte[] b = new byte[v.Length];
                    Buffer.BlockCopy(v, 0, b, 0, v.Length);
                    values.Add(b);
                }
            }
            else
            {
                bool dn = Attribute(conn, attr.Name) != null && Attribute(conn, attr.Name).SyntaxString == "1.3.6.1.4.1.1466.115.121.1.12";
                foreach (string v in attr.StringValueArray)
                {
                    values.Add(dn ? AdDn(v) : v);
                }
            }
            return values;
        }

        public static LdapAttribute ToAttribute(string name, IEnumerable<object> values)
        {
            LdapAttribute attr = new LdapAttribute(name);
            foreach (object v in values)
            {
                if (v is byte[])
                {
                    sbyte[] b = new sbyte[((byte[])v).Length];
                    Buffer.BlockCopy((byte[])v, 0, b, 0, b.Length);
                    attr.addValue(b);
                }
                else
                {
                    attr.addValue(v is bool ? v.ToString().ToUpper() : v.ToString());
                }
            }
            return attr;
        }

        // a DN as AD spells it: slapd lower-cases the attribute types (cn=x,dc=y), AD writes them in capitals (CN=x,DC=y)
        public static string AdDn(string dn)
        {
            return Regex.Replace(dn, @"(^|(?<!\\),)\s*([A-Za-z][\w-]*)=", m => m.Groups[1].Value + m.Groups[2].Value.ToUpper() + "=");
        }

        public static string Filter(string filter)
        {
            filter = String.IsNullOrEmpty(filter) ? "(objectClass=*)" : filter;
            return filter.StartsWith("(") ? filter : "(" + filter + ")";
        }
    }
}

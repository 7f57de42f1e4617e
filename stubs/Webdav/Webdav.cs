// Stand-in for the commercial Independentsoft.Webdav.Exchange library (WebDAV access to an Exchange mailbox),
// called members only. The mailbox is the local Maildir that the SMTP stand-in writes (appSettings key
// "MailboxMaildir" in the program's .config). A URL <mailbox>/Inbox is the Maildir itself, <mailbox>/Inbox/X its
// folder ".X", <folder>/<name> the message file <name> in new/ or cur/, <message>/<file> an attachment.
// MIME parsing is MimeKit's.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using MimeKit;

namespace Independentsoft.Webdav.Exchange
{
    public class WebdavSession
    {
        // the Maildir has no logon: the credential is not checked
        public WebdavSession(NetworkCredential credential) { }
        public string UserMailbox { get; set; }
    }

    public class Mailbox
    {
        public string Inbox { get; set; }
    }

    public class PropertyName
    {
        public string Name { get; set; }
    }

    public class Property
    {
        public string Value { get; set; }
    }

    public static class ContentClassType
    {
        public const string Message = "urn:content-classes:message";
    }

    public class RowRange
    {
        internal int First = 0, Last = int.MaxValue - 1;
        public void AddRange(string range)
        {
            string[] r = range.Split('-');
            First = int.Parse(r[0]);
            Last = int.Parse(r[1]);
        }
    }

    public class MultiStatus
    {
        internal List<KeyValuePair<string, Dictionary<PropertyName, string>>> Responses =
            new List<KeyValuePair<string, Dictionary<PropertyName, string>>>();
    }

    public class SearchResultRecord
    {
        public string Address { get; set; }
        public Property[] Property { get; set; }
    }

    public class SearchResult
    {
        public SearchResult(MultiStatus multiStatus, PropertyName[] properties)
        {
            Record = multiStatus.Responses.Select(r => new SearchResultRecord
            {
                Address = r.Key,
                Property = properties.Select(p => new Property { Value = r.Value[p] }).ToArray()
            }).ToArray();
        }
        public SearchResultRecord[] Record { get; private set; }
    }

    public class Attachment
    {
        public string Address { get; set; }
        public string FileName { get; set; }
    }

    public class Resource
    {
        private readonly WebdavSession session;

        public Resource(WebdavSession session) { this.session = session; }

        public Mailbox Mailbox { get { return GetMailbox(session.UserMailbox); } }

        public Mailbox GetMailbox(string url)
        {
            if (!Directory.Exists(Path.Combine(Root(), "new")))
            {
                throw new WebException("404 Not Found: " + url);
            }
            string[] s = Segments(url);
            int inbox = Array.IndexOf(s, "Inbox");
            string mailboxUrl = new Uri(url).GetLeftPart(UriPartial.Authority) + "/" + string.Join("/", s.Take(inbox < 0 ? s.Length : inbox));
            return new Mailbox { Inbox = mailboxUrl + "/Inbox" };
        }

        public MultiStatus Search(Sql.SqlQuery query, RowRange range)
        {
            string folder = query.From.FolderUrl.TrimEnd('/');
            var rows = Messages(Folder(folder))
                .Select(f => new KeyValuePair<string, Dictionary<PropertyName, string>>(folder + "/" + Path.GetFileName(f), Values(f)))
                .Where(r => query.Where.Matches(r.Value));
            var ordered = query.OrderBy.Order == Sql.Order.Descending
                ? rows.OrderByDescending(r => r.Value[query.OrderBy.Property], StringComparer.Ordinal).ThenByDescending(r => r.Key, StringComparer.Ordinal)
                : rows.OrderBy(r => r.Value[query.OrderBy.Property], StringComparer.Ordinal).ThenBy(r => r.Key, StringComparer.Ordinal);
            MultiStatus status = new MultiStatus();
            status.Responses.AddRange(ordered.Skip(range.First).Take(range.Last - range.First + 1));
            return status;
        }

        public Attachment[] GetAttachment(string messageUrl)
        {
            return MimeMessage.Load(MessageFile(messageUrl)).Attachments.OfType<MimePart>()
                .Select(p => new Attachment { Address = messageUrl.TrimEnd('/') + "/" + Uri.EscapeDataString(p.FileName), FileName = p.FileName })
                .ToArray();
        }

        public Stream GetInputStream(string url)
        {
            string name = Segments(url).Last();
            MimePart part = MimeMessage.Load(MessageFile(url.Substring(0, url.TrimEnd('/').LastIndexOf('/'))))
                .Attachments.OfType<MimePart>().First(p => p.FileName == name);
            MemoryStream stream = new MemoryStream();
            part.Content.DecodeTo(stream);
            stream.Position = 0;
            return stream;
        }

        public bool Exists(string url)
        {
            return Directory.Exists(Folder(url));
        }

        public void CreateFolder(string url)
        {
            foreach (string sub in new[] { "cur", "new", "tmp" })
            {
                Directory.CreateDirectory(Path.Combine(Folder(url), sub));
            }
        }

        public void Move(string sourceUrl, string destinationUrl, bool overwrite, bool allowRename)
        {
            string target = destinationUrl.TrimEnd('/');
            string folder = Folder(target.Substring(0, target.LastIndexOf('/')));
            if (!Directory.Exists(folder))
            {
                throw new WebException("409 Conflict: " + destinationUrl);
            }
            // Here overwrite and allowRename are ignored, and File.Move throws IOException when
            // the target exists, whereas a WebDAV MOVE with Overwrite set replaces the target.
            File.Move(MessageFile(sourceUrl), Path.Combine(folder, "cur", Segments(target).Last()));
        }

        private static string Root()
        {
            return ConfigurationManager.AppSettings["MailboxMaildir"];
        }

        private static string[] Segments(string url)
        {
            return new Uri(url).AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
        }

        // the Maildir folder of a folder URL: Inbox is the Maildir, Inbox/A/B its folder ".A.B"
        private static string Folder(string url)
        {
            string[] s = Segments(url);
            int inbox = Array.IndexOf(s, "Inbox");
            if (inbox < 0)
            {
                throw new WebException("404 Not Found: " + url);
            }
            string[] sub = s.Skip(inbox + 1).ToArray();
            return sub.Length == 0 ? Root() : Path.Combine(Root(), "." + string.Join(".", sub));
        }

        private static IEnumerable<string> Messages(string folder)
        {
            return new[] { "new", "cur" }.Select(d => Path.Combine(folder, d)).Where(Directory.Exists)
                .SelectMany(Directory.GetFiles);
        }

        private static string MessageFile(string messageUrl)
        {
            string url = messageUrl.TrimEnd('/');
            string name = Segments(url).Last();
            string file = Messages(Folder(url.Substring(0, url.LastIndexOf('/')))).FirstOrDefault(f => Path.GetFileName(f) == name);
            if (file == null)
            {
                throw new WebException("404 Not Found: " + messageUrl);
            }
            return file;
        }

        private static Dictionary<PropertyName, string> Values(string file)
        {
            MimeMessage m = MimeMessage.Load(file);
            MailboxAddress from = m.From.Mailboxes.FirstOrDefault();
            return new Dictionary<PropertyName, string>
            {
                { Properties.ItemProperty.ContentClass, ContentClassType.Message },
                { Properties.ItemProperty.Subject, m.Subject ?? "" },
                { Properties.ItemProperty.Body, m.TextBody ?? m.HtmlBody ?? "" },
                { Properties.MessageProperty.FromEmail, from == null ? "" : from.Address },
                { Properties.MessageProperty.DateReceived, File.GetLastWriteTimeUtc(file).ToString("yyyy-MM-ddTHH:mm:ss.fffZ") },
                { Properties.MessageProperty.HasAttachment, m.Attachments.Any() ? "1" : "0" },
            };
        }
    }
}

namespace Independentsoft.Webdav.Exchange.Properties
{
    public static class ItemProperty
    {
        public static readonly PropertyName ContentClass = new PropertyName { Name = "DAV:contentclass" };
        public static readonly PropertyName Subject = new PropertyName { Name = "urn:schemas:httpmail:subject" };
        public static readonly PropertyName Body = new PropertyName { Name = "urn:schemas:httpmail:textdescription" };
    }

    public static class MessageProperty
    {
        public static readonly PropertyName FromEmail = new PropertyName { Name = "urn:schemas:httpmail:fromemail" };
        public static readonly PropertyName DateReceived = new PropertyName { Name = "urn:schemas:httpmail:datereceived" };
        public static readonly PropertyName HasAttachment = new PropertyName { Name = "urn:schemas:httpmail:hasattachment" };
    }
}

namespace Independentsoft.Webdav.Exchange.Sql
{
    public enum Operator { Equals, GreaterThanDateTime }
    public enum LogicalOperator { And, Or }
    public enum Order { Ascending, Descending }

    public class Select
    {
        // every response carries all properties; SearchResult picks the selected ones
        public Select(PropertyName[] properties) { }
    }

    public class From
    {
        public From(string folderUrl) { FolderUrl = folderUrl; }
        internal string FolderUrl;
    }

    public class Condition
    {
        private readonly PropertyName property;
        private readonly Operator op;
        private readonly object value;

        public Condition(PropertyName property, Operator op, object value)
        {
            this.property = property;
            this.op = op;
            this.value = value;
        }

        internal bool Matches(Dictionary<PropertyName, string> values)
        {
            string actual = values[property];
            if (op == Operator.GreaterThanDateTime)
            {
                return DateTime.Parse(actual, null, System.Globalization.DateTimeStyles.RoundtripKind) > ((DateTime)value).ToUniversalTime();
            }
            return value is bool ? actual == ((bool)value ? "1" : "0") : actual == value.ToString();
        }
    }

    public class Where
    {
        private readonly List<object> terms = new List<object>();

        public void Add(Condition condition) { terms.Add(condition); }
        public void Add(LogicalOperator op) { terms.Add(op); }

        // evaluated left to right
        internal bool Matches(Dictionary<PropertyName, string> values)
        {
            bool result = true;
            LogicalOperator op = LogicalOperator.And;
            foreach (object term in terms)
            {
                if (term is LogicalOperator)
                {
                    op = (LogicalOperator)term;
                    continue;
                }
                bool match = ((Condition)term).Matches(values);
                result = op == LogicalOperator.And ? result && match : result || match;
            }
            return result;
        }
    }

    public class OrderBy
    {
        public OrderBy(PropertyName property, Order order) { Property = property; Order = order; }
        internal PropertyName Property;
        internal Order Order;
    }

    public class SqlQuery
    {
        public SqlQuery(Select select, From from, Where where, OrderBy orderBy)
        {
            From = from; Where = where; OrderBy = orderBy;
        }
        internal From From;
        internal Where Where;
        internal OrderBy OrderBy;
    }
}

using System;

namespace GSconsole
{
    /// <summary>
    /// One log entry: type, message number and text, with the time it was made.
    /// </summary>
    public class LogEintrag
    {
        public LogEintragTyp Typ { get; private set; }
        public int Id { get; private set; }
        public string Text { get; private set; }
        public DateTime Zeit { get; private set; }

        public LogEintrag(LogEintragTyp typ, int id, string text)
        {
            Typ = typ;
            Id = id;
            Text = text;
            // Set at construction, so every target shows the same time for one entry.
            Zeit = DateTime.Now;
        }

        public override string ToString()
        {
            // Id is padded to three digits: 7 becomes "007", and 1234 keeps all four digits.
            return Zeit.ToString("yyyy-MM-dd HH:mm:ss") + " " + Typ + " " + Id.ToString("000") + " " + Text;
        }
    }
}

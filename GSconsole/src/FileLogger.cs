using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using GALSync;

namespace GSconsole
{
    /// <summary>
    /// Writes the log file &lt;system directory&gt;\LogFiles\GALsync\&lt;prefix&gt;yyyyMMdd.log,
    /// the Windows event log and the report mailed after a run, each at its own level,
    /// and echoes the file's lines on the console.
    /// </summary>
    public class FileLogger : ILogger
    {
        private const string EventSource = "GALsync";

        private readonly string prefix;
        private readonly EventLogTyp eventLogTyp;
        private readonly FileLogTyp fileLogTyp;
        private readonly ReportLogTyp reportLogTyp;
        private readonly FileLogTyp consoleLogTyp;

        private int errorCounter = 0;
        private readonly List<string> summery = new List<string>();
        private string reportFile = "";

        /// <summary>Before the profile is read: the console only.</summary>
        public FileLogger(string prefix)
            : this(prefix, EventLogTyp.NULL, FileLogTyp.NULL, ReportLogTyp.NULL)
        {
        }

        /// <summary>Test run: the profile's log settings are ignored, everything is written to the file.</summary>
        public FileLogger(string prefix, bool test)
            : this(prefix, EventLogTyp.NULL, test ? FileLogTyp.Support : FileLogTyp.NULL, ReportLogTyp.NULL)
        {
        }

        public FileLogger(string prefix, EventLogTyp eventLogTyp, FileLogTyp fileLogTyp, ReportLogTyp reportLogTyp)
        {
            this.prefix = prefix;
            this.eventLogTyp = eventLogTyp;
            this.fileLogTyp = fileLogTyp;
            this.reportLogTyp = reportLogTyp;
            // the console (the front end's output box) shows at least errors, warnings and information
            consoleLogTyp = fileLogTyp > FileLogTyp.Advanced ? fileLogTyp : FileLogTyp.Advanced;
        }

        public void NeueMeldung(LogEintrag meldung)
        {
            // Counted whatever the levels are, so the exit code reflects errors even when no
            // target writes them.
            if (meldung.Typ == LogEintragTyp.Error)
            {
                errorCounter++;
            }
            // Collected whatever the levels are, so the mailed summery does not depend on the file
            // or report settings.
            if (meldung.Typ == LogEintragTyp.Summery)
            {
                summery.Add(meldung.Text);
            }
            string line = meldung.ToString();
            if (InFile(consoleLogTyp, meldung.Typ))
            {
                Console.WriteLine(line);
            }
            if (InFile(fileLogTyp, meldung.Typ))
            {
                Append(LogFileName(), line);
            }
            if (InReport(meldung.Typ))
            {
                // The report file is created on the first reported entry, so GetTemp returns ""
                // until something is reported.
                if (String.IsNullOrEmpty(reportFile))
                {
                    // Path.GetTempFileName creates an empty file in the temp folder and returns
                    // its path.
                    reportFile = Path.GetTempFileName();
                }
                Append(reportFile, line);
            }
            if (InEventLog(meldung.Typ))
            {
                WriteEvent(meldung);
            }
        }

        public string GetTemp()
        {
            return reportFile;
        }

        public int GetErrorCounter()
        {
            return errorCounter;
        }

        public string GetSummery()
        {
            return String.Join("<br>", summery.ToArray());
        }

        private string LogFileName()
        {
            // The directory is checked on every write; CreateDirectory does nothing if it already
            // exists.
            string folder = FolderUtils.GetSystemDirectoryName() + "\\LogFiles\\GALsync";
            Directory.CreateDirectory(folder);
            // The date is taken at write time, so a run that passes midnight continues in the next
            // day's file.
            return folder + "\\" + prefix + DateTime.Now.ToString("yyyyMMdd") + ".log";
        }

        private static void Append(string file, string line)
        {
            try
            {
                // Any failure, such as a locked file, drops the line so that logging never stops
                // the run.
                File.AppendAllText(file, line + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }

        // as the Logs page describes them: basic: errors and warnings; advanced adds information and summery;
        // expert adds directory data; support: all (process data and the object dumps too)
        private static bool InFile(FileLogTyp level, LogEintragTyp typ)
        {
            // The comparisons rely on FileLogTyp declaring its levels in ascending order.
            switch (typ)
            {
                case LogEintragTyp.Error:
                case LogEintragTyp.Warning:
                    return level >= FileLogTyp.Basic;
                case LogEintragTyp.Information:
                case LogEintragTyp.Summery:
                    return level >= FileLogTyp.Advanced;
                case LogEintragTyp.DirectoryData:
                    return level >= FileLogTyp.Expert;
                // ProcessData and every other type not listed above.
                default:
                    return level >= FileLogTyp.Support;
            }
        }

        // low: errors; medium adds warnings; high adds information and summery;
        // ultimate adds directory data (and the object dumps); process data never
        private bool InEventLog(LogEintragTyp typ)
        {
            switch (typ)
            {
                case LogEintragTyp.Error:
                    return eventLogTyp >= EventLogTyp.Low;
                case LogEintragTyp.Warning:
                    return eventLogTyp >= EventLogTyp.Medium;
                case LogEintragTyp.Information:
                case LogEintragTyp.Summery:
                    return eventLogTyp >= EventLogTyp.High;
                case LogEintragTyp.ProcessData:
                    return false;
                default:
                    return eventLogTyp >= EventLogTyp.Ultimate;
            }
        }

        // error: errors only; summery: summery entries and errors
        private bool InReport(LogEintragTyp typ)
        {
            // Any report level other than NULL takes errors.
            return (reportLogTyp != ReportLogTyp.NULL && typ == LogEintragTyp.Error)
                || (reportLogTyp == ReportLogTyp.Summery && typ == LogEintragTyp.Summery);
        }

        private static void WriteEvent(LogEintrag meldung)
        {
            try
            {
                // Checking or creating the source can fail without administrative rights; the
                // catch then drops the entry.
                if (!EventLog.SourceExists(EventSource))
                {
                    EventLog.CreateEventSource(EventSource, "Application");
                }
                // Summery, DirectoryData and the other types are written as Information.
                EventLogEntryType type = meldung.Typ == LogEintragTyp.Error ? EventLogEntryType.Error
                    : meldung.Typ == LogEintragTyp.Warning ? EventLogEntryType.Warning : EventLogEntryType.Information;
                // Event IDs must lie in 0 to 65535; WriteEntry throws otherwise, and the entry is
                // dropped.
                EventLog.WriteEntry(EventSource, meldung.Text, type, meldung.Id);
            }
            catch (Exception)
            {
            }
        }
    }
}

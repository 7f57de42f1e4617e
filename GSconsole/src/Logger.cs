/*
 * Sends all logging through one static ILogger chosen by SetLogger. Until that is called, the
 * getters return 0 or an empty string.
 */
using System;

namespace GSconsole
{
    /// <summary>
    /// Static facade in front of the current ILogger.
    /// </summary>
    public static class Logger
    {
        private static ILogger current;

        public static void SetLogger(ILogger logger)
        {
            current = logger;
        }

        /// <summary>Never throws: it is called inside catch blocks.</summary>
        public static void Log(LogEintragTyp typ, int id, string text)
        {
            try
            {
                // A null logger makes this line throw, and the catch swallows it, so entries
                // logged before SetLogger are dropped without notice.
                current.NeueMeldung(new LogEintrag(typ, id, text));
            }
            catch (Exception)
            {
            }
        }

        public static int GetErrorCounter()
        {
            return current == null ? 0 : current.GetErrorCounter();
        }

        public static string GetSummery()
        {
            return current == null ? "" : current.GetSummery();
        }

        public static string GetTemp()
        {
            return current == null ? "" : current.GetTemp();
        }
    }
}

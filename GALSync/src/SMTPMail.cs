/*
 * Plain holder for SMTP mail settings. Every property starts as an empty string, so a field that
 * was never set reads as empty rather than null.
 */
namespace GALSync
{
    /// <summary>
    /// SMTP configuration of a profile (transfer/smtp, log/smtp).
    /// </summary>
    public class SMTPMail
    {
        public string SMTPHost { get; set; } = string.Empty;
        public string From { get; set; } = string.Empty;
        public string To { get; set; } = string.Empty;
        public string Cc { get; set; } = string.Empty;
        public string Bc { get; set; } = string.Empty;
        public string Subject { get; set; } = string.Empty;

        public SMTPMail() { }
    }
}

namespace GALSync
{
    /// <summary>
    /// Exchange mailbox of an import profile (transfer/mailbox); Password is DPAPI protected.
    /// </summary>
    public class MailboxSettings
    {
        /// <summary>
        /// Every property starts as an empty string, so an unfilled instance yields no nulls.
        /// </summary>
        public string ExchangeServer { get; set; } = string.Empty;
        public string LogonName { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
        public string Username { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;

        public MailboxSettings() { }
    }
}

/*
 * Plain holder for FTP and proxy settings. Every property starts as an empty string rather than
 * null.
 */
namespace GALSync
{
    /// <summary>
    /// FTP transfer configuration (transfer/ftp); passwords are DPAPI protected.
    /// </summary>
    public class FtpTransfer
    {
        public string ftphost { get; set; } = string.Empty;
        public string ftpuser { get; set; } = string.Empty;
        public string ftppassword { get; set; } = string.Empty;
        public string proxyaddress { get; set; } = string.Empty;
        /// <summary>
        /// The port is kept as text, and this class neither parses it nor checks its range.
        /// </summary>
        public string proxyport { get; set; } = string.Empty;
        public string proxyuser { get; set; } = string.Empty;
        public string proxypassword { get; set; } = string.Empty;
        public string proxydomain { get; set; } = string.Empty;
        public string ftpfilename { get; set; } = string.Empty;

        public FtpTransfer() { }
    }
}

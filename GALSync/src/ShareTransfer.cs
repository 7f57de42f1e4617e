namespace GALSync
{
    /// <summary>
    /// File share transfer class. Holds credentials.
    /// </summary>
    public class ShareTransfer
    {
        #region Properties

        /// <summary>Get and set for sharefolder parameter</summary>
        public string sharefolder { get { return transfersharefolder; } set { transfersharefolder = value.ToString(); } }
        /// <summary>Get and set for sharedomain parameter</summary>
        public string sharedomain { get { return transfersharedomain; } set { transfersharedomain = value.ToString(); } }
        /// <summary>Get and set for shareuser parameter</summary>
        public string shareuser { get { return transfershareuser; } set { transfershareuser = value.ToString(); } }
        /// <summary>Get and set for sharepassword parameter</summary>
        public string sharepassword { get { return transfersharepassword; } set { transfersharepassword = value.ToString(); } }
        #endregion

        #region Fields

        /// <summary>The sharefolder parameter</summary>
        private string transfersharefolder = string.Empty;
        /// <summary>The sharedomain parameter</summary>
        private string transfersharedomain = string.Empty;
        /// <summary>The shareuser parameter</summary>
        private string transfershareuser = string.Empty;
        /// <summary>The sharepassword parameter</summary>
        private string transfersharepassword = string.Empty;
        #endregion

        /// <summary>
        /// Leaves every field at string.Empty, so each property reads as an empty string rather
        /// than null until it is set. Each setter calls value.ToString(), so assigning null to any
        /// property throws a NullReferenceException and leaves the previous value in place.
        /// </summary>
        public ShareTransfer() { }
    }
}

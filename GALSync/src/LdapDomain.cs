namespace GALSync
{
    /// <summary>
    /// LDAP domain of a profile (domains/domain); Password is DPAPI protected.
    /// </summary>
    public class LdapDomain
    {
        /// <summary>
        /// Defaults are empty strings, never null, so a fresh domain needs no null checks when
        /// read.
        /// </summary>
        public int Id { get; set; }
        public string Path { get; set; } = string.Empty;
        public string User { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        /// <summary>objects or groupmembership</summary>
        public string Selection { get; set; } = string.Empty;

        public LdapDomain() { }
    }
}

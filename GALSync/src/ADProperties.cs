/*
 * Names the directory attributes the program works with as string constants and gathers them, with
 * further attribute names written inline, into the ordered array allProperties of 46 entries.
 * Adding a name anywhere but at the end of that array moves every later entry to a new position.
 */
namespace GALSync
{
    /// <summary>
    /// Active Directory attribute names read and written by GALsync.
    /// </summary>
    public static class ADProperties
    {
        /// <summary>
        /// Each constant here is also an entry of allProperties, so changing a value changes that
        /// entry of the array as well.
        /// </summary>
        public const string XmlNodeGuidAtt = "objectGUID";
        public const string XmlNodeDistinguishedNameAtt = "distinguishedName";
        public const string XmlNodeMailAtt = "mail";
        public const string XmlNodeTargetAddressAtt = "targetAddress";
        public const string XmlNodeObjectClass = "objectClass";
        public const string XmlNodeCnAtt = "cn";
        public const string XmlNodeNameAtt = "name";
        public const string XmlNodeDescriptionAtt = "description";
        public const string XmlNodePostOfficeBoxAtt = "postOfficeBox";
        /// <summary>
        /// proxyAddresses is multi-valued in the Active Directory schema, so one object can carry
        /// several values.
        /// </summary>
        public const string XmlNodeProxyAddressesAtt = "proxyAddresses";
        /// <summary>
        /// msExchHideFromAddressLists holds a Boolean in the Exchange schema.
        /// </summary>
        public const string XmlNodeMsExchHideFromAddressListsAtt = "msExchHideFromAddressLists";
        /// <summary>
        /// Only extensionAttribute9, 14 and 15 have constants; the other twelve extension
        /// attributes appear only as literals in allProperties.
        /// </summary>
        public const string XmlNodeExtensionAttribute9Att = "extensionAttribute9";
        public const string XmlNodeExtensionAttribute14Att = "extensionAttribute14";
        public const string XmlNodeExtensionAttribute15Att = "extensionAttribute15";

        /// <summary>
        /// All attributes read from the directory. Positions 0-4 are indexed by the code:
        /// objectGUID, distinguishedName, mail, targetAddress, objectClass (image index).
        /// The first seven are always exported.
        /// </summary>
        public static readonly string[] allProperties = new string[] {
            XmlNodeGuidAtt, XmlNodeDistinguishedNameAtt, XmlNodeMailAtt, XmlNodeTargetAddressAtt, XmlNodeObjectClass,
            XmlNodeCnAtt, "displayName", XmlNodeNameAtt, "givenName", "sn", "initials", "company", "department", "title",
            "physicalDeliveryOfficeName", "telephoneNumber", "mobile", "facsimileTelephoneNumber", "homePhone", "pager",
            "streetAddress", XmlNodePostOfficeBoxAtt, "l", "st", "postalCode", "co", XmlNodeDescriptionAtt, "info",
            "wWWHomePage", XmlNodeProxyAddressesAtt, XmlNodeMsExchHideFromAddressListsAtt,
            "extensionAttribute1", "extensionAttribute2", "extensionAttribute3", "extensionAttribute4", "extensionAttribute5",
            "extensionAttribute6", "extensionAttribute7", "extensionAttribute8", XmlNodeExtensionAttribute9Att,
            "extensionAttribute10", "extensionAttribute11", "extensionAttribute12", "extensionAttribute13",
            XmlNodeExtensionAttribute14Att, XmlNodeExtensionAttribute15Att };
    }
}

using System;

namespace GALSync
{
    /// <summary>
    /// The kind of selection, whether you read/write groups or objects. Based on this, you create the corresponding sync
    /// lists
    /// </summary>
    public enum SelectOption
    {
        /// <summary>
        /// Read/Write objects
        /// </summary>
        objects = 0,
        /// <summary>
        /// Read/Write groups
        /// </summary>
        groupmembership = 1
    };

    /// <summary>
    /// This is how a profile's file is moved. manual is 0, so it is what default(TransferType)
    /// yields.
    /// </summary>
    public enum TransferType
    {
        manual = 0,
        email = 1,
        ftp = 2,
        fileshare = 3
    };

    /// <summary>
    /// Direction
    /// </summary>
    public enum DirectionType
    {
        import = 0,
        export = 1
    };

    /// <summary>
    /// Encrypt values
    /// </summary>
    public enum CryptType
    {
        /// <summary>
        /// nocrypt is 0, the value an unset CryptType field holds.
        /// </summary>
        nocrypt = 0,
        symmetric = 1,
        asymmetric = 2
    }

    /// <summary>Event handler</summary>
    public delegate void EventHandler();

}

using System.DirectoryServices;
using System.Windows.Forms;

namespace GALSync
{
    /// <summary>A tree node that carries its directory entry (read by tvSetupADExportObjects_AfterSelect).</summary>
    public class DirectoryEntryNode : TreeNode
    {
        /// <summary>
        /// Not set by this class; null until the node's creator assigns it.
        /// </summary>
        public DirectoryEntry DirectoryEntry { get; set; }
    }
}

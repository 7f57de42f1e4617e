using System;
using System.Windows.Forms;

namespace GALSync
{
    public partial class FrmProperty : Form
    {
        #region Properties
        /// <summary>Copy of the list row: [1] property, [2] prefix, [3] suffix, [4] find, [5] replace.
        /// A copy, because the caller puts it back into the list that holds the original.</summary>
        private ListViewItem property = null;
        #endregion

        #region Initialization
        /// <summary>FrmProperty constructor. Shows the transformation of one import property.</summary>
        /// <param name="lvi">Row of the import property list</param>
        public FrmProperty(ListViewItem lvi)
        {
            InitializeComponent();
            // Edits go to this clone only; the caller decides whether to put it back.
            property = (ListViewItem)lvi.Clone();
            // The row must have at least six subitems, otherwise these reads throw.
            txtProperty.Text = property.SubItems[1].Text;
            txtPrefix.Text = property.SubItems[2].Text;
            txtSuffix.Text = property.SubItems[3].Text;
            txtFind.Text = property.SubItems[4].Text;
            txtReplace.Text = property.SubItems[5].Text;
        }
        #endregion

        #region Events
        /// <summary>Take the values into the row.</summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // SubItems[1] is not written back, matching the read-only property box.
            property.SubItems[2].Text = txtPrefix.Text;
            property.SubItems[3].Text = txtSuffix.Text;
            property.SubItems[4].Text = txtFind.Text;
            property.SubItems[5].Text = txtReplace.Text;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Methods
        /// <summary>Get the row (unchanged on Cancel)</summary>
        public ListViewItem getProperty()
        {
            // After Cancel this is the clone with the values it was built from.
            return property;
        }
        #endregion
    }
}

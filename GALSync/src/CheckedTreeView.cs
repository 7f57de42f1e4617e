/*
 * Draws three 16 by 16 mark images, attaches them as state images once the window handle exists,
 * and on a left click over a node's mark flips it, copies it down through UpdateChildren and
 * recomputes every ancestor through UpdateParent before raising AfterChoose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CheckedTreeView
{
    public delegate void AfterChooseEventHandler();

    /// <summary>
    /// Tree with a three-state mark per node in StateImageIndex: 0 unchecked, 1 checked, 2 partly checked.
    /// A click on the mark toggles it, passes it to the children and the parents and raises AfterChoose;
    /// changes made in code raise nothing. With CheckBoxes = true it is a plain check-box tree.
    /// </summary>
    public class CheckedTreeView : TreeView
    {
        /// <summary>
        /// Raised only from OnNodeMouseClick, after children and ancestors already hold their new
        /// states.
        /// </summary>
        public event AfterChooseEventHandler AfterChoose;

        private ImageList states = new ImageList();

        public CheckedTreeView()
        {
            // Image order sets the state values: index 0 an empty box, 1 a tick, 2 a gray filled
            // square.
            for (int i = 0; i < 3; i++)
            {
                Bitmap image = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.FillRectangle(Brushes.White, 2, 2, 12, 12);
                    g.DrawRectangle(Pens.Black, 2, 2, 12, 12);
                    if (i == 1)
                    {
                        g.DrawLines(new Pen(Color.Black, 2), new Point[] { new Point(4, 8), new Point(7, 11), new Point(12, 4) });
                    }
                    if (i == 2)
                    {
                        g.FillRectangle(Brushes.Gray, 5, 5, 7, 7);
                    }
                }
                states.Images.Add(image);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // With CheckBoxes on, the built-in check box images stay in place.
            if (!CheckBoxes)
            {
                StateImageList = states;
            }
            base.OnHandleCreated(e);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (!CheckBoxes && e.Button == MouseButtons.Left && HitTest(e.Location).Location == TreeViewHitTestLocations.StateImage)
            {
                // A value of 1 becomes 0 and every other value becomes 1, so a partly checked or
                // unmarked node turns checked.
                e.Node.StateImageIndex = e.Node.StateImageIndex == 1 ? 0 : 1;
                UpdateChildren(e.Node);
                UpdateParent(e.Node);
                if (AfterChoose != null)
                {
                    AfterChoose();
                }
            }
        }

        public void UpdateChildren(TreeNode node)
        {
            // State 2 has no single value to copy, so the children keep their current mix.
            if (node.StateImageIndex == 2)
            {
                return;
            }
            foreach (TreeNode child in node.Nodes)
            {
                child.StateImageIndex = node.StateImageIndex;
                UpdateChildren(child);
            }
        }

        public void UpdateParent(TreeNode node)
        {
            for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
            {
                int state = -1;
                foreach (TreeNode child in parent.Nodes)
                {
                    // Math.Max counts a child without a state image (-1) as unchecked.
                    int childState = Math.Max(child.StateImageIndex, 0);
                    // The first child seeds the state and any differing child forces 2: children
                    // 1, 1 give 1, children 1, 0 give 2; the result is never -1 because the
                    // clicked node is itself one of the children.
                    state = (state == -1 || state == childState) ? childState : 2;
                }
                parent.StateImageIndex = state;
            }
        }
    }
}

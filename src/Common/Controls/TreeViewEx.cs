using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Common.Controls
{
    /// <summary>
    /// Provides treeview control with selecting of multiple nodes.
    /// </summary>

    public class TreeViewEx : TreeView
    {
        /// <summary>
        /// Selection in insertion order. The last entry is the Shift anchor, because Shift trims
        /// from the front and range-filling inserts at the front.
        /// </summary>
        protected List<TreeNode> tnSelected;
        /// <summary>
        /// Node that Up and Down move from. It is kept apart from the selection so that Ctrl moves
        /// can walk without changing which nodes are selected.
        /// </summary>
        protected TreeNode tnCurrent;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewEx"/> class.
        /// </summary>
        public TreeViewEx()
        {
            tnSelected = new List<TreeNode>();
            tnCurrent = null;

            InitializeComponent();
        }

        /// <summary>
        /// Gets the selected nodes' count.
        /// </summary>
        /// <value>The selected node count.</value>
        public int SelectedNodeCount
        {
            get { return tnSelected.Count; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // On press, a node already in the selection keeps the whole group, so a multi-node
            // drag can start. A node outside the selection becomes the sole selection.
            TreeNode currNode = null;

            currNode = this.GetNodeAt(e.X, e.Y);
            if (currNode != null)
            {
                tnCurrent = currNode;
                SelectByKey(currNode, false);
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs ev)
        {
            TreeNode currNode = null;
            // On a plain release, the selection collapses to the clicked node, leaving a press
            // followed by a release without dragging as a single selection.
            if (Control.ModifierKeys == Keys.None)
            {
                currNode = this.GetNodeAt(ev.X, ev.Y);
                if (currNode != null)
                {
                    tnCurrent = currNode;
                    SelectByKey(currNode, true);
                }
            }

            base.OnMouseUp(ev);
        }

        /// <summary>
        /// Gets the selected nodes.
        /// </summary>
        /// <value>The selected nodes.</value>
        public List<TreeNode> SelectedNodes
        {
            get { return tnSelected; }
        }

        /// <summary>
        /// Gets or sets the selected node.
        /// </summary>
        /// <value>The selected node.</value>
        public TreeNode SelectedNodeEx
        {
            // Null unless exactly one node is selected, so with two or more selected, Right and
            // Left do nothing.
            get
            {
                // check for proper return value
                if (tnSelected.Count != 1)
                { return null; }
                else { return tnSelected[0]; }
            }

            set
            {
                // deselect previously selected node(s)
                SelectedSet(false);

                // clear selected nodes list
                tnSelected.Clear();

                // select node
                SelectedSetNode(value, true);

                // store node in selected nodes list
                tnSelected.Add(value);

                // store node as the current node
                tnCurrent = value;
            }
        }

        /// <summary>
        /// Selects or deselects the nodes.
        /// </summary>
        /// <param name="parSet">if set to <c>true</c> [par set].</param>
        private void SelectedSet(bool parSet)
        {
            // Only changes colours. The list itself is left to the caller.
            foreach (TreeNode tn in tnSelected)
            { SelectedSetNode(tn, parSet); }
        }

        /// <summary>
        /// Selects or deselects the node.
        /// </summary>
        /// <param name="parTn">The par tn.</param>
        /// <param name="parSet">if set to <c>true</c> [par set].</param>
        private void SelectedSetNode(TreeNode parTn, bool parSet)
        {
            if (parTn != null)
            {
                if (!parSet)
                {
                    // Each colour is written only when it differs, so nodes already in the right
                    // state are not reassigned.
                    if (parTn.BackColor != this.BackColor)
                    { parTn.BackColor = this.BackColor; }
                    if (parTn.ForeColor != this.ForeColor)
                    { parTn.ForeColor = this.ForeColor; }
                }
                else
                {
                    // Selection is shown purely by node colours, because the built-in selection is
                    // cancelled in OnBeforeSelect.
                    if (parTn.BackColor != SystemColors.Highlight)
                    { parTn.BackColor = SystemColors.Highlight; }
                    if (parTn.ForeColor != SystemColors.HighlightText)
                    { parTn.ForeColor = SystemColors.HighlightText; }
                }
            }
        }

        /// <summary>
        /// Returns the next visible node, or the given node if there is none.
        /// </summary>
        /// <param name="currentNode">The selected node.</param>
        /// <returns>The next tree node in the tree view control.</returns>
        private TreeNode NextNode(TreeNode currentNode)
        {
            // At the last visible node this returns the node itself. Ctrl+Down there therefore
            // toggles that node instead of moving.
            return currentNode.NextVisibleNode != null ? currentNode.NextVisibleNode : currentNode;
        }

        /// <summary>
        /// Returns the previous visible node, or the given node if there is none.
        /// </summary>
        /// <param name="currentNode">The current node.</param>
        /// <returns>The previous tree node in the tree view control.</returns>
        private TreeNode PrevNode(TreeNode currentNode)
        {
            return currentNode.PrevVisibleNode != null ? currentNode.PrevVisibleNode : currentNode;
        }

        /// <summary>
        /// Handles keydown event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            TreeNode tnTemp = null;
            switch (e.KeyCode)
            {
                default:
                    break;

                case Keys.Home:
                    // Each handled key is marked handled so the base TreeView does not also move
                    // its own selection.
                    e.Handled = true;
                    if (Nodes.Count > 0)
                    {
                        // Home resets to a single selection of the first root node. The setter
                        // also makes it the current node.
                        this.SelectedNodeEx = Nodes[0];
                        tnTemp = Nodes[0];
                    }
                    break;

                case Keys.End:
                    e.Handled = true;
                    break;

                case Keys.Right:
                    e.Handled = true;
                    if (this.SelectedNodeEx != null)
                    {
                        this.SelectedNodeEx.Expand();
                    }
                    break;

                case Keys.Left:
                    e.Handled = true;
                    if (this.SelectedNodeEx != null)
                    {
                        this.SelectedNodeEx.Collapse();
                    }
                    break;

                case Keys.Down:
                    e.Handled = true;
                    if (tnCurrent != null)
                    {
                        tnTemp = NextNode(tnCurrent);
                        // The modifiers come from the key event, so Shift+Down extends a range and
                        // Ctrl+Down toggles the next node.
                        SelectByKey(tnTemp, false, e.Modifiers);
                        tnCurrent = tnTemp;
                    }
                    break;

                case Keys.Up:
                    e.Handled = true;
                    if (tnCurrent != null)
                    {
                        tnTemp = PrevNode(tnCurrent);
                        SelectByKey(tnTemp, false, e.Modifiers);
                        tnCurrent = tnTemp;
                    }
                    break;
            }

            base.OnKeyDown(e);

            // After the base handling, listeners are notified of the keyboard move through
            // OnBeforeSelect. That override cancels the event, so the built-in selection is left
            // unchanged.
            if (tnTemp != null)
            {
                TreeViewCancelEventArgs tvc = new TreeViewCancelEventArgs(tnTemp, false, TreeViewAction.ByKeyboard);
                OnBeforeSelect(tvc);
            }
        }

        /// <summary>
        /// Selects the tree node by key.
        /// </summary>
        /// <param name="parTn">The par tn.</param>
        /// <param name="selectSingle">if set to <c>true</c> [select single].</param>
        protected void SelectByKey(TreeNode parTn, bool selectSingle)
        {
            this.SelectByKey(parTn, selectSingle, Control.ModifierKeys);
        }

        /// <summary>
        /// Selects the tree node by key.
        /// </summary>
        /// <param name="parTn">The par tn.</param>
        /// <param name="selectSingle">if set to <c>true</c> [select single].</param>
        /// <param name="modifiers">The modifiers.</param>
        protected void SelectByKey(TreeNode parTn, bool selectSingle, Keys modifiers)
        {
            // BeginUpdate/EndUpdate group the colour changes into one redraw.
            this.BeginUpdate();

            // Only exact modifier values are matched. Ctrl+Shift, Alt and other combinations fall
            // through and leave the selection unchanged.
            switch (modifiers)
            {
                case Keys.Control:
                    if (tnSelected.Contains(parTn))
                    {
                        SelectedSetNode(parTn, false);
                        tnSelected.Remove(parTn);
                    }
                    else
                    {
                        SelectedSetNode(parTn, true);
                        tnSelected.Add(parTn);
                    }
                    break;

                case Keys.Shift:
                    // Keeps only the last-selected node as the anchor, so a new Shift range
                    // replaces the previous range instead of adding to it.
                    while (tnSelected.Count > 1)
                    {
                        SelectedSetNode(tnSelected[0], false);
                        tnSelected.RemoveAt(0);
                    }

                    if (tnSelected.Count == 0)
                    {
                        SelectedSetNode(parTn, true);
                        tnSelected.Add(parTn);
                    }
                    else
                    {
                        // Shift on the anchor itself leaves it as the only selected node.
                        if (tnSelected[0] != parTn)
                        {
                            HandleKeyShift(tnSelected[0], parTn);
                        }
                    }
                    break;

                case Keys.None:
                    // selectSingle is false on press and keyboard moves, and true on a plain mouse
                    // release.
                    if (!selectSingle)
                    {
                        if (!tnSelected.Contains(parTn))
                        { SelectedNodeEx = parTn; }
                    }
                    else
                    {
                        if (tnSelected.Contains(parTn))
                        { SelectedNodeEx = parTn; }
                    }
                    break;
            }

            this.EndUpdate();
        }

        /// <summary>
        /// Cancels the built-in selection of a tree node.
        /// </summary>
        /// <param name="e">Information about the event.</param>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            try
            {
                // Always cancels, so TreeView.SelectedNode never changes and the colour-based
                // selection stays the only selection.
                e.Cancel = true;
                base.OnBeforeSelect(e);
            }
            catch { }
        }

        /// <summary>
        /// Handles the key shift.
        /// </summary>
        /// <param name="parTn1">The par tn1.</param>
        /// <param name="parTn2">The par tn2.</param>
        public void HandleKeyShift(TreeNode parTn1, TreeNode parTn2)
        {
            bool blnFound1 = false;
            bool blnFound2 = false;

            // The found flags are shared across the whole recursion so the range can span
            // different parents and depths.
            HandleKeyShift(parTn1, parTn2, this.Nodes, ref blnFound1, ref blnFound2);
        }

        /// <summary>
        /// Handles the key shift.
        /// </summary>
        /// <param name="parTn1">The par tn1.</param>
        /// <param name="parTn2">The par tn2.</param>
        /// <param name="parNodeCollection">The par node collection.</param>
        /// <param name="parFound1">if set to <c>true</c> [par found1].</param>
        /// <param name="parFound2">if set to <c>true</c> [par found2].</param>
        public void HandleKeyShift(
            TreeNode parTn1, TreeNode parTn2, TreeNodeCollection parNodeCollection,
            ref bool parFound1, ref bool parFound2)
        {
            try
            {
                if (parNodeCollection != null)
                {
                    foreach (TreeNode tnCurr in parNodeCollection)
                    {
                        // Nodes are visited in pre-order, children included even when collapsed.
                        // Every node from whichever end is met first up to the other end is
                        // selected. Example: roots A(B, C), D with anchor A and target D selects
                        // A, B, C, D.
                        if (parFound1 && parFound2)
                        {
                            break;
                        }

                        if (tnCurr == parTn1)
                        { parFound1 = true; }
                        if (tnCurr == parTn2)
                        { parFound2 = true; }

                        if (parFound1 || parFound2)
                        {
                            if (!tnSelected.Contains(tnCurr))
                            {
                                SelectedSetNode(tnCurr, true);
                                // Inserting at the front keeps the anchor, already in the list, as
                                // the last entry for the next Shift action.
                                tnSelected.Insert(0, tnCurr);
                            }
                        }

                        if (parFound1 && parFound2)
                        {
                            break;
                        }

                        // The recursion runs even before either end is found, because an end may
                        // lie deeper in this subtree.
                        HandleKeyShift(parTn1, parTn2, tnCurr.Nodes, ref parFound1, ref parFound2);
                    }
                }
            }
            catch { }
        }



        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
    }
}

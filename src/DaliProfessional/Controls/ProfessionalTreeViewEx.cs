/*
 * Starts drag-and-drop of device units from a multi-selection tree. The inherited selection list
 * is scanned for nodes whose TreeInfo tag carries a unit, and one drag is started with either the
 * dragged node's own DataInfo or a new DataInfo of type Units wrapping all the collected units.
 * The mouse overrides add nothing, so click selection stays as the base control does it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Common.Controls;
using Common.Global;
using DaliProfessional_Common.Panels;
using Professional;

namespace DaliProfessional.Controls
{
    public class ProfessionalTreeViewEx : TreeViewEx  
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfessionalTreeViewEx"/> class.
        /// </summary>
        public ProfessionalTreeViewEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfessionalTreeViewEx"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public ProfessionalTreeViewEx(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs ev)
        {
            base.OnMouseUp(ev);
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            List<Unit> lstUnits = new List<Unit>();
            bool blnCancel = false;

            
            if (tnSelected != null)
            {
                foreach (TreeNode tnN in tnSelected)
                {
                    blnCancel = false;
                    // Nodes whose Tag is not a TreeInfo, or that have no DataInfo, are skipped.
                    TreeInfo ti = tnN.Tag as TreeInfo;
                    if (ti != null && ti.di != null)
                    {
                        if (Unit.IsUnit(ti.di.TypeInfo))
                        {
                            if (ti.di.Unit != null)
                            {
                                if (ti.di.Unit.IsLightSensor() || !blnCancel)
                                {
                                    lstUnits.Add(ti.di.Unit);
                                }
                            }
                        }
                    }
                }
            }

            // No drag starts unless at least one selected node carries a unit.
            if (lstUnits.Count > 0)
            {
                // With one selected node, the drag payload comes from e.Item, the node being
                // dragged, which must itself hold a unit type.
                if (tnSelected.Count == 1)
                {
                    TreeNode tn = e.Item as TreeNode;
                    if (tn != null)
                    {
                        TreeInfo ti = tn.Tag as TreeInfo;
                        if (ti != null && ti.di != null)
                        {
                            if (Unit.IsUnit(ti.di.TypeInfo))
                            {
                                DoDragDrop(ti.di, DragDropEffects.Move);
                            }
                        }
                    }
                }
                else
                {
                    // For example, if three nodes are selected and two carry units, Data1 holds
                    // just those two units.
                    DataInfo di = new DataInfo();
                    di.TypeInfo = DataType.Units;
                    di.Data1 = lstUnits;
                    DoDragDrop(di, DragDropEffects.Move);
                }
            }
            // DoDragDrop returns only when the drop ends, so ItemDrag subscribers are notified
            // after the drag.
            base.OnItemDrag(e);
        }

        private void InitializeComponent()
        {
        }
    }

    /// <summary>
    /// Only adds public image and Led fields to a plain node.
    /// </summary>
    public class TreeNodeEx : TreeNode
    {
        public Image nodeImage = null;
        public Led nodeLed = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeNodeEx"/> class.
        /// </summary>
        public TreeNodeEx()
        {

        }

    }
}

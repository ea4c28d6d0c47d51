/*
 * Holds the state of one node shown in a box control: title texts, user object, type, selection,
 * LED look, image, expand state, rectangles and parent link. Setters of the visible properties
 * call Redraw, which repaints through RootControl only once that control and its panel exist.
 * UserData, SelectionType, Parent, Rect and StateCurrent change without a redraw. Select compares
 * a given node by type and user object, and SelectBackup and SelectRestore keep one saved
 * selection value.
 */
using System;
using System.Drawing;

namespace Common.Controls
{
    // ******************************************************************************************************************************
    public class BoxControlDataBase
    {
        /// <summary>
        /// Public fields that also back Rect and Rect2; rect is the area IsHit tests.
        /// </summary>
        public Rectangle rect = new Rectangle();
        public Rectangle rect2 = new Rectangle();

        private String title = String.Empty;
        public String Title
        {
            get { return title; }
            set
            {
                title = value;
                Redraw();
            }
        }

        private String subTitle = String.Empty;
        public String SubTitle
        {
            get { return subTitle; }
            set
            {
                subTitle = value;
                Redraw();
            }
        }

        private Object userData = null;
        public Object UserData
        {
            get { return userData; }
            set { userData = value; }
        }

        private BoxControlDataBase parent = null;

        private BoxControl.BoxDataType dataType = BoxControl.BoxDataType.None;

        public BoxControl.BoxDataType DataType
        {
            get { return dataType; }
            set
            {
                dataType = value;
                Redraw();
            }
        }

        private BoxControl.BoxSelectionType selectionType = BoxControl.BoxSelectionType.None;
        public BoxControl.BoxSelectionType SelectionType { get { return selectionType; } set { selectionType = value; } }
        /// <summary>
        /// Single saved slot for SelectBackup; a later backup overwrites it, and a restore without
        /// any backup yields None.
        /// </summary>
        BoxControl.BoxSelectionType selectionTypeOld = BoxControl.BoxSelectionType.None;

        private Color ledColor = Color.LimeGreen;
        public Color LedColor
        {
            get { return ledColor; }
            set
            {
                ledColor = value;
                Redraw();
            }
        }

        private BoxControl.LedStyle ledStyle = BoxControl.LedStyle.Circular;
        public BoxControl.LedStyle LedStyle
        {
            get { return ledStyle; }
            set
            {
                ledStyle = value;
                Redraw();
            }
        }

        public BoxControlDataBase Parent { get { return parent; } set { parent = value; } }

        public Rectangle Rect { get { return rect; } set { rect = value; } }
        public Rectangle Rect2 { get { return rect2; } set { rect2 = value; } }

        private Image itemImage = null;
        public Image ItemImage
        {
            get { return itemImage; }
            set
            {
                itemImage = value;
                Redraw();
            }
        }

        //********************************************************************************************************************************
        // Redraw
        private void Redraw()
        {
            // Repaints nothing while RootControl or its panel is null, so properties set before
            // RootControl is assigned show only at the next repaint; exceptions from RedrawPanel
            // are swallowed.
            try
            {
                if (rootControl != null)
                {
                    if (rootControl.BoxControlPanel != null)
                    {
                        rootControl.RedrawPanel();
                    }
                }
            }
            catch { }
        }

        private BoxControl rootControl = null;
        public BoxControl RootControl { get { return rootControl; } set { rootControl = value; } }

        public BoxControl.States StateCurrent { get { return stateCurrent; } set { stateCurrent = value; } }
        /// <summary>
        /// New nodes start Expanded.
        /// </summary>
        BoxControl.States stateCurrent = BoxControl.States.Expanded;

        public delegate void BuildContentMenue(ControlMenu parControlMenu, BoxControlDataBase parDataBase);
        /// <summary>
        /// The public field and DlgBuildContentMenue share one storage; the delegate receives a
        /// menu and the node it is built for.
        /// </summary>
        public BuildContentMenue dlgBuildContentMenue = null;
        public BuildContentMenue DlgBuildContentMenue { get { return dlgBuildContentMenue; } set { dlgBuildContentMenue = value; } }

        /// <summary>
        /// Each node owns its own menu instance, created together with the node.
        /// </summary>
        ControlMenu controlMenu = new ControlMenu();
        public ControlMenu ControlMenu { get { return controlMenu; } }

        //********************************************************************************************************************************
        // isEqual
        public bool isEqual(BoxControlDataBase parData)
        {
            bool equal = false;

            try
            {
                if (parData != null)
                {
                    // userData is compared with ==, which on object is reference equality: two
                    // separately boxed ints holding 5 compare unequal, while two nodes of the same
                    // type whose user data are both null compare equal.
                    equal = ((dataType == parData.dataType) && (userData == parData.UserData));
                }
            }
            catch { }
            return equal;
        }

        //********************************************************************************************************************************
        // IsHit
        public bool IsHit(Point parPntClient)
        {
            bool Hit = false;

            try
            {
                // Rectangle.Contains excludes the right and bottom edges: for rect (10,10,20,20)
                // the point (10,10) hits and (30,30) does not.
                Hit = rect.Contains(parPntClient);
            }
            catch { }
            return Hit;

        }

        //********************************************************************************************************************************
        // Select
        public void Select(BoxControl.BoxSelectionType parSelect, BoxControlDataBase parData, bool parForce)
        {
            try
            {
                // With parForce the new type is taken without comparison. Otherwise a node that
                // does not match parData is reset to None, so calling Select on every node with
                // one parData leaves only matching nodes selected. No redraw is triggered here.
                if (parForce == true)
                {
                    selectionType = parSelect;
                }
                else
                {
                    if (isEqual(parData) == true)
                    {
                        selectionType = parSelect;
                    }
                    else
                    {
                        selectionType = BoxControl.BoxSelectionType.None;
                    }
                }
            }
            catch { }
        }

        //********************************************************************************************************************************
        // SelectBackup
        public void SelectBackup()
        {
            try
            {
                selectionTypeOld = selectionType;
            }
            catch { }
        }

        //********************************************************************************************************************************
        // SelectRestore
        public void SelectRestore()
        {
            try
            {
                selectionType = selectionTypeOld;
            }
            catch { }
        }
    }
}

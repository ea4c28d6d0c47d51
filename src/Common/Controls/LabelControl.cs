/*
 * A Label whose text, visibility and background color can be changed from any thread. Each setter
 * checks InvokeRequired. When called from another thread, it hands the value to a private delegate
 * target through Invoke, which runs it on the UI thread and blocks the caller until it returns.
 * Reads are not marshaled. The components container is created in InitializeComponent and released
 * in Dispose.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Common.Controls
{
    public class LabelControl : System.Windows.Forms.Label
    {
        private System.ComponentModel.IContainer components = null;

        public LabelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Propertie fpr Text in Label
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // From a worker thread the new text becomes the single argument of DlgUpdate; on
                // the UI thread it is stored directly. Both paths end in base.Text, so the
                // override never calls itself.
                if (InvokeRequired)
                {
                    TypeDlgUpdate dlgMethod = new TypeDlgUpdate(DlgUpdate);
                    Invoke(dlgMethod, new object[] { value });
                }
                else
                {
                    base.Text = value;
                }
            }
        }
        private delegate void TypeDlgUpdate(String s);

        /// <summary>
        /// Same marshaling pattern as Text: the flag reaches DlgVisible either through Invoke or by
        /// a direct call.
        /// </summary>
        public void SetVisible(bool flag)
        {
            if (InvokeRequired)
            {
                TypeDlgVisible dlgMethod = new TypeDlgVisible(DlgVisible);
                Invoke(dlgMethod, new object[] { flag });
            }
            else
            {
                DlgVisible(flag);
            }
        }
        private delegate void TypeDlgVisible(bool flag);


        private void DlgVisible(bool flag)
        {
            Visible = flag;
        }


        /// <summary>
        /// Propertie for Backcolor
        /// </summary>
        public Color SaveBackColor
        {
            // The getter reads BackColor without marshaling; only writes go through SetBackColor.
            get { return this.BackColor; }
            set
            {
                SetBackColor(value);
            }
        }
        /// <summary>
        /// Set Backcolor
        /// </summary>
        private void SetBackColor(Color color)
        {
            if (InvokeRequired)
            {
                TypeDlgBackColor dlgMethod = new TypeDlgBackColor(DlgBackColor);
                Invoke(dlgMethod, new object[] { color });
            }
            else
            {
                DlgBackColor(color);
            }
        }

        private delegate void TypeDlgBackColor(Color color);
        private void DlgBackColor(Color color)
        {
            BackColor = color;
        }

        private void DlgUpdate(string s)
        {
            base.Text = s;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the container made in InitializeComponent is disposed here; base.Dispose
            // releases the label itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}

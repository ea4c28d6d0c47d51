/*
 * Hosts an XMLControl that fills this ToolWindow and passes password, read and write calls on to
 * it. InitializeComponent creates the control in the constructor, so the control exists before any
 * other member runs. On Load, the resource text replaces the designer's "XML" captions. AddPw,
 * WriteXml and ReadXml each catch every exception from the control and discard it, so the caller
 * never learns that a call failed.
 */
namespace Common.Panels
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;
    using System.ComponentModel;
    using Common;
    using System.Xml;

    /// <summary>
    /// Panel XML is a tool window. It shows the structure of the edit project file
    /// in a xml-file .
    /// </summary>
    public class Panel_XML : ToolWindow
    {
        private Common.Controls.XMLControl XMLControl1;
        private IContainer components = null;

        /// <summary>
        /// Create Panel_XML.
        /// </summary>
        public Panel_XML()
        {
            InitializeComponent();
        }

        private void Panel_XML_Load(object sender, EventArgs e)
        {
            TabText = Resource.GetString("IDS_Panel_XML");
            Text = Resource.GetString("IDS_Panel_XML");
            // The panel's own sender and event arguments are passed on, so the control's handler
            // receives this panel as sender.
            XMLControl1.XMLControl_Load(sender, e);
        }

        /// <summary>
        /// Pass the limit-password and mode on to the XML control.
        /// </summary>
        /// <param name="parPassword">limit-password</param>
        /// <param name="parMode">mode</param>
        public void AddPw(string parPassword, XmlMode parMode)
        {
            try
            {
                XMLControl1.AddPw(parPassword, parMode);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Write XML.
        /// </summary>
        /// <param name="writer">writer</param>
        public override void WriteXml(Common.XmlWriter writer)
        {
            try
            {
                XMLControl1.WriteXml(writer);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Read XML.
        /// </summary>
        /// <param name="reader">reader</param>
        public override void ReadXml(Common.XmlReader reader)
        {
            try
            {
                XMLControl1.ReadXml(reader);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the field stays null and only
            // base.Dispose takes effect.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Panel_XML));
            this.XMLControl1 = new Common.Controls.XMLControl();
            this.SuspendLayout();
            // 
            // XMLControl1
            // 
            this.XMLControl1.AutoSize = true;
            this.XMLControl1.BackColor = System.Drawing.Color.Transparent;
            this.XMLControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.XMLControl1.Location = new System.Drawing.Point(0, 0);
            this.XMLControl1.Name = "XMLControl1";
            this.XMLControl1.Size = new System.Drawing.Size(515, 389);
            this.XMLControl1.TabIndex = 0;
            // 
            // Panel_XML
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(515, 389);
            this.Controls.Add(this.XMLControl1);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Panel_Xml";
            this.TabText = "XML";
            this.Text = "XML";
            this.Load += new System.EventHandler(this.Panel_XML_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

/*
 * Docked tool window that hosts a single CompileControl filling its client area and forwards
 * layout clearing and application shutdown to it. The constructor taking OelData hands that data
 * to the control right after the designer builds it. The window also keeps a DALI unit reference,
 * set through SetDaliUnit or the DaliUnit property.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using DaliCommunication;

using Professional;
using Common.Controls;
using Common;
using DaliProfessional.DaliProfessional.Controls;
using System.ComponentModel;
using Oel;

namespace DaliProfessional_Common.Panels
{
    /// <summary>
    /// compile panel
    /// </summary>
    public class PanelCompile : ToolWindow
    {
        private CompileControl compileControl1;

        DaliUnit_BaseExtended daliUnit = null;

        private System.ComponentModel.IContainer components = null;

        #region "constructor"

        public PanelCompile()
        {
            InitializeComponent();
        }


        /// <summary>
        /// InitializeComponent must run first because compileControl1 is only created there, so
        /// assigning OelData before it would reach a null field.
        /// </summary>
        public PanelCompile(OelData oelData)
        {
            InitializeComponent();
            compileControl1.OelData = oelData;
        }
        #endregion

        #region "page specified interface implementation"
        public override void ClearLayout()
        {
            compileControl1.ClearLayout();
        }
        #endregion

        #region "page specific interface"
        public DaliUnit_BaseExtended DaliUnit
        {
            get { return daliUnit; }
            set { daliUnit = value; }

        }
        #endregion


        public override void SetDaliUnit(DaliUnit_Base parDaliUnit)
        {
            try
            {
                // The as cast yields null for a unit that is not a DaliUnit_BaseExtended, so such
                // a unit clears the stored reference rather than keeping the previous one.
                daliUnit = parDaliUnit as DaliUnit_BaseExtended;
            }
            catch { }
        }


        private void PanelCompile_Load(object sender, EventArgs e)
        {
            try
            {
                // Replaces the designer's fixed Compile caption with the localized string on both
                // the tab and the window.
                TabText = Resource.GetString("IDS_Panel_Compile");
                Text = Resource.GetString("IDS_Panel_Compile");
            }
            catch { }
        }

        public override void ApplicationIsClosing()
        {
            compileControl1.ApplicationIsClosing();
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }


        #region "Component Designer generated code"
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelCompile));
            this.compileControl1 = new DaliProfessional.DaliProfessional.Controls.CompileControl();
            this.SuspendLayout();
            // 
            // compileControl1
            // 
            this.compileControl1.AutoScroll = true;
            this.compileControl1.BackColor = System.Drawing.Color.Transparent;
            this.compileControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.compileControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compileControl1.Location = new System.Drawing.Point(0, 0);
            this.compileControl1.Name = "compileControl1";
            this.compileControl1.Size = new System.Drawing.Size(352, 365);
            this.compileControl1.TabIndex = 0;
            // 
            // PanelCompile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(352, 365);
            this.Controls.Add(this.compileControl1);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PanelCompile";
            this.TabText = "Compile";
            this.Text = "Compile";
            this.Load += new System.EventHandler(this.PanelCompile_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

    }
}

/*
 * Builds the control's layout: an anchored, centered text box whose context menu holds checkable
 * format items, a separator and a mask item, each wired to its click handler, while the text box's
 * key, leave and mouse events feed input handling.
 */
using SYROVIO.LMS.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
namespace Common.Controls {
    public partial class ByteControl {
        System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox text;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItemDecimal;
        private System.Windows.Forms.ToolStripMenuItem menuItemHex;
        private System.Windows.Forms.ToolStripMenuItem menuItemBinary;
        private System.Windows.Forms.ToolStripSeparator toolStripSeperator;
        private System.Windows.Forms.ToolStripMenuItem menuItemMask;
        private System.Windows.Forms.ToolStripMenuItem menuItemAddress;
        private System.Windows.Forms.ToolStripMenuItem menuItemPercent;
        private System.Windows.Forms.ToolStripMenuItem menuItemFadeRate;
        private System.Windows.Forms.ToolStripMenuItem menuItemFadeTime;
        /// <summary>
        /// The context menu is created with the components container as its owner, so disposing the
        /// container also releases it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The constructor calls this before it touches any menu item or the text box.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.text = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemPercent = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFadeRate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFadeTime = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDecimal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHex = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemBinary = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemMask = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // text
            //
            this.text.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.text.BackColor = System.Drawing.Color.White;
            this.text.ContextMenuStrip = this.contextMenuStrip;
            this.text.Location = new System.Drawing.Point(0, 0);
            this.text.Name = "text";
            this.text.Size = new System.Drawing.Size(82, 20);
            this.text.TabIndex = 1;
            this.text.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.text.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_KeyDown);
            this.text.Leave += new System.EventHandler(this.text_Leave);
            this.text.MouseDown += new System.Windows.Forms.MouseEventHandler(this.text_MouseDown);
            this.text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_KeyPress);
            //
            // contextMenuStrip
            //
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemPercent,
            this.menuItemFadeRate,
            this.menuItemFadeTime,
            this.menuItemDecimal,
            this.menuItemHex,
            this.menuItemBinary,
            this.menuItemAddress,
            this.toolStripSeperator,
            this.menuItemMask});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(136, 186);
            //
            // menuItemPercent
            //
            this.menuItemPercent.CheckOnClick = true;
            this.menuItemPercent.Name = "menuItemPercent";
            this.menuItemPercent.Size = new System.Drawing.Size(135, 22);
            this.menuItemPercent.Text = "Level %";
            this.menuItemPercent.Click += new System.EventHandler(this.MenuItemPercent_Click);
            //
            // menuItemFadeRate
            //
            this.menuItemFadeRate.CheckOnClick = true;
            this.menuItemFadeRate.Name = "menuItemFadeRate";
            this.menuItemFadeRate.Size = new System.Drawing.Size(135, 22);
            this.menuItemFadeRate.Text = "Fade Rate";
            this.menuItemFadeRate.Click += new System.EventHandler(this.menuItemFadeRate_Click);
            //
            // menuItemFadeTime
            //
            this.menuItemFadeTime.CheckOnClick = true;
            this.menuItemFadeTime.Name = "menuItemFadeTime";
            this.menuItemFadeTime.Size = new System.Drawing.Size(135, 22);
            this.menuItemFadeTime.Text = "Fade Time";
            this.menuItemFadeTime.Click += new System.EventHandler(this.menuItemFadeTime_Click);
            //
            // menuItemDecimal
            //
            this.menuItemDecimal.CheckOnClick = true;
            this.menuItemDecimal.Name = "menuItemDecimal";
            this.menuItemDecimal.Size = new System.Drawing.Size(135, 22);
            this.menuItemDecimal.Text = "Decimal";
            this.menuItemDecimal.Click += new System.EventHandler(this.MenuItemDecimal_Click);
            //
            // menuItemHex
            //
            this.menuItemHex.CheckOnClick = true;
            this.menuItemHex.Name = "menuItemHex";
            this.menuItemHex.Size = new System.Drawing.Size(135, 22);
            this.menuItemHex.Text = "Hex";
            this.menuItemHex.Click += new System.EventHandler(this.MenuItemHex_Click);
            //
            // menuItemBinary
            //
            this.menuItemBinary.CheckOnClick = true;
            this.menuItemBinary.Name = "menuItemBinary";
            this.menuItemBinary.Size = new System.Drawing.Size(135, 22);
            this.menuItemBinary.Text = "Binary";
            this.menuItemBinary.Click += new System.EventHandler(this.MenuItemBinary_Click);
            //
            // menuItemAddress
            //
            this.menuItemAddress.CheckOnClick = true;
            this.menuItemAddress.Name = "menuItemAddress";
            this.menuItemAddress.Size = new System.Drawing.Size(135, 22);
            this.menuItemAddress.Text = "Address";
            this.menuItemAddress.Click += new System.EventHandler(this.MenuItemAddress_Click);
            //
            // toolStripSeperator
            //
            this.toolStripSeperator.Name = "toolStripSeperator";
            this.toolStripSeperator.Size = new System.Drawing.Size(132, 6);
            //
            // menuItemMask
            //
            this.menuItemMask.CheckOnClick = true;
            this.menuItemMask.Name = "menuItemMask";
            this.menuItemMask.Size = new System.Drawing.Size(135, 22);
            this.menuItemMask.Text = "MASK";
            this.menuItemMask.Click += new System.EventHandler(this.MenuItemMask_Click);
            //
            // ByteControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.text);
            this.MinimumSize = new System.Drawing.Size(20, 20);
            this.Name = "ByteControl";
            this.Size = new System.Drawing.Size(82, 20);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

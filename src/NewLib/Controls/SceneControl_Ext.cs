/*
 * Creates and lays out the control's child widgets and wires their events to the handlers in the
 * other part of the class. Both combos, the name box, the tree and the three sliders raise events
 * that reach those handlers; the tree uses an image list keyed by file name for node icons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewLib.Controls {
	partial class SceneControl {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			// Only managed resources held by the container are released, and only on an explicit
			// dispose.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SceneControl));
			this.imglTreeview = new System.Windows.Forms.ImageList(this.components);
			this.panel_SceneTopControls = new System.Windows.Forms.FlowLayoutPanel();
			this.label_FunctionTitle = new System.Windows.Forms.Label();
			this.comboBox_Function = new ComboBoxEx();
			this.label_SceneTitle = new System.Windows.Forms.Label();
			this.comboBox_Scene = new ComboBoxEx();
			this.label_NameTitle = new System.Windows.Forms.Label();
			this.textBox_SceneName = new Common.Controls.TextBoxEx();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel_Title = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.SliderRGB_Scene = new SliderRGB();
			this.SliderTuneableWhite_SceneValueColorTemperature = new SliderTuneableWhite();
			this.SliderEdit_SceneValueBrightness = new SliderEdit();
			this.tv_SceneBallasts = new Common.Controls.TreeViewEx();
			this.panel_SceneTopControls.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// imglTreeview
			// 
			for (int i = 0; i < 26; i++) this.imglTreeview.Images.Add(new System.Drawing.Bitmap(16, 16)); // blank images: the resources hold no image stream
			this.imglTreeview.TransparentColor = System.Drawing.Color.Transparent;
			this.imglTreeview.Images.SetKeyName(0, "TreeLeaf.png");
			this.imglTreeview.Images.SetKeyName(1, "TreeCode.png");
			this.imglTreeview.Images.SetKeyName(2, "TreeRoot.png");
			this.imglTreeview.Images.SetKeyName(3, "DataTable16.png");
			this.imglTreeview.Images.SetKeyName(4, "ok16.png");
			this.imglTreeview.Images.SetKeyName(5, "DataTable16.png");
			this.imglTreeview.Images.SetKeyName(6, "Warning16.png");
			this.imglTreeview.Images.SetKeyName(7, "SeriousWarning16.png");
			this.imglTreeview.Images.SetKeyName(8, "Error16.png");
			this.imglTreeview.Images.SetKeyName(9, "Blocked16.png");
			this.imglTreeview.Images.SetKeyName(10, "Home16.png");
			this.imglTreeview.Images.SetKeyName(11, "Sun16.png");
			this.imglTreeview.Images.SetKeyName(12, "Units16.png");
			this.imglTreeview.Images.SetKeyName(13, "Coupler16.png");
			this.imglTreeview.Images.SetKeyName(14, "Room16.png");
			this.imglTreeview.Images.SetKeyName(15, "Ledgreen16.png");
			this.imglTreeview.Images.SetKeyName(16, "Ledred16.png");
			this.imglTreeview.Images.SetKeyName(17, "Ledorange16.png");
			this.imglTreeview.Images.SetKeyName(18, "Ledblue16.png");
			this.imglTreeview.Images.SetKeyName(19, "Ledlightblue16.png");
			this.imglTreeview.Images.SetKeyName(20, "Ledlightgreen16.png");
			this.imglTreeview.Images.SetKeyName(21, "Ledpurple16.png");
			this.imglTreeview.Images.SetKeyName(22, "Ledyellow16.png");
			this.imglTreeview.Images.SetKeyName(23, "Ledlightgray16.png");
			this.imglTreeview.Images.SetKeyName(24, "LedBlack16.png");
			this.imglTreeview.Images.SetKeyName(25, "LedBlack162.png");
			// 
			// panel_SceneTopControls
			// 
			this.panel_SceneTopControls.AutoSize = true;
			this.panel_SceneTopControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel_SceneTopControls.Controls.Add(this.label_FunctionTitle);
			this.panel_SceneTopControls.Controls.Add(this.comboBox_Function);
			this.panel_SceneTopControls.Controls.Add(this.label_SceneTitle);
			this.panel_SceneTopControls.Controls.Add(this.comboBox_Scene);
			this.panel_SceneTopControls.Controls.Add(this.label_NameTitle);
			this.panel_SceneTopControls.Controls.Add(this.textBox_SceneName);
			this.panel_SceneTopControls.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel_SceneTopControls.Location = new System.Drawing.Point(0, 25);
			this.panel_SceneTopControls.Name = "panel_SceneTopControls";
			this.panel_SceneTopControls.Size = new System.Drawing.Size(1878, 27);
			this.panel_SceneTopControls.TabIndex = 13;
			// 
			// label_FunctionTitle
			// 
			this.label_FunctionTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label_FunctionTitle.AutoSize = true;
			this.label_FunctionTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_FunctionTitle.ForeColor = System.Drawing.Color.Black;
			this.label_FunctionTitle.Location = new System.Drawing.Point(3, 7);
			this.label_FunctionTitle.Name = "label_FunctionTitle";
			this.label_FunctionTitle.Size = new System.Drawing.Size(56, 13);
			this.label_FunctionTitle.TabIndex = 13;
			this.label_FunctionTitle.Text = "Function";
			// 
			// comboBox_Function
			// 
			this.comboBox_Function.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.comboBox_Function.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Function.FormattingEnabled = true;
			this.comboBox_Function.Location = new System.Drawing.Point(65, 3);
			this.comboBox_Function.Name = "comboBox_Function";
			this.comboBox_Function.Size = new System.Drawing.Size(190, 21);
			this.comboBox_Function.TabIndex = 12;
			this.comboBox_Function.SelectedIndexChanged += new System.EventHandler(this.comboBox_Function_SelectedIndexChanged);
			// 
			// label_SceneTitle
			// 
			this.label_SceneTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label_SceneTitle.AutoSize = true;
			this.label_SceneTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_SceneTitle.ForeColor = System.Drawing.Color.Black;
			this.label_SceneTitle.Location = new System.Drawing.Point(261, 7);
			this.label_SceneTitle.Name = "label_SceneTitle";
			this.label_SceneTitle.Size = new System.Drawing.Size(43, 13);
			this.label_SceneTitle.TabIndex = 11;
			this.label_SceneTitle.Text = "Scene";
			// 
			// comboBox_Scene
			// 
			this.comboBox_Scene.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.comboBox_Scene.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Scene.FormattingEnabled = true;
			this.comboBox_Scene.Location = new System.Drawing.Point(310, 3);
			this.comboBox_Scene.Name = "comboBox_Scene";
			this.comboBox_Scene.Size = new System.Drawing.Size(190, 21);
			this.comboBox_Scene.TabIndex = 4;
			this.comboBox_Scene.SelectedIndexChanged += new System.EventHandler(this.comboBox_Scene_SelectedIndexChanged);
			// 
			// label_NameTitle
			// 
			this.label_NameTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label_NameTitle.AutoSize = true;
			this.label_NameTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_NameTitle.ForeColor = System.Drawing.Color.Black;
			this.label_NameTitle.Location = new System.Drawing.Point(506, 7);
			this.label_NameTitle.Name = "label_NameTitle";
			this.label_NameTitle.Size = new System.Drawing.Size(39, 13);
			this.label_NameTitle.TabIndex = 16;
			this.label_NameTitle.Text = "Name";
			// 
			// textBox_SceneName
			// 
			this.textBox_SceneName.Location = new System.Drawing.Point(551, 3);
			this.textBox_SceneName.Name = "textBox_SceneName";
			this.textBox_SceneName.Size = new System.Drawing.Size(177, 20);
			this.textBox_SceneName.TabIndex = 15;
			this.textBox_SceneName.ValueChanged += new System.EventHandler(this.textBox_SceneName_ValueChanged);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel_Title});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1878, 25);
			this.toolStrip1.TabIndex = 14;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripLabel_Title
			// 
			this.toolStripLabel_Title.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.toolStripLabel_Title.Name = "toolStripLabel_Title";
			this.toolStripLabel_Title.Size = new System.Drawing.Size(32, 22);
			this.toolStripLabel_Title.Text = "Title";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoScroll = true;
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.SliderRGB_Scene, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.SliderTuneableWhite_SceneValueColorTemperature, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.SliderEdit_SceneValueBrightness, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.tv_SceneBallasts, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 52);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 557F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(1878, 570);
			this.tableLayoutPanel1.TabIndex = 16;
			// 
			// SliderRGB_Scene
			// 
			this.SliderRGB_Scene.AutoSize = true;
			this.SliderRGB_Scene.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.SliderRGB_Scene.BackColor = System.Drawing.Color.Transparent;
			this.SliderRGB_Scene.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SliderRGB_Scene.DontChange = System.Windows.Forms.CheckState.Unchecked;
			this.SliderRGB_Scene.Location = new System.Drawing.Point(721, 3);
			this.SliderRGB_Scene.MinimumSize = new System.Drawing.Size(200, 100);
			this.SliderRGB_Scene.Name = "SliderRGB_Scene";
			this.SliderRGB_Scene.Selected = false;
			this.SliderRGB_Scene.ShowDontChange = false;
			this.SliderRGB_Scene.Size = new System.Drawing.Size(240, 564);
			this.SliderRGB_Scene.TabIndex = 0;
			this.SliderRGB_Scene.Title = "";
			this.SliderRGB_Scene.ValueBlueNoEvent = 0D;
			this.SliderRGB_Scene.ValueGreenNoEvent = 0D;
			this.SliderRGB_Scene.ValueRedNoEvent = 0D;
			this.SliderRGB_Scene.ValueChanged += new SliderRGB.SliderRGBValueChangedEventHandler(this.SliderRGB_Scene_ValueChanged);
			// 
			// SliderTuneableWhite_SceneValueColorTemperature
			// 
			this.SliderTuneableWhite_SceneValueColorTemperature.AutoSize = true;
			this.SliderTuneableWhite_SceneValueColorTemperature.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.SliderTuneableWhite_SceneValueColorTemperature.BackColor = System.Drawing.Color.Transparent;
			this.SliderTuneableWhite_SceneValueColorTemperature.ColorMax = System.Drawing.Color.Yellow;
			this.SliderTuneableWhite_SceneValueColorTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SliderTuneableWhite_SceneValueColorTemperature.DontChange = System.Windows.Forms.CheckState.Unchecked;
			this.SliderTuneableWhite_SceneValueColorTemperature.Location = new System.Drawing.Point(515, 3);
			this.SliderTuneableWhite_SceneValueColorTemperature.MinimumSize = new System.Drawing.Size(200, 100);
			this.SliderTuneableWhite_SceneValueColorTemperature.Name = "SliderTuneableWhite_SceneValueColorTemperature";
			this.SliderTuneableWhite_SceneValueColorTemperature.Selected = false;
			this.SliderTuneableWhite_SceneValueColorTemperature.ShowDontChange = false;
			this.SliderTuneableWhite_SceneValueColorTemperature.Size = new System.Drawing.Size(200, 564);
			this.SliderTuneableWhite_SceneValueColorTemperature.TabIndex = 0;
			this.SliderTuneableWhite_SceneValueColorTemperature.Title = "";
			this.SliderTuneableWhite_SceneValueColorTemperature.Value = 1300D;
			this.SliderTuneableWhite_SceneValueColorTemperature.ValueNoEvent = 1300D;
			this.SliderTuneableWhite_SceneValueColorTemperature.ValueChanged += new SliderTuneableWhite.SliderTuneableWhiteValueChangedEventHandler(this.SliderTuneableWhite_SceneValueColorTemperature_ValueChanged);
			// 
			// SliderEdit_SceneValueBrightness
			// 
			this.SliderEdit_SceneValueBrightness.AutoSize = true;
			this.SliderEdit_SceneValueBrightness.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.SliderEdit_SceneValueBrightness.BackColor = System.Drawing.Color.Transparent;
			this.SliderEdit_SceneValueBrightness.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SliderEdit_SceneValueBrightness.DontChange = System.Windows.Forms.CheckState.Unchecked;
			this.SliderEdit_SceneValueBrightness.Location = new System.Drawing.Point(309, 3);
			this.SliderEdit_SceneValueBrightness.Maximum = 100;
			this.SliderEdit_SceneValueBrightness.MinimumSize = new System.Drawing.Size(200, 100);
			this.SliderEdit_SceneValueBrightness.Name = "SliderEdit_SceneValueBrightness";
			this.SliderEdit_SceneValueBrightness.Selected = false;
			this.SliderEdit_SceneValueBrightness.ShowDontChange = false;
			this.SliderEdit_SceneValueBrightness.Size = new System.Drawing.Size(200, 564);
			this.SliderEdit_SceneValueBrightness.TabIndex = 0;
			this.SliderEdit_SceneValueBrightness.Title = "";
			this.SliderEdit_SceneValueBrightness.ValueNoEvent = 0D;
			this.SliderEdit_SceneValueBrightness.ValueChanged += new SliderEdit.SliderEditValueChangedEventHandler(this.SliderEdit_ValueBrightness_ValueChanged);
			// 
			// tv_SceneBallasts
			// 
			this.tv_SceneBallasts.BackColor = System.Drawing.Color.White;
			this.tv_SceneBallasts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tv_SceneBallasts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tv_SceneBallasts.FullRowSelect = true;
			this.tv_SceneBallasts.HideSelection = false;
			this.tv_SceneBallasts.ImageIndex = 0;
			this.tv_SceneBallasts.ImageList = this.imglTreeview;
			this.tv_SceneBallasts.Location = new System.Drawing.Point(3, 3);
			this.tv_SceneBallasts.MinimumSize = new System.Drawing.Size(300, 2);
			this.tv_SceneBallasts.Name = "tv_SceneBallasts";
			this.tv_SceneBallasts.SelectedImageIndex = 0;
			this.tv_SceneBallasts.SelectedNodeEx = null;
			this.tv_SceneBallasts.Size = new System.Drawing.Size(300, 564);
			this.tv_SceneBallasts.TabIndex = 1;
			this.tv_SceneBallasts.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_SceneBallasts_BeforeSelect);
			// 
			// SceneControl
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.panel_SceneTopControls);
			this.Controls.Add(this.toolStrip1);
			this.Name = "SceneControl";
			this.Size = new System.Drawing.Size(1878, 622);
			this.Load += new System.EventHandler(this.SceneControl_Load);
			this.panel_SceneTopControls.ResumeLayout(false);
			this.panel_SceneTopControls.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		/// <summary>
		/// Child controls created by InitializeComponent and read and written directly by the
		/// handlers in the other part of the class.
		/// </summary>
		private ComboBoxEx comboBox_Scene;
		private Common.Controls.TreeViewEx tv_SceneBallasts;
		private SliderEdit SliderEdit_SceneValueBrightness;
		private SliderTuneableWhite SliderTuneableWhite_SceneValueColorTemperature;
		private SliderRGB SliderRGB_Scene;
		private FlowLayoutPanel panel_SceneTopControls;
		private ImageList imglTreeview;
		private ToolStrip toolStrip1;
		private TableLayoutPanel tableLayoutPanel1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripLabel toolStripLabel_Title;
		private Label label_SceneTitle;
		private Label label_FunctionTitle;
		private ComboBoxEx comboBox_Function;
		private Label label_NameTitle;
		private Common.Controls.TextBoxEx textBox_SceneName;
	}
}

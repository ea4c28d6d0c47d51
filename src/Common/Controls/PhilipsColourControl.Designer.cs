namespace Common.Controls
{
	partial class PhilipsColourControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tab = new System.Windows.Forms.TabControl();
			this.tab_xy = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btn_RecallScene2 = new System.Windows.Forms.Button();
			this.btn_Set_Scene2 = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.combo_Scene2 = new System.Windows.Forms.ComboBox();
			this.label19 = new System.Windows.Forms.Label();
			this.colorTempControl_Scene2 = new Common.Controls.ColorTempControl();
			this.label21 = new System.Windows.Forms.Label();
			this.btn_RecallScene = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.btn_Set_Scene = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.byteControl_SceneLevel = new Common.Controls.ByteControl();
			this.label116 = new System.Windows.Forms.Label();
			this.combo_Scene = new System.Windows.Forms.ComboBox();
			this.btn_Query_Scene = new System.Windows.Forms.Button();
			this.label115 = new System.Windows.Forms.Label();
			this.colorTempControl_Scene = new Common.Controls.ColorTempControl();
			this.label6 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tab_DirectControl = new System.Windows.Forms.TabPage();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.btn_StorePhysMaxMired = new System.Windows.Forms.Button();
			this.btn_StorePhysMinMired = new System.Windows.Forms.Button();
			this.colorTempControl_MaxMired = new Common.Controls.ColorTempControl();
			this.btn_QueryPhysMaxMired = new System.Windows.Forms.Button();
			this.colorTempControl_PhysMaxMired = new Common.Controls.ColorTempControl();
			this.btn_QueryPhysMinMired = new System.Windows.Forms.Button();
			this.colorTempControl_MinMired = new Common.Controls.ColorTempControl();
			this.label51 = new System.Windows.Forms.Label();
			this.colorTempControl_PhysMinMired = new Common.Controls.ColorTempControl();
			this.label28 = new System.Windows.Forms.Label();
			this.btn_QueryMaxMired = new System.Windows.Forms.Button();
			this.btn_StoreMaxMired = new System.Windows.Forms.Button();
			this.label26 = new System.Windows.Forms.Label();
			this.btn_QueryMinMired = new System.Windows.Forms.Button();
			this.btn_StoreMinMired = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.btn_TStepUp = new System.Windows.Forms.Button();
			this.btn_TStepDown = new System.Windows.Forms.Button();
			this.colorTempControl_Mired = new Common.Controls.ColorTempControl();
			this.label4 = new System.Windows.Forms.Label();
			this.btn_QueryMired = new System.Windows.Forms.Button();
			this.btn_StoreMired = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.tab.SuspendLayout();
			this.tab_xy.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tab_DirectControl.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.SuspendLayout();
			// 
			// tab
			// 
			this.tab.Controls.Add(this.tab_xy);
			this.tab.Controls.Add(this.tab_DirectControl);
			this.tab.Location = new System.Drawing.Point(0, 0);
			this.tab.Multiline = true;
			this.tab.Name = "tab";
			this.tab.SelectedIndex = 0;
			this.tab.Size = new System.Drawing.Size(424, 344);
			this.tab.TabIndex = 186;
			// 
			// tab_xy
			// 
			this.tab_xy.Controls.Add(this.label14);
			this.tab_xy.Controls.Add(this.label13);
			this.tab_xy.Controls.Add(this.groupBox1);
			this.tab_xy.Location = new System.Drawing.Point(4, 22);
			this.tab_xy.Name = "tab_xy";
			this.tab_xy.Padding = new System.Windows.Forms.Padding(3);
			this.tab_xy.Size = new System.Drawing.Size(416, 318);
			this.tab_xy.TabIndex = 8;
			this.tab_xy.Text = "Colour Scenen";
			this.tab_xy.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btn_RecallScene2);
			this.groupBox1.Controls.Add(this.btn_Set_Scene2);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.combo_Scene2);
			this.groupBox1.Controls.Add(this.label19);
			this.groupBox1.Controls.Add(this.colorTempControl_Scene2);
			this.groupBox1.Controls.Add(this.label21);
			this.groupBox1.Controls.Add(this.btn_RecallScene);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.btn_Set_Scene);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.byteControl_SceneLevel);
			this.groupBox1.Controls.Add(this.label116);
			this.groupBox1.Controls.Add(this.combo_Scene);
			this.groupBox1.Controls.Add(this.btn_Query_Scene);
			this.groupBox1.Controls.Add(this.label115);
			this.groupBox1.Controls.Add(this.colorTempControl_Scene);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Location = new System.Drawing.Point(4, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 120);
			this.groupBox1.TabIndex = 213;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Colour Temperature Scene";
			// 
			// btn_RecallScene2
			// 
			this.btn_RecallScene2.Location = new System.Drawing.Point(120, 144);
			this.btn_RecallScene2.Name = "btn_RecallScene2";
			this.btn_RecallScene2.Size = new System.Drawing.Size(44, 21);
			this.btn_RecallScene2.TabIndex = 234;
			this.btn_RecallScene2.Text = "GoTo";
			this.btn_RecallScene2.Visible = false;
			this.btn_RecallScene2.Click += new System.EventHandler(this.btn_RecallScene2_Click);
			// 
			// btn_Set_Scene2
			// 
			this.btn_Set_Scene2.Location = new System.Drawing.Point(352, 144);
			this.btn_Set_Scene2.Name = "btn_Set_Scene2";
			this.btn_Set_Scene2.Size = new System.Drawing.Size(44, 21);
			this.btn_Set_Scene2.TabIndex = 218;
			this.btn_Set_Scene2.Text = "-->";
			this.btn_Set_Scene2.Visible = false;
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label15.Location = new System.Drawing.Point(188, 144);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(44, 20);
			this.label15.TabIndex = 229;
			this.label15.Text = "T:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label15.Visible = false;
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label18.Location = new System.Drawing.Point(16, 144);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(44, 20);
			this.label18.TabIndex = 225;
			this.label18.Text = "Scene:";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label18.Visible = false;
			// 
			// combo_Scene2
			// 
			this.combo_Scene2.Location = new System.Drawing.Point(64, 144);
			this.combo_Scene2.Name = "combo_Scene2";
			this.combo_Scene2.Size = new System.Drawing.Size(44, 21);
			this.combo_Scene2.TabIndex = 221;
			this.combo_Scene2.Visible = false;
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label19.Location = new System.Drawing.Point(12, 148);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(180, 12);
			this.label19.TabIndex = 224;
			this.label19.Visible = false;
			// 
			// colorTempControl_Scene2
			// 
			this.colorTempControl_Scene2.ClearTextBackColor = System.Drawing.Color.DarkGray;
			this.colorTempControl_Scene2.ColorTemperatur = 2500;
			this.colorTempControl_Scene2.DefaultMired = ((ushort)(400));
			this.colorTempControl_Scene2.Dtr = ((byte)(144));
			this.colorTempControl_Scene2.Dtr1 = ((byte)(1));
			this.colorTempControl_Scene2.Dtr2 = ((byte)(0));
			this.colorTempControl_Scene2.High = ((byte)(1));
			this.colorTempControl_Scene2.InputMask = true;
			this.colorTempControl_Scene2.InputMaskEnable = true;
			this.colorTempControl_Scene2.InputMode = Common.Controls.TypColorTempControlInputMode.ColorTemperature;
			this.colorTempControl_Scene2.InvalidTextBackColor = System.Drawing.Color.LightBlue;
			this.colorTempControl_Scene2.Location = new System.Drawing.Point(236, 144);
			this.colorTempControl_Scene2.Low = ((byte)(144));
			this.colorTempControl_Scene2.MaximumSize = new System.Drawing.Size(150, 200);
			this.colorTempControl_Scene2.MaxMired = ((ushort)(65534));
			this.colorTempControl_Scene2.MinimumSize = new System.Drawing.Size(20, 20);
			this.colorTempControl_Scene2.MinMired = ((ushort)(1));
			this.colorTempControl_Scene2.Mired = ((ushort)(400));
			this.colorTempControl_Scene2.Name = "colorTempControl_Scene2";
			this.colorTempControl_Scene2.ReadOnly = false;
			this.colorTempControl_Scene2.Size = new System.Drawing.Size(84, 20);
			this.colorTempControl_Scene2.TabIndex = 219;
			this.colorTempControl_Scene2.TextBackColor = System.Drawing.Color.White;
			this.colorTempControl_Scene2.Visible = false;
			// 
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label21.Location = new System.Drawing.Point(320, 148);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(80, 12);
			this.label21.TabIndex = 231;
			this.label21.Visible = false;
			// 
			// btn_RecallScene
			// 
			this.btn_RecallScene.Location = new System.Drawing.Point(120, 56);
			this.btn_RecallScene.Name = "btn_RecallScene";
			this.btn_RecallScene.Size = new System.Drawing.Size(44, 21);
			this.btn_RecallScene.TabIndex = 217;
			this.btn_RecallScene.Text = "GoTo";
			this.btn_RecallScene.Click += new System.EventHandler(this.btn_RecallScene_Click);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label10.Location = new System.Drawing.Point(172, 40);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(12, 52);
			this.label10.TabIndex = 216;
			// 
			// btn_Set_Scene
			// 
			this.btn_Set_Scene.Location = new System.Drawing.Point(352, 56);
			this.btn_Set_Scene.Name = "btn_Set_Scene";
			this.btn_Set_Scene.Size = new System.Drawing.Size(44, 21);
			this.btn_Set_Scene.TabIndex = 169;
			this.btn_Set_Scene.Text = "-->";
			this.btn_Set_Scene.Click += new System.EventHandler(this.btn_Set_Scene_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label3.Location = new System.Drawing.Point(328, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(12, 52);
			this.label3.TabIndex = 215;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label8.Location = new System.Drawing.Point(188, 36);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(44, 20);
			this.label8.TabIndex = 215;
			this.label8.Text = "T:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label7.Location = new System.Drawing.Point(188, 76);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(44, 20);
			this.label7.TabIndex = 214;
			this.label7.Text = "Level:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label1.Location = new System.Drawing.Point(316, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 12);
			this.label1.TabIndex = 214;
			// 
			// byteControl_SceneLevel
			// 
			this.byteControl_SceneLevel.BackColor = System.Drawing.Color.Transparent;
			this.byteControl_SceneLevel.ChangeByOption = Common.Controls.ByteControl.TypeChangeByOption.nothing;
			this.byteControl_SceneLevel.ClearTextBackColor = System.Drawing.Color.DarkGray;
			this.byteControl_SceneLevel.DefaultWert = 0;
			this.byteControl_SceneLevel.IgnoreInvalidValues = false;
			this.byteControl_SceneLevel.InputFilter = Common.Controls.TypByteFormatInputFilter.DecimalHexPercent;
			this.byteControl_SceneLevel.InputMask = true;
			this.byteControl_SceneLevel.InputMaskEnable = true;
			this.byteControl_SceneLevel.InputMode = Common.Controls.TypByteFormatInputMode.Percent;
			this.byteControl_SceneLevel.InvalidTextBackColor = System.Drawing.Color.LightBlue;
			this.byteControl_SceneLevel.Location = new System.Drawing.Point(240, 76);
			this.byteControl_SceneLevel.MaximumSize = new System.Drawing.Size(150, 20);
			this.byteControl_SceneLevel.MaxWert = ((byte)(255));
			this.byteControl_SceneLevel.MinimumSize = new System.Drawing.Size(20, 20);
			this.byteControl_SceneLevel.MinWert = ((byte)(0));
			this.byteControl_SceneLevel.Name = "byteControl_SceneLevel";
			this.byteControl_SceneLevel.ReadOnly = false;
			this.byteControl_SceneLevel.ShowDisableForMask = false;
			this.byteControl_SceneLevel.ShowInvalid = false;
			this.byteControl_SceneLevel.Size = new System.Drawing.Size(76, 20);
			this.byteControl_SceneLevel.StartWithOne = false;
			this.byteControl_SceneLevel.TabIndex = 181;
			this.byteControl_SceneLevel.TextBackColor = System.Drawing.Color.White;
			this.byteControl_SceneLevel.Valid = false;
			this.byteControl_SceneLevel.ValidEnable = false;
			this.byteControl_SceneLevel.Wert = ((byte)(0));
			// 
			// label116
			// 
			this.label116.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label116.Location = new System.Drawing.Point(16, 56);
			this.label116.Name = "label116";
			this.label116.Size = new System.Drawing.Size(44, 20);
			this.label116.TabIndex = 184;
			this.label116.Text = "Scene:";
			this.label116.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// combo_Scene
			// 
			this.combo_Scene.Location = new System.Drawing.Point(64, 56);
			this.combo_Scene.Name = "combo_Scene";
			this.combo_Scene.Size = new System.Drawing.Size(44, 21);
			this.combo_Scene.TabIndex = 179;
			// 
			// btn_Query_Scene
			// 
			this.btn_Query_Scene.Location = new System.Drawing.Point(116, 24);
			this.btn_Query_Scene.Name = "btn_Query_Scene";
			this.btn_Query_Scene.Size = new System.Drawing.Size(44, 21);
			this.btn_Query_Scene.TabIndex = 180;
			this.btn_Query_Scene.Text = "?";
			this.btn_Query_Scene.Visible = false;
			this.btn_Query_Scene.Click += new System.EventHandler(this.btn_Query_Scene_Click);
			// 
			// label115
			// 
			this.label115.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label115.Location = new System.Drawing.Point(12, 60);
			this.label115.Name = "label115";
			this.label115.Size = new System.Drawing.Size(172, 12);
			this.label115.TabIndex = 183;
			// 
			// colorTempControl_Scene
			// 
			this.colorTempControl_Scene.ClearTextBackColor = System.Drawing.Color.DarkGray;
			this.colorTempControl_Scene.ColorTemperatur = 2500;
			this.colorTempControl_Scene.DefaultMired = ((ushort)(400));
			this.colorTempControl_Scene.Dtr = ((byte)(144));
			this.colorTempControl_Scene.Dtr1 = ((byte)(1));
			this.colorTempControl_Scene.Dtr2 = ((byte)(0));
			this.colorTempControl_Scene.High = ((byte)(1));
			this.colorTempControl_Scene.InputMask = true;
			this.colorTempControl_Scene.InputMaskEnable = true;
			this.colorTempControl_Scene.InputMode = Common.Controls.TypColorTempControlInputMode.ColorTemperature;
			this.colorTempControl_Scene.InvalidTextBackColor = System.Drawing.Color.LightBlue;
			this.colorTempControl_Scene.Location = new System.Drawing.Point(236, 36);
			this.colorTempControl_Scene.Low = ((byte)(144));
			this.colorTempControl_Scene.MaximumSize = new System.Drawing.Size(150, 200);
			this.colorTempControl_Scene.MaxMired = ((ushort)(65534));
			this.colorTempControl_Scene.MinimumSize = new System.Drawing.Size(20, 20);
			this.colorTempControl_Scene.MinMired = ((ushort)(1));
			this.colorTempControl_Scene.Mired = ((ushort)(400));
			this.colorTempControl_Scene.Name = "colorTempControl_Scene";
			this.colorTempControl_Scene.ReadOnly = false;
			this.colorTempControl_Scene.Size = new System.Drawing.Size(84, 20);
			this.colorTempControl_Scene.TabIndex = 173;
			this.colorTempControl_Scene.TextBackColor = System.Drawing.Color.White;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label6.Location = new System.Drawing.Point(320, 40);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(20, 12);
			this.label6.TabIndex = 178;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label9.Location = new System.Drawing.Point(332, 60);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 12);
			this.label9.TabIndex = 216;
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label11.Location = new System.Drawing.Point(172, 40);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 12);
			this.label11.TabIndex = 215;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label12.Location = new System.Drawing.Point(176, 80);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(64, 12);
			this.label12.TabIndex = 216;
			// 
			// tab_DirectControl
			// 
			this.tab_DirectControl.Controls.Add(this.groupBox11);
			this.tab_DirectControl.Controls.Add(this.groupBox9);
			this.tab_DirectControl.Location = new System.Drawing.Point(4, 22);
			this.tab_DirectControl.Name = "tab_DirectControl";
			this.tab_DirectControl.Padding = new System.Windows.Forms.Padding(3);
			this.tab_DirectControl.Size = new System.Drawing.Size(416, 318);
			this.tab_DirectControl.TabIndex = 3;
			this.tab_DirectControl.Text = "Direct Control";
			this.tab_DirectControl.UseVisualStyleBackColor = true;
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.btn_StorePhysMaxMired);
			this.groupBox11.Controls.Add(this.btn_StorePhysMinMired);
			this.groupBox11.Controls.Add(this.colorTempControl_MaxMired);
			this.groupBox11.Controls.Add(this.btn_QueryPhysMaxMired);
			this.groupBox11.Controls.Add(this.colorTempControl_PhysMaxMired);
			this.groupBox11.Controls.Add(this.btn_QueryPhysMinMired);
			this.groupBox11.Controls.Add(this.colorTempControl_MinMired);
			this.groupBox11.Controls.Add(this.label51);
			this.groupBox11.Controls.Add(this.colorTempControl_PhysMinMired);
			this.groupBox11.Controls.Add(this.label28);
			this.groupBox11.Controls.Add(this.btn_QueryMaxMired);
			this.groupBox11.Controls.Add(this.btn_StoreMaxMired);
			this.groupBox11.Controls.Add(this.label26);
			this.groupBox11.Controls.Add(this.btn_QueryMinMired);
			this.groupBox11.Controls.Add(this.btn_StoreMinMired);
			this.groupBox11.Controls.Add(this.label5);
			this.groupBox11.Controls.Add(this.label29);
			this.groupBox11.Controls.Add(this.label48);
			this.groupBox11.Controls.Add(this.label49);
			this.groupBox11.Controls.Add(this.label50);
			this.groupBox11.Location = new System.Drawing.Point(4, 124);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(336, 190);
			this.groupBox11.TabIndex = 214;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "ColourTemperature, Limits";
			// 
			// btn_StorePhysMaxMired
			// 
			this.btn_StorePhysMaxMired.Location = new System.Drawing.Point(216, 144);
			this.btn_StorePhysMaxMired.Name = "btn_StorePhysMaxMired";
			this.btn_StorePhysMaxMired.Size = new System.Drawing.Size(91, 21);
			this.btn_StorePhysMaxMired.TabIndex = 223;
			this.btn_StorePhysMaxMired.Text = "--> Phys Min T";
			this.btn_StorePhysMaxMired.Click += new System.EventHandler(this.btn_StorePhysMaxMired_Click);
			// 
			// btn_StorePhysMinMired
			// 
			this.btn_StorePhysMinMired.Location = new System.Drawing.Point(216, 19);
			this.btn_StorePhysMinMired.Name = "btn_StorePhysMinMired";
			this.btn_StorePhysMinMired.Size = new System.Drawing.Size(91, 21);
			this.btn_StorePhysMinMired.TabIndex = 222;
			this.btn_StorePhysMinMired.Text = "--> Phys Max T";
			this.btn_StorePhysMinMired.Click += new System.EventHandler(this.btn_StorePhysMinMired_Click);
			// 
			// colorTempControl_MaxMired
			// 
			this.colorTempControl_MaxMired.ClearTextBackColor = System.Drawing.Color.DarkGray;
			this.colorTempControl_MaxMired.ColorTemperatur = 2500;
			this.colorTempControl_MaxMired.DefaultMired = ((ushort)(400));
			this.colorTempControl_MaxMired.Dtr = ((byte)(144));
			this.colorTempControl_MaxMired.Dtr1 = ((byte)(1));
			this.colorTempControl_MaxMired.Dtr2 = ((byte)(0));
			this.colorTempControl_MaxMired.High = ((byte)(1));
			this.colorTempControl_MaxMired.InputMask = true;
			this.colorTempControl_MaxMired.InputMaskEnable = true;
			this.colorTempControl_MaxMired.InputMode = Common.Controls.TypColorTempControlInputMode.ColorTemperature;
			this.colorTempControl_MaxMired.InvalidTextBackColor = System.Drawing.Color.LightBlue;
			this.colorTempControl_MaxMired.Location = new System.Drawing.Point(120, 108);
			this.colorTempControl_MaxMired.Low = ((byte)(144));
			this.colorTempControl_MaxMired.MaximumSize = new System.Drawing.Size(150, 200);
			this.colorTempControl_MaxMired.MaxMired = ((ushort)(65534));
			this.colorTempControl_MaxMired.MinimumSize = new System.Drawing.Size(20, 20);
			this.colorTempControl_MaxMired.MinMired = ((ushort)(1));
			this.colorTempControl_MaxMired.Mired = ((ushort)(400));
			this.colorTempControl_MaxMired.Name = "colorTempControl_MaxMired";
			this.colorTempControl_MaxMired.ReadOnly = false;
			this.colorTempControl_MaxMired.Size = new System.Drawing.Size(84, 20);
			this.colorTempControl_MaxMired.TabIndex = 218;
			this.colorTempControl_MaxMired.TextBackColor = System.Drawing.Color.White;
			// 
			// btn_QueryPhysMaxMired
			// 
			this.btn_QueryPhysMaxMired.Location = new System.Drawing.Point(20, 143);
			this.btn_QueryPhysMaxMired.Name = "btn_QueryPhysMaxMired";
			this.btn_QueryPhysMaxMired.Size = new System.Drawing.Size(90, 21);
			this.btn_QueryPhysMaxMired.TabIndex = 203;
			this.btn_QueryPhysMaxMired.Text = "Phys Min T?";
			this.btn_QueryPhysMaxMired.Click += new System.EventHandler(this.btn_QueryPhysMaxMired_Click);
			// 
			// colorTempControl_PhysMaxMired
			// 
			this.colorTempControl_PhysMaxMired.ClearTextBackColor = System.Drawing.Color.DarkGray;
			this.colorTempControl_PhysMaxMired.ColorTemperatur = 2500;
			this.colorTempControl_PhysMaxMired.DefaultMired = ((ushort)(400));
			this.colorTempControl_PhysMaxMired.Dtr = ((byte)(144));
			this.colorTempControl_PhysMaxMired.Dtr1 = ((byte)(1));
			this.colorTempControl_PhysMaxMired.Dtr2 = ((byte)(0));
			this.colorTempControl_PhysMaxMired.High = ((byte)(1));
			this.colorTempControl_PhysMaxMired.InputMask = true;
			this.colorTempControl_PhysMaxMired.InputMaskEnable = true;
			this.colorTempControl_PhysMaxMired.InputMode = Common.Controls.TypColorTempControlInputMode.ColorTemperature;
			this.colorTempControl_PhysMaxMired.InvalidTextBackColor = System.Drawing.Color.LightBlue;
			this.colorTempControl_PhysMaxMired.Location = new System.Drawing.Point(120, 144);
			this.colorTempControl_PhysMaxMired.Low = ((byte)(144));
			this.colorTempControl_PhysMaxMired.MaximumSize = new System.Drawing.Size(150, 200);
			this.colorTempControl_PhysMaxMired.MaxMired = ((ushort)(65534));
			this.colorTempControl_PhysMaxMired.MinimumSize = new System.Drawing.Size(20, 20);
			this.colorTempControl_PhysMaxMired.MinMired = ((ushort)(1));
			this.colorTempControl_PhysMaxMired.Mired = ((ushort)(400));
			this.colorTempControl_PhysMaxMired.Name = "colorTempControl_PhysMaxMired";
			this.colorTempControl_PhysMaxMired.ReadOnly = false;
			this.colorTempControl_PhysMaxMired.Size = new System.Drawing.Size(84, 20);
			this.colorTempControl_PhysMaxMired.TabIndex = 217;
			this.colorTempControl_PhysMaxMired.TextBackColor = System.Drawing.Color.White;
			// 
			// btn_QueryPhysMinMired
			// 
			this.btn_QueryPhysMinMired.Location = new System.Drawing.Point(18, 19);
			this.btn_QueryPhysMinMired.Name = "btn_QueryPhysMinMired";
			this.btn_QueryPhysMinMired.Size = new System.Drawing.Size(92, 21);
			this.btn_QueryPhysMinMired.TabIndex = 202;
			this.btn_QueryPhysMinMired.Text = "Phys Max T?";
			this.btn_QueryPhysMinMired.Click += new System.EventHandler(this.btn_QueryPhysMinMired_Click);
			// 
			// colorTempControl_MinMired
			// 
			this.colorTempControl_MinMired.ClearTextBackColor = System.Drawing.Color.DarkGray;
			this.colorTempControl_MinMired.ColorTemperatur = 2500;
			this.colorTempControl_MinMired.DefaultMired = ((ushort)(400));
			this.colorTempControl_MinMired.Dtr = ((byte)(144));
			this.colorTempControl_MinMired.Dtr1 = ((byte)(1));
			this.colorTempControl_MinMired.Dtr2 = ((byte)(0));
			this.colorTempControl_MinMired.High = ((byte)(1));
			this.colorTempControl_MinMired.InputMask = true;
			this.colorTempControl_MinMired.InputMaskEnable = true;
			this.colorTempControl_MinMired.InputMode = Common.Controls.TypColorTempControlInputMode.ColorTemperature;
			this.colorTempControl_MinMired.InvalidTextBackColor = System.Drawing.Color.LightBlue;
			this.colorTempControl_MinMired.Location = new System.Drawing.Point(120, 58);
			this.colorTempControl_MinMired.Low = ((byte)(144));
			this.colorTempControl_MinMired.MaximumSize = new System.Drawing.Size(150, 200);
			this.colorTempControl_MinMired.MaxMired = ((ushort)(65534));
			this.colorTempControl_MinMired.MinimumSize = new System.Drawing.Size(20, 20);
			this.colorTempControl_MinMired.MinMired = ((ushort)(1));
			this.colorTempControl_MinMired.Mired = ((ushort)(400));
			this.colorTempControl_MinMired.Name = "colorTempControl_MinMired";
			this.colorTempControl_MinMired.ReadOnly = false;
			this.colorTempControl_MinMired.Size = new System.Drawing.Size(84, 20);
			this.colorTempControl_MinMired.TabIndex = 216;
			this.colorTempControl_MinMired.TextBackColor = System.Drawing.Color.White;
			// 
			// label51
			// 
			this.label51.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label51.Location = new System.Drawing.Point(202, 148);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(112, 12);
			this.label51.TabIndex = 221;
			// 
			// colorTempControl_PhysMinMired
			// 
			this.colorTempControl_PhysMinMired.ClearTextBackColor = System.Drawing.Color.DarkGray;
			this.colorTempControl_PhysMinMired.ColorTemperatur = 2500;
			this.colorTempControl_PhysMinMired.DefaultMired = ((ushort)(400));
			this.colorTempControl_PhysMinMired.Dtr = ((byte)(144));
			this.colorTempControl_PhysMinMired.Dtr1 = ((byte)(1));
			this.colorTempControl_PhysMinMired.Dtr2 = ((byte)(0));
			this.colorTempControl_PhysMinMired.High = ((byte)(1));
			this.colorTempControl_PhysMinMired.InputMask = true;
			this.colorTempControl_PhysMinMired.InputMaskEnable = true;
			this.colorTempControl_PhysMinMired.InputMode = Common.Controls.TypColorTempControlInputMode.ColorTemperature;
			this.colorTempControl_PhysMinMired.InvalidTextBackColor = System.Drawing.Color.LightBlue;
			this.colorTempControl_PhysMinMired.Location = new System.Drawing.Point(120, 19);
			this.colorTempControl_PhysMinMired.Low = ((byte)(144));
			this.colorTempControl_PhysMinMired.MaximumSize = new System.Drawing.Size(150, 200);
			this.colorTempControl_PhysMinMired.MaxMired = ((ushort)(65534));
			this.colorTempControl_PhysMinMired.MinimumSize = new System.Drawing.Size(20, 20);
			this.colorTempControl_PhysMinMired.MinMired = ((ushort)(1));
			this.colorTempControl_PhysMinMired.Mired = ((ushort)(400));
			this.colorTempControl_PhysMinMired.Name = "colorTempControl_PhysMinMired";
			this.colorTempControl_PhysMinMired.ReadOnly = false;
			this.colorTempControl_PhysMinMired.Size = new System.Drawing.Size(84, 20);
			this.colorTempControl_PhysMinMired.TabIndex = 212;
			this.colorTempControl_PhysMinMired.TextBackColor = System.Drawing.Color.White;
			// 
			// label28
			// 
			this.label28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label28.Location = new System.Drawing.Point(14, 148);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(108, 12);
			this.label28.TabIndex = 208;
			// 
			// btn_QueryMaxMired
			// 
			this.btn_QueryMaxMired.Location = new System.Drawing.Point(18, 108);
			this.btn_QueryMaxMired.Name = "btn_QueryMaxMired";
			this.btn_QueryMaxMired.Size = new System.Drawing.Size(92, 21);
			this.btn_QueryMaxMired.TabIndex = 198;
			this.btn_QueryMaxMired.Text = "Min T?";
			this.btn_QueryMaxMired.Click += new System.EventHandler(this.btn_QueryMaxMired_Click);
			// 
			// btn_StoreMaxMired
			// 
			this.btn_StoreMaxMired.Location = new System.Drawing.Point(216, 108);
			this.btn_StoreMaxMired.Name = "btn_StoreMaxMired";
			this.btn_StoreMaxMired.Size = new System.Drawing.Size(91, 21);
			this.btn_StoreMaxMired.TabIndex = 199;
			this.btn_StoreMaxMired.Text = "--> Min T";
			this.btn_StoreMaxMired.Click += new System.EventHandler(this.btn_StoreMaxMired_Click);
			// 
			// label26
			// 
			this.label26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label26.Location = new System.Drawing.Point(14, 112);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(108, 12);
			this.label26.TabIndex = 200;
			// 
			// btn_QueryMinMired
			// 
			this.btn_QueryMinMired.Location = new System.Drawing.Point(18, 57);
			this.btn_QueryMinMired.Name = "btn_QueryMinMired";
			this.btn_QueryMinMired.Size = new System.Drawing.Size(92, 21);
			this.btn_QueryMinMired.TabIndex = 194;
			this.btn_QueryMinMired.Text = "Max T?";
			this.btn_QueryMinMired.Click += new System.EventHandler(this.btn_QueryMinMired_Click);
			// 
			// btn_StoreMinMired
			// 
			this.btn_StoreMinMired.Location = new System.Drawing.Point(216, 58);
			this.btn_StoreMinMired.Name = "btn_StoreMinMired";
			this.btn_StoreMinMired.Size = new System.Drawing.Size(91, 21);
			this.btn_StoreMinMired.TabIndex = 195;
			this.btn_StoreMinMired.Text = "--> Max T";
			this.btn_StoreMinMired.Click += new System.EventHandler(this.btn_StoreMinMired_Click);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label5.Location = new System.Drawing.Point(14, 61);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(108, 12);
			this.label5.TabIndex = 196;
			// 
			// label29
			// 
			this.label29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label29.Location = new System.Drawing.Point(14, 23);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(108, 12);
			this.label29.TabIndex = 209;
			// 
			// label48
			// 
			this.label48.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label48.Location = new System.Drawing.Point(202, 62);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(112, 12);
			this.label48.TabIndex = 179;
			// 
			// label49
			// 
			this.label49.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label49.Location = new System.Drawing.Point(202, 112);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(112, 12);
			this.label49.TabIndex = 219;
			// 
			// label50
			// 
			this.label50.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label50.Location = new System.Drawing.Point(202, 23);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(112, 12);
			this.label50.TabIndex = 220;
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.btn_TStepUp);
			this.groupBox9.Controls.Add(this.btn_TStepDown);
			this.groupBox9.Controls.Add(this.colorTempControl_Mired);
			this.groupBox9.Controls.Add(this.label4);
			this.groupBox9.Controls.Add(this.btn_QueryMired);
			this.groupBox9.Controls.Add(this.btn_StoreMired);
			this.groupBox9.Controls.Add(this.label2);
			this.groupBox9.Controls.Add(this.label47);
			this.groupBox9.Location = new System.Drawing.Point(4, 8);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(336, 108);
			this.groupBox9.TabIndex = 212;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Actual Colour Temperature";
			// 
			// btn_TStepUp
			// 
			this.btn_TStepUp.Location = new System.Drawing.Point(18, 76);
			this.btn_TStepUp.Name = "btn_TStepUp";
			this.btn_TStepUp.Size = new System.Drawing.Size(92, 21);
			this.btn_TStepUp.TabIndex = 175;
			this.btn_TStepUp.Text = "T up";
			this.btn_TStepUp.Visible = false;
			this.btn_TStepUp.Click += new System.EventHandler(this.btn_TStepUp_Click);
			// 
			// btn_TStepDown
			// 
			this.btn_TStepDown.Location = new System.Drawing.Point(124, 76);
			this.btn_TStepDown.Name = "btn_TStepDown";
			this.btn_TStepDown.Size = new System.Drawing.Size(80, 21);
			this.btn_TStepDown.TabIndex = 176;
			this.btn_TStepDown.Text = "T down";
			this.btn_TStepDown.Visible = false;
			this.btn_TStepDown.Click += new System.EventHandler(this.btn_TStepDown_Click);
			// 
			// colorTempControl_Mired
			// 
			this.colorTempControl_Mired.ClearTextBackColor = System.Drawing.Color.DarkGray;
			this.colorTempControl_Mired.ColorTemperatur = 2500;
			this.colorTempControl_Mired.DefaultMired = ((ushort)(400));
			this.colorTempControl_Mired.Dtr = ((byte)(144));
			this.colorTempControl_Mired.Dtr1 = ((byte)(1));
			this.colorTempControl_Mired.Dtr2 = ((byte)(0));
			this.colorTempControl_Mired.High = ((byte)(1));
			this.colorTempControl_Mired.InputMask = true;
			this.colorTempControl_Mired.InputMaskEnable = true;
			this.colorTempControl_Mired.InputMode = Common.Controls.TypColorTempControlInputMode.ColorTemperature;
			this.colorTempControl_Mired.InvalidTextBackColor = System.Drawing.Color.LightBlue;
			this.colorTempControl_Mired.Location = new System.Drawing.Point(120, 36);
			this.colorTempControl_Mired.Low = ((byte)(144));
			this.colorTempControl_Mired.MaximumSize = new System.Drawing.Size(150, 200);
			this.colorTempControl_Mired.MaxMired = ((ushort)(65534));
			this.colorTempControl_Mired.MinimumSize = new System.Drawing.Size(20, 20);
			this.colorTempControl_Mired.MinMired = ((ushort)(1));
			this.colorTempControl_Mired.Mired = ((ushort)(400));
			this.colorTempControl_Mired.Name = "colorTempControl_Mired";
			this.colorTempControl_Mired.ReadOnly = false;
			this.colorTempControl_Mired.Size = new System.Drawing.Size(84, 20);
			this.colorTempControl_Mired.TabIndex = 173;
			this.colorTempControl_Mired.TextBackColor = System.Drawing.Color.White;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label4.Location = new System.Drawing.Point(14, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(194, 12);
			this.label4.TabIndex = 177;
			this.label4.Visible = false;
			// 
			// btn_QueryMired
			// 
			this.btn_QueryMired.Location = new System.Drawing.Point(18, 35);
			this.btn_QueryMired.Name = "btn_QueryMired";
			this.btn_QueryMired.Size = new System.Drawing.Size(92, 21);
			this.btn_QueryMired.TabIndex = 166;
			this.btn_QueryMired.Text = "T?";
			this.btn_QueryMired.Visible = false;
			this.btn_QueryMired.Click += new System.EventHandler(this.btn_QueryMired_Click);
			// 
			// btn_StoreMired
			// 
			this.btn_StoreMired.Location = new System.Drawing.Point(216, 36);
			this.btn_StoreMired.Name = "btn_StoreMired";
			this.btn_StoreMired.Size = new System.Drawing.Size(91, 21);
			this.btn_StoreMired.TabIndex = 169;
			this.btn_StoreMired.Text = "--> T";
			this.btn_StoreMired.Click += new System.EventHandler(this.btn_StoreMired_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label2.Location = new System.Drawing.Point(112, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(10, 12);
			this.label2.TabIndex = 172;
			// 
			// label47
			// 
			this.label47.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.label47.Location = new System.Drawing.Point(202, 40);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(112, 12);
			this.label47.TabIndex = 178;
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(8, 140);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(376, 20);
			this.label13.TabIndex = 214;
			this.label13.Text = "Für jede Szene muss der Lichtwert neu gesetzt werden, da die Farbtemperatur";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(8, 160);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(376, 20);
			this.label14.TabIndex = 215;
			this.label14.Text = "nur zusammen mit dem Lichtwert gespeichert werden kann.";
			// 
			// PhilipsColourControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tab);
			this.Name = "PhilipsColourControl";
			this.Size = new System.Drawing.Size(423, 343);
			this.tab.ResumeLayout(false);
			this.tab_xy.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tab_DirectControl.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.TabControl tab;
		private System.Windows.Forms.TabPage tab_DirectControl;
		private System.Windows.Forms.Button btn_QueryPhysMaxMired;
		private System.Windows.Forms.Button btn_QueryPhysMinMired;
		private System.Windows.Forms.Button btn_QueryMaxMired;
		private System.Windows.Forms.Button btn_StoreMaxMired;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Button btn_QueryMinMired;
		private System.Windows.Forms.Button btn_StoreMinMired;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btn_QueryMired;
		private System.Windows.Forms.Button btn_StoreMired;
		private System.Windows.Forms.Button btn_TStepUp;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btn_TStepDown;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.GroupBox groupBox9;
		private ColorTempControl colorTempControl_Mired;
		private ColorTempControl colorTempControl_MaxMired;
		private ColorTempControl colorTempControl_PhysMaxMired;
		private ColorTempControl colorTempControl_MinMired;
		private ColorTempControl colorTempControl_PhysMinMired;
		private System.Windows.Forms.Button btn_StorePhysMinMired;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Button btn_StorePhysMaxMired;
		private System.Windows.Forms.TabPage tab_xy;
		private System.Windows.Forms.GroupBox groupBox1;
		private ColorTempControl colorTempControl_Scene;
		private System.Windows.Forms.Button btn_Set_Scene;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label1;
		private ByteControl byteControl_SceneLevel;
		private System.Windows.Forms.Label label116;
		private System.Windows.Forms.ComboBox combo_Scene;
		private System.Windows.Forms.Button btn_Query_Scene;
		private System.Windows.Forms.Label label115;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btn_RecallScene;
		private System.Windows.Forms.Button btn_RecallScene2;
		private System.Windows.Forms.Button btn_Set_Scene2;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox combo_Scene2;
		private System.Windows.Forms.Label label19;
		private ColorTempControl colorTempControl_Scene2;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
	}
}

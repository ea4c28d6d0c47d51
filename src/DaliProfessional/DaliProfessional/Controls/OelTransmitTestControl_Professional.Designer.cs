namespace DaliProfessional.DaliProfessional.Controls
{
    partial class OelTransmitTestControl_Professional
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.text_Config = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_MakePlusText = new System.Windows.Forms.Button();
            this.btn_SendBinary = new System.Windows.Forms.Button();
            this.btn_Stop = new System.Windows.Forms.Button();
            this.btn_ReadAndStart = new System.Windows.Forms.Button();
            this.btn_SendCommands = new System.Windows.Forms.Button();
            this.btn_Send = new System.Windows.Forms.Button();
            this.btn_Start_1 = new System.Windows.Forms.Button();
            this.bnt_Stop_1 = new System.Windows.Forms.Button();
            this.bnt_Stop_2 = new System.Windows.Forms.Button();
            this.btn_Start_2 = new System.Windows.Forms.Button();
            this.bnt_Stop_3 = new System.Windows.Forms.Button();
            this.btn_Start_3 = new System.Windows.Forms.Button();
            this.bnt_Stop_4 = new System.Windows.Forms.Button();
            this.btn_Start_4 = new System.Windows.Forms.Button();
            this.bnt_Stop_5 = new System.Windows.Forms.Button();
            this.btn_Start_5 = new System.Windows.Forms.Button();
            this.bnt_QueryArray_1 = new System.Windows.Forms.Button();
            this.bnt_QueryArray_2 = new System.Windows.Forms.Button();
            this.bnt_QueryArray_3 = new System.Windows.Forms.Button();
            this.bnt_QueryArray_4 = new System.Windows.Forms.Button();
            this.combo_Send = new System.Windows.Forms.ComboBox();
            this.button_SendText = new System.Windows.Forms.Button();
            this.btn_UpdateOel = new System.Windows.Forms.Button();
            this.comboBox_Variable = new System.Windows.Forms.ComboBox();
            this.btn_QueryVariable = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_QueryPlayPos_1 = new System.Windows.Forms.Button();
            this.btn_QueryPlayPos_2 = new System.Windows.Forms.Button();
            this.btn_QueryPlayPos_3 = new System.Windows.Forms.Button();
            this.btn_QueryPlayPos_4 = new System.Windows.Forms.Button();
            this.btn_QueryPlayPos_5 = new System.Windows.Forms.Button();
            this.btn_Make = new System.Windows.Forms.Button();
            this.btn_QueryPlayPos_0 = new System.Windows.Forms.Button();
            this.bnt_Stop_0 = new System.Windows.Forms.Button();
            this.btn_Start_0 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_QueryEventListe = new System.Windows.Forms.Button();
            this.comboBox_EventListe = new System.Windows.Forms.ComboBox();
            this.btn_StartEventListe = new System.Windows.Forms.Button();
            this.btn_StopEventListe = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.byteControl_ArraySize_1 = new Common.Controls.ByteControl();
            this.uShortControl_ArrayAddress_1 = new Common.Controls.UShortControl();
            this.byteControl_ArraySize_2 = new Common.Controls.ByteControl();
            this.uShortControl_ArrayAddress_2 = new Common.Controls.UShortControl();
            this.byteControl_ArraySize_3 = new Common.Controls.ByteControl();
            this.uShortControl_ArrayAddress_3 = new Common.Controls.UShortControl();
            this.byteControl_ArraySize_4 = new Common.Controls.ByteControl();
            this.uShortControl_ArrayAddress_4 = new Common.Controls.UShortControl();
            this.textBox_VariableSetName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_VariableSetIndex = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btn_VariableSet = new System.Windows.Forms.Button();
            this.comboBox_VariableSet = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_QueryGuid = new System.Windows.Forms.Button();
            this.btn_SendVariables = new System.Windows.Forms.Button();
            this.progressControl_Configuration = new Common.Controls.ProgressControl();
            this.intControl_VariableSet = new Common.Controls.IntControl();
            this.textOutControl_Variables = new Common.Controls.TextOutControl();
            this.labelControl1 = new Common.Controls.LabelControl();
            this.oelEditControl = new Oel.OelEditControl();
            this.textOut_Output = new Common.Controls.TextOutControl();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // text_Config
            // 
            this.text_Config.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.text_Config.Location = new System.Drawing.Point(4, 181);
            this.text_Config.Multiline = true;
            this.text_Config.Name = "text_Config";
            this.text_Config.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.text_Config.Size = new System.Drawing.Size(736, 130);
            this.text_Config.TabIndex = 33;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 165);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Geräte-Konfiguration:";
            // 
            // btn_MakePlusText
            // 
            this.btn_MakePlusText.Location = new System.Drawing.Point(104, 4);
            this.btn_MakePlusText.Name = "btn_MakePlusText";
            this.btn_MakePlusText.Size = new System.Drawing.Size(75, 23);
            this.btn_MakePlusText.TabIndex = 35;
            this.btn_MakePlusText.Text = "Make+Text";
            this.btn_MakePlusText.UseVisualStyleBackColor = true;
            this.btn_MakePlusText.Click += new System.EventHandler(this.btn_MakePlusText_Click);
            // 
            // btn_SendBinary
            // 
            this.btn_SendBinary.Location = new System.Drawing.Point(584, 4);
            this.btn_SendBinary.Name = "btn_SendBinary";
            this.btn_SendBinary.Size = new System.Drawing.Size(27, 23);
            this.btn_SendBinary.TabIndex = 38;
            this.btn_SendBinary.Text = "B";
            this.btn_SendBinary.UseVisualStyleBackColor = true;
            this.btn_SendBinary.Click += new System.EventHandler(this.btn_SendBinary_Click);
            // 
            // btn_Stop
            // 
            this.btn_Stop.Location = new System.Drawing.Point(196, 4);
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.Size = new System.Drawing.Size(75, 23);
            this.btn_Stop.TabIndex = 39;
            this.btn_Stop.Text = "Stop";
            this.btn_Stop.UseVisualStyleBackColor = true;
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            // 
            // btn_ReadAndStart
            // 
            this.btn_ReadAndStart.Location = new System.Drawing.Point(348, 4);
            this.btn_ReadAndStart.Name = "btn_ReadAndStart";
            this.btn_ReadAndStart.Size = new System.Drawing.Size(75, 23);
            this.btn_ReadAndStart.TabIndex = 40;
            this.btn_ReadAndStart.Text = "Run";
            this.btn_ReadAndStart.UseVisualStyleBackColor = true;
            this.btn_ReadAndStart.Click += new System.EventHandler(this.btn_ReadAndStart_Click);
            // 
            // btn_SendCommands
            // 
            this.btn_SendCommands.Location = new System.Drawing.Point(612, 4);
            this.btn_SendCommands.Name = "btn_SendCommands";
            this.btn_SendCommands.Size = new System.Drawing.Size(31, 23);
            this.btn_SendCommands.TabIndex = 80;
            this.btn_SendCommands.Text = "C";
            this.btn_SendCommands.UseVisualStyleBackColor = true;
            this.btn_SendCommands.Click += new System.EventHandler(this.btn_SendCommands_Click);
            // 
            // btn_Send
            // 
            this.btn_Send.Location = new System.Drawing.Point(272, 4);
            this.btn_Send.Name = "btn_Send";
            this.btn_Send.Size = new System.Drawing.Size(75, 23);
            this.btn_Send.TabIndex = 81;
            this.btn_Send.Text = "Send";
            this.btn_Send.UseVisualStyleBackColor = true;
            this.btn_Send.Click += new System.EventHandler(this.btn_Send_Click);
            // 
            // btn_Start_1
            // 
            this.btn_Start_1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Start_1.Location = new System.Drawing.Point(48, 8);
            this.btn_Start_1.Name = "btn_Start_1";
            this.btn_Start_1.Size = new System.Drawing.Size(27, 23);
            this.btn_Start_1.TabIndex = 82;
            this.btn_Start_1.Text = "1";
            this.btn_Start_1.UseVisualStyleBackColor = true;
            this.btn_Start_1.Click += new System.EventHandler(this.btn_Start_1_Click);
            // 
            // bnt_Stop_1
            // 
            this.bnt_Stop_1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bnt_Stop_1.Location = new System.Drawing.Point(48, 32);
            this.bnt_Stop_1.Name = "bnt_Stop_1";
            this.bnt_Stop_1.Size = new System.Drawing.Size(27, 23);
            this.bnt_Stop_1.TabIndex = 83;
            this.bnt_Stop_1.Text = "[1]";
            this.bnt_Stop_1.UseVisualStyleBackColor = true;
            this.bnt_Stop_1.Click += new System.EventHandler(this.bnt_Stop_1_Click);
            // 
            // bnt_Stop_2
            // 
            this.bnt_Stop_2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bnt_Stop_2.Location = new System.Drawing.Point(76, 32);
            this.bnt_Stop_2.Name = "bnt_Stop_2";
            this.bnt_Stop_2.Size = new System.Drawing.Size(27, 23);
            this.bnt_Stop_2.TabIndex = 85;
            this.bnt_Stop_2.Text = "[2]";
            this.bnt_Stop_2.UseVisualStyleBackColor = true;
            this.bnt_Stop_2.Click += new System.EventHandler(this.bnt_Stop_2_Click);
            // 
            // btn_Start_2
            // 
            this.btn_Start_2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Start_2.Location = new System.Drawing.Point(76, 8);
            this.btn_Start_2.Name = "btn_Start_2";
            this.btn_Start_2.Size = new System.Drawing.Size(27, 23);
            this.btn_Start_2.TabIndex = 84;
            this.btn_Start_2.Text = "2";
            this.btn_Start_2.UseVisualStyleBackColor = true;
            this.btn_Start_2.Click += new System.EventHandler(this.btn_Start_2_Click);
            // 
            // bnt_Stop_3
            // 
            this.bnt_Stop_3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bnt_Stop_3.Location = new System.Drawing.Point(104, 32);
            this.bnt_Stop_3.Name = "bnt_Stop_3";
            this.bnt_Stop_3.Size = new System.Drawing.Size(27, 23);
            this.bnt_Stop_3.TabIndex = 87;
            this.bnt_Stop_3.Text = "[3]";
            this.bnt_Stop_3.UseVisualStyleBackColor = true;
            this.bnt_Stop_3.Click += new System.EventHandler(this.bnt_Stop_3_Click);
            // 
            // btn_Start_3
            // 
            this.btn_Start_3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Start_3.Location = new System.Drawing.Point(104, 8);
            this.btn_Start_3.Name = "btn_Start_3";
            this.btn_Start_3.Size = new System.Drawing.Size(27, 23);
            this.btn_Start_3.TabIndex = 86;
            this.btn_Start_3.Text = "3";
            this.btn_Start_3.UseVisualStyleBackColor = true;
            this.btn_Start_3.Click += new System.EventHandler(this.btn_Start_3_Click);
            // 
            // bnt_Stop_4
            // 
            this.bnt_Stop_4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bnt_Stop_4.Location = new System.Drawing.Point(132, 32);
            this.bnt_Stop_4.Name = "bnt_Stop_4";
            this.bnt_Stop_4.Size = new System.Drawing.Size(27, 23);
            this.bnt_Stop_4.TabIndex = 89;
            this.bnt_Stop_4.Text = "[4]";
            this.bnt_Stop_4.UseVisualStyleBackColor = true;
            this.bnt_Stop_4.Click += new System.EventHandler(this.bnt_Stop_4_Click);
            // 
            // btn_Start_4
            // 
            this.btn_Start_4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Start_4.Location = new System.Drawing.Point(132, 8);
            this.btn_Start_4.Name = "btn_Start_4";
            this.btn_Start_4.Size = new System.Drawing.Size(27, 23);
            this.btn_Start_4.TabIndex = 88;
            this.btn_Start_4.Text = "4";
            this.btn_Start_4.UseVisualStyleBackColor = true;
            this.btn_Start_4.Click += new System.EventHandler(this.btn_Start_4_Click);
            // 
            // bnt_Stop_5
            // 
            this.bnt_Stop_5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bnt_Stop_5.Location = new System.Drawing.Point(160, 32);
            this.bnt_Stop_5.Name = "bnt_Stop_5";
            this.bnt_Stop_5.Size = new System.Drawing.Size(27, 23);
            this.bnt_Stop_5.TabIndex = 91;
            this.bnt_Stop_5.Text = "[5]";
            this.bnt_Stop_5.UseVisualStyleBackColor = true;
            this.bnt_Stop_5.Click += new System.EventHandler(this.bnt_Stop_5_Click);
            // 
            // btn_Start_5
            // 
            this.btn_Start_5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Start_5.Location = new System.Drawing.Point(160, 8);
            this.btn_Start_5.Name = "btn_Start_5";
            this.btn_Start_5.Size = new System.Drawing.Size(27, 23);
            this.btn_Start_5.TabIndex = 90;
            this.btn_Start_5.Text = "5";
            this.btn_Start_5.UseVisualStyleBackColor = true;
            this.btn_Start_5.Click += new System.EventHandler(this.btn_Start_5_Click);
            // 
            // bnt_QueryArray_1
            // 
            this.bnt_QueryArray_1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bnt_QueryArray_1.Location = new System.Drawing.Point(24, 156);
            this.bnt_QueryArray_1.Name = "bnt_QueryArray_1";
            this.bnt_QueryArray_1.Size = new System.Drawing.Size(27, 23);
            this.bnt_QueryArray_1.TabIndex = 94;
            this.bnt_QueryArray_1.Text = "?";
            this.bnt_QueryArray_1.UseVisualStyleBackColor = true;
            this.bnt_QueryArray_1.Click += new System.EventHandler(this.bnt_QueryArray_1_Click);
            // 
            // bnt_QueryArray_2
            // 
            this.bnt_QueryArray_2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bnt_QueryArray_2.Location = new System.Drawing.Point(24, 180);
            this.bnt_QueryArray_2.Name = "bnt_QueryArray_2";
            this.bnt_QueryArray_2.Size = new System.Drawing.Size(27, 23);
            this.bnt_QueryArray_2.TabIndex = 97;
            this.bnt_QueryArray_2.Text = "?";
            this.bnt_QueryArray_2.UseVisualStyleBackColor = true;
            this.bnt_QueryArray_2.Click += new System.EventHandler(this.bnt_QueryArray_2_Click);
            // 
            // bnt_QueryArray_3
            // 
            this.bnt_QueryArray_3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bnt_QueryArray_3.Location = new System.Drawing.Point(24, 204);
            this.bnt_QueryArray_3.Name = "bnt_QueryArray_3";
            this.bnt_QueryArray_3.Size = new System.Drawing.Size(27, 23);
            this.bnt_QueryArray_3.TabIndex = 100;
            this.bnt_QueryArray_3.Text = "?";
            this.bnt_QueryArray_3.UseVisualStyleBackColor = true;
            this.bnt_QueryArray_3.Click += new System.EventHandler(this.bnt_QueryArray_3_Click);
            // 
            // bnt_QueryArray_4
            // 
            this.bnt_QueryArray_4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bnt_QueryArray_4.Location = new System.Drawing.Point(24, 228);
            this.bnt_QueryArray_4.Name = "bnt_QueryArray_4";
            this.bnt_QueryArray_4.Size = new System.Drawing.Size(27, 23);
            this.bnt_QueryArray_4.TabIndex = 103;
            this.bnt_QueryArray_4.Text = "?";
            this.bnt_QueryArray_4.UseVisualStyleBackColor = true;
            this.bnt_QueryArray_4.Click += new System.EventHandler(this.bnt_QueryArray_4_Click);
            // 
            // combo_Send
            // 
            this.combo_Send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.combo_Send.FormattingEnabled = true;
            this.combo_Send.Location = new System.Drawing.Point(748, 476);
            this.combo_Send.Name = "combo_Send";
            this.combo_Send.Size = new System.Drawing.Size(312, 21);
            this.combo_Send.TabIndex = 105;
            // 
            // button_SendText
            // 
            this.button_SendText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_SendText.Location = new System.Drawing.Point(748, 500);
            this.button_SendText.Name = "button_SendText";
            this.button_SendText.Size = new System.Drawing.Size(59, 23);
            this.button_SendText.TabIndex = 106;
            this.button_SendText.Text = "Send -->";
            this.button_SendText.UseVisualStyleBackColor = true;
            this.button_SendText.Click += new System.EventHandler(this.button_SendText_Click);
            // 
            // btn_UpdateOel
            // 
            this.btn_UpdateOel.Location = new System.Drawing.Point(4, 4);
            this.btn_UpdateOel.Name = "btn_UpdateOel";
            this.btn_UpdateOel.Size = new System.Drawing.Size(23, 23);
            this.btn_UpdateOel.TabIndex = 107;
            this.btn_UpdateOel.Text = "X";
            this.btn_UpdateOel.UseVisualStyleBackColor = true;
            this.btn_UpdateOel.Click += new System.EventHandler(this.btn_UpdateOel_Click);
            // 
            // comboBox_Variable
            // 
            this.comboBox_Variable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_Variable.FormattingEnabled = true;
            this.comboBox_Variable.Location = new System.Drawing.Point(776, 88);
            this.comboBox_Variable.Name = "comboBox_Variable";
            this.comboBox_Variable.Size = new System.Drawing.Size(284, 21);
            this.comboBox_Variable.TabIndex = 108;
            // 
            // btn_QueryVariable
            // 
            this.btn_QueryVariable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_QueryVariable.Location = new System.Drawing.Point(748, 88);
            this.btn_QueryVariable.Name = "btn_QueryVariable";
            this.btn_QueryVariable.Size = new System.Drawing.Size(27, 23);
            this.btn_QueryVariable.TabIndex = 109;
            this.btn_QueryVariable.Text = "?";
            this.btn_QueryVariable.UseVisualStyleBackColor = true;
            this.btn_QueryVariable.Click += new System.EventHandler(this.btn_QueryVariable_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(748, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 110;
            this.label2.Text = "Variables:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(748, 460);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 13);
            this.label3.TabIndex = 112;
            this.label3.Text = "Professional Command:";
            // 
            // btn_QueryPlayPos_1
            // 
            this.btn_QueryPlayPos_1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_QueryPlayPos_1.Location = new System.Drawing.Point(48, 56);
            this.btn_QueryPlayPos_1.Name = "btn_QueryPlayPos_1";
            this.btn_QueryPlayPos_1.Size = new System.Drawing.Size(27, 23);
            this.btn_QueryPlayPos_1.TabIndex = 113;
            this.btn_QueryPlayPos_1.Text = "?";
            this.btn_QueryPlayPos_1.UseVisualStyleBackColor = true;
            this.btn_QueryPlayPos_1.Click += new System.EventHandler(this.btn_QueryPlayPos_1_Click);
            // 
            // btn_QueryPlayPos_2
            // 
            this.btn_QueryPlayPos_2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_QueryPlayPos_2.Location = new System.Drawing.Point(76, 56);
            this.btn_QueryPlayPos_2.Name = "btn_QueryPlayPos_2";
            this.btn_QueryPlayPos_2.Size = new System.Drawing.Size(27, 23);
            this.btn_QueryPlayPos_2.TabIndex = 114;
            this.btn_QueryPlayPos_2.Text = "?";
            this.btn_QueryPlayPos_2.UseVisualStyleBackColor = true;
            this.btn_QueryPlayPos_2.Click += new System.EventHandler(this.btn_QueryPlayPos_2_Click);
            // 
            // btn_QueryPlayPos_3
            // 
            this.btn_QueryPlayPos_3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_QueryPlayPos_3.Location = new System.Drawing.Point(104, 56);
            this.btn_QueryPlayPos_3.Name = "btn_QueryPlayPos_3";
            this.btn_QueryPlayPos_3.Size = new System.Drawing.Size(27, 23);
            this.btn_QueryPlayPos_3.TabIndex = 115;
            this.btn_QueryPlayPos_3.Text = "?";
            this.btn_QueryPlayPos_3.UseVisualStyleBackColor = true;
            this.btn_QueryPlayPos_3.Click += new System.EventHandler(this.btn_QueryPlayPos_3_Click);
            // 
            // btn_QueryPlayPos_4
            // 
            this.btn_QueryPlayPos_4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_QueryPlayPos_4.Location = new System.Drawing.Point(132, 56);
            this.btn_QueryPlayPos_4.Name = "btn_QueryPlayPos_4";
            this.btn_QueryPlayPos_4.Size = new System.Drawing.Size(27, 23);
            this.btn_QueryPlayPos_4.TabIndex = 116;
            this.btn_QueryPlayPos_4.Text = "?";
            this.btn_QueryPlayPos_4.UseVisualStyleBackColor = true;
            this.btn_QueryPlayPos_4.Click += new System.EventHandler(this.btn_QueryPlayPos_4_Click);
            // 
            // btn_QueryPlayPos_5
            // 
            this.btn_QueryPlayPos_5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_QueryPlayPos_5.Location = new System.Drawing.Point(160, 56);
            this.btn_QueryPlayPos_5.Name = "btn_QueryPlayPos_5";
            this.btn_QueryPlayPos_5.Size = new System.Drawing.Size(27, 23);
            this.btn_QueryPlayPos_5.TabIndex = 117;
            this.btn_QueryPlayPos_5.Text = "?";
            this.btn_QueryPlayPos_5.UseVisualStyleBackColor = true;
            this.btn_QueryPlayPos_5.Click += new System.EventHandler(this.btn_QueryPlayPos_5_Click);
            // 
            // btn_Make
            // 
            this.btn_Make.Location = new System.Drawing.Point(28, 4);
            this.btn_Make.Name = "btn_Make";
            this.btn_Make.Size = new System.Drawing.Size(75, 23);
            this.btn_Make.TabIndex = 118;
            this.btn_Make.Text = "Make";
            this.btn_Make.UseVisualStyleBackColor = true;
            this.btn_Make.Click += new System.EventHandler(this.btn_Make_Click);
            // 
            // btn_QueryPlayPos_0
            // 
            this.btn_QueryPlayPos_0.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_QueryPlayPos_0.Location = new System.Drawing.Point(20, 56);
            this.btn_QueryPlayPos_0.Name = "btn_QueryPlayPos_0";
            this.btn_QueryPlayPos_0.Size = new System.Drawing.Size(27, 23);
            this.btn_QueryPlayPos_0.TabIndex = 121;
            this.btn_QueryPlayPos_0.Text = "?";
            this.btn_QueryPlayPos_0.UseVisualStyleBackColor = true;
            this.btn_QueryPlayPos_0.Click += new System.EventHandler(this.btn_QueryPlayPos_0_Click);
            // 
            // bnt_Stop_0
            // 
            this.bnt_Stop_0.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bnt_Stop_0.Location = new System.Drawing.Point(20, 32);
            this.bnt_Stop_0.Name = "bnt_Stop_0";
            this.bnt_Stop_0.Size = new System.Drawing.Size(27, 23);
            this.bnt_Stop_0.TabIndex = 120;
            this.bnt_Stop_0.Text = "[0]";
            this.bnt_Stop_0.UseVisualStyleBackColor = true;
            this.bnt_Stop_0.Click += new System.EventHandler(this.bnt_Stop_0_Click);
            // 
            // btn_Start_0
            // 
            this.btn_Start_0.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Start_0.Location = new System.Drawing.Point(20, 8);
            this.btn_Start_0.Name = "btn_Start_0";
            this.btn_Start_0.Size = new System.Drawing.Size(27, 23);
            this.btn_Start_0.TabIndex = 119;
            this.btn_Start_0.Text = "0";
            this.btn_Start_0.UseVisualStyleBackColor = true;
            this.btn_Start_0.Click += new System.EventHandler(this.btn_Start_0_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(748, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 124;
            this.label4.Text = "Event Liste:";
            // 
            // btn_QueryEventListe
            // 
            this.btn_QueryEventListe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_QueryEventListe.Location = new System.Drawing.Point(844, 44);
            this.btn_QueryEventListe.Name = "btn_QueryEventListe";
            this.btn_QueryEventListe.Size = new System.Drawing.Size(27, 23);
            this.btn_QueryEventListe.TabIndex = 123;
            this.btn_QueryEventListe.Text = "?";
            this.btn_QueryEventListe.UseVisualStyleBackColor = true;
            this.btn_QueryEventListe.Click += new System.EventHandler(this.btn_QueryEventListe_Click);
            // 
            // comboBox_EventListe
            // 
            this.comboBox_EventListe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_EventListe.FormattingEnabled = true;
            this.comboBox_EventListe.Location = new System.Drawing.Point(748, 20);
            this.comboBox_EventListe.Name = "comboBox_EventListe";
            this.comboBox_EventListe.Size = new System.Drawing.Size(312, 21);
            this.comboBox_EventListe.TabIndex = 122;
            // 
            // btn_StartEventListe
            // 
            this.btn_StartEventListe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_StartEventListe.Location = new System.Drawing.Point(748, 44);
            this.btn_StartEventListe.Name = "btn_StartEventListe";
            this.btn_StartEventListe.Size = new System.Drawing.Size(44, 23);
            this.btn_StartEventListe.TabIndex = 125;
            this.btn_StartEventListe.Text = "Start";
            this.btn_StartEventListe.UseVisualStyleBackColor = true;
            this.btn_StartEventListe.Click += new System.EventHandler(this.btn_StartEventListe_Click);
            // 
            // btn_StopEventListe
            // 
            this.btn_StopEventListe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_StopEventListe.Location = new System.Drawing.Point(796, 44);
            this.btn_StopEventListe.Name = "btn_StopEventListe";
            this.btn_StopEventListe.Size = new System.Drawing.Size(44, 23);
            this.btn_StopEventListe.TabIndex = 126;
            this.btn_StopEventListe.Text = "Stop";
            this.btn_StopEventListe.UseVisualStyleBackColor = true;
            this.btn_StopEventListe.Click += new System.EventHandler(this.btn_StopEventListe_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bnt_QueryArray_1);
            this.panel1.Controls.Add(this.byteControl_ArraySize_1);
            this.panel1.Controls.Add(this.uShortControl_ArrayAddress_1);
            this.panel1.Controls.Add(this.byteControl_ArraySize_2);
            this.panel1.Controls.Add(this.uShortControl_ArrayAddress_2);
            this.panel1.Controls.Add(this.bnt_QueryArray_2);
            this.panel1.Controls.Add(this.btn_QueryPlayPos_0);
            this.panel1.Controls.Add(this.byteControl_ArraySize_3);
            this.panel1.Controls.Add(this.bnt_Stop_0);
            this.panel1.Controls.Add(this.uShortControl_ArrayAddress_3);
            this.panel1.Controls.Add(this.btn_Start_0);
            this.panel1.Controls.Add(this.bnt_QueryArray_3);
            this.panel1.Controls.Add(this.btn_QueryPlayPos_5);
            this.panel1.Controls.Add(this.byteControl_ArraySize_4);
            this.panel1.Controls.Add(this.btn_QueryPlayPos_4);
            this.panel1.Controls.Add(this.uShortControl_ArrayAddress_4);
            this.panel1.Controls.Add(this.btn_QueryPlayPos_3);
            this.panel1.Controls.Add(this.bnt_QueryArray_4);
            this.panel1.Controls.Add(this.btn_QueryPlayPos_2);
            this.panel1.Controls.Add(this.btn_Start_1);
            this.panel1.Controls.Add(this.btn_QueryPlayPos_1);
            this.panel1.Controls.Add(this.bnt_Stop_1);
            this.panel1.Controls.Add(this.btn_Start_2);
            this.panel1.Controls.Add(this.bnt_Stop_2);
            this.panel1.Controls.Add(this.btn_Start_3);
            this.panel1.Controls.Add(this.bnt_Stop_3);
            this.panel1.Controls.Add(this.btn_Start_4);
            this.panel1.Controls.Add(this.bnt_Stop_4);
            this.panel1.Controls.Add(this.btn_Start_5);
            this.panel1.Controls.Add(this.bnt_Stop_5);
            this.panel1.Location = new System.Drawing.Point(140, 152);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(444, 324);
            this.panel1.TabIndex = 127;
            this.panel1.Visible = false;
            // 
            // byteControl_ArraySize_1
            // 
            this.byteControl_ArraySize_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.byteControl_ArraySize_1.DefaultWert = 0;
            this.byteControl_ArraySize_1.InputFilter = Common.Controls.TypByteFormatInputFilter.DecimalHexBinary;
            this.byteControl_ArraySize_1.InputMask = true;
            this.byteControl_ArraySize_1.InputMaskEnable = true;
            this.byteControl_ArraySize_1.InputMode = Common.Controls.TypByteFormatInputMode.Decimal;
            this.byteControl_ArraySize_1.Location = new System.Drawing.Point(120, 156);
            this.byteControl_ArraySize_1.MaximumSize = new System.Drawing.Size(150, 20);
            this.byteControl_ArraySize_1.MaxWert = ((byte)(255));
            this.byteControl_ArraySize_1.MinimumSize = new System.Drawing.Size(20, 20);
            this.byteControl_ArraySize_1.MinWert = ((byte)(0));
            this.byteControl_ArraySize_1.Name = "byteControl_ArraySize_1";
            this.byteControl_ArraySize_1.ReadOnly = false;
            this.byteControl_ArraySize_1.Size = new System.Drawing.Size(40, 20);
            this.byteControl_ArraySize_1.TabIndex = 92;
            this.byteControl_ArraySize_1.TextBackColor = System.Drawing.Color.White;
            this.byteControl_ArraySize_1.Valid = false;
            this.byteControl_ArraySize_1.ValidEnable = false;
            this.byteControl_ArraySize_1.Wert = ((byte)(0));
            // 
            // uShortControl_ArrayAddress_1
            // 
            this.uShortControl_ArrayAddress_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uShortControl_ArrayAddress_1.DefaultWert = ((ushort)(0));
            this.uShortControl_ArrayAddress_1.Dtr1 = 0;
            this.uShortControl_ArrayAddress_1.Dtr2 = 0;
            this.uShortControl_ArrayAddress_1.High = 0;
            this.uShortControl_ArrayAddress_1.InputMask = true;
            this.uShortControl_ArrayAddress_1.InputMaskEnable = true;
            this.uShortControl_ArrayAddress_1.InputMode = Common.Controls.TypUShortFormatInputMode.Hex;
            this.uShortControl_ArrayAddress_1.Location = new System.Drawing.Point(60, 156);
            this.uShortControl_ArrayAddress_1.Low = 0;
            this.uShortControl_ArrayAddress_1.MaximumSize = new System.Drawing.Size(150, 20);
            this.uShortControl_ArrayAddress_1.MaxWert = ((ushort)(65535));
            this.uShortControl_ArrayAddress_1.MinimumSize = new System.Drawing.Size(20, 20);
            this.uShortControl_ArrayAddress_1.MinWert = ((ushort)(0));
            this.uShortControl_ArrayAddress_1.Name = "uShortControl_ArrayAddress_1";
            this.uShortControl_ArrayAddress_1.ReadOnly = false;
            this.uShortControl_ArrayAddress_1.Size = new System.Drawing.Size(52, 20);
            this.uShortControl_ArrayAddress_1.TabIndex = 93;
            this.uShortControl_ArrayAddress_1.TextBackColor = System.Drawing.Color.White;
            this.uShortControl_ArrayAddress_1.Valid = false;
            this.uShortControl_ArrayAddress_1.ValidEnable = false;
            this.uShortControl_ArrayAddress_1.Wert = ((ushort)(0));
            // 
            // byteControl_ArraySize_2
            // 
            this.byteControl_ArraySize_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.byteControl_ArraySize_2.DefaultWert = 0;
            this.byteControl_ArraySize_2.InputFilter = Common.Controls.TypByteFormatInputFilter.DecimalHexBinary;
            this.byteControl_ArraySize_2.InputMask = true;
            this.byteControl_ArraySize_2.InputMaskEnable = true;
            this.byteControl_ArraySize_2.InputMode = Common.Controls.TypByteFormatInputMode.Decimal;
            this.byteControl_ArraySize_2.Location = new System.Drawing.Point(120, 180);
            this.byteControl_ArraySize_2.MaximumSize = new System.Drawing.Size(150, 20);
            this.byteControl_ArraySize_2.MaxWert = ((byte)(255));
            this.byteControl_ArraySize_2.MinimumSize = new System.Drawing.Size(20, 20);
            this.byteControl_ArraySize_2.MinWert = ((byte)(0));
            this.byteControl_ArraySize_2.Name = "byteControl_ArraySize_2";
            this.byteControl_ArraySize_2.ReadOnly = false;
            this.byteControl_ArraySize_2.Size = new System.Drawing.Size(40, 20);
            this.byteControl_ArraySize_2.TabIndex = 95;
            this.byteControl_ArraySize_2.TextBackColor = System.Drawing.Color.White;
            this.byteControl_ArraySize_2.Valid = false;
            this.byteControl_ArraySize_2.ValidEnable = false;
            this.byteControl_ArraySize_2.Wert = ((byte)(0));
            // 
            // uShortControl_ArrayAddress_2
            // 
            this.uShortControl_ArrayAddress_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uShortControl_ArrayAddress_2.DefaultWert = ((ushort)(0));
            this.uShortControl_ArrayAddress_2.Dtr1 = 0;
            this.uShortControl_ArrayAddress_2.Dtr2 = 0;
            this.uShortControl_ArrayAddress_2.High = 0;
            this.uShortControl_ArrayAddress_2.InputMask = true;
            this.uShortControl_ArrayAddress_2.InputMaskEnable = true;
            this.uShortControl_ArrayAddress_2.InputMode = Common.Controls.TypUShortFormatInputMode.Hex;
            this.uShortControl_ArrayAddress_2.Location = new System.Drawing.Point(60, 180);
            this.uShortControl_ArrayAddress_2.Low = 0;
            this.uShortControl_ArrayAddress_2.MaximumSize = new System.Drawing.Size(150, 20);
            this.uShortControl_ArrayAddress_2.MaxWert = ((ushort)(65535));
            this.uShortControl_ArrayAddress_2.MinimumSize = new System.Drawing.Size(20, 20);
            this.uShortControl_ArrayAddress_2.MinWert = ((ushort)(0));
            this.uShortControl_ArrayAddress_2.Name = "uShortControl_ArrayAddress_2";
            this.uShortControl_ArrayAddress_2.ReadOnly = false;
            this.uShortControl_ArrayAddress_2.Size = new System.Drawing.Size(52, 20);
            this.uShortControl_ArrayAddress_2.TabIndex = 96;
            this.uShortControl_ArrayAddress_2.TextBackColor = System.Drawing.Color.White;
            this.uShortControl_ArrayAddress_2.Valid = false;
            this.uShortControl_ArrayAddress_2.ValidEnable = false;
            this.uShortControl_ArrayAddress_2.Wert = ((ushort)(0));
            // 
            // byteControl_ArraySize_3
            // 
            this.byteControl_ArraySize_3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.byteControl_ArraySize_3.DefaultWert = 0;
            this.byteControl_ArraySize_3.InputFilter = Common.Controls.TypByteFormatInputFilter.DecimalHexBinary;
            this.byteControl_ArraySize_3.InputMask = true;
            this.byteControl_ArraySize_3.InputMaskEnable = true;
            this.byteControl_ArraySize_3.InputMode = Common.Controls.TypByteFormatInputMode.Decimal;
            this.byteControl_ArraySize_3.Location = new System.Drawing.Point(120, 204);
            this.byteControl_ArraySize_3.MaximumSize = new System.Drawing.Size(150, 20);
            this.byteControl_ArraySize_3.MaxWert = ((byte)(255));
            this.byteControl_ArraySize_3.MinimumSize = new System.Drawing.Size(20, 20);
            this.byteControl_ArraySize_3.MinWert = ((byte)(0));
            this.byteControl_ArraySize_3.Name = "byteControl_ArraySize_3";
            this.byteControl_ArraySize_3.ReadOnly = false;
            this.byteControl_ArraySize_3.Size = new System.Drawing.Size(40, 20);
            this.byteControl_ArraySize_3.TabIndex = 98;
            this.byteControl_ArraySize_3.TextBackColor = System.Drawing.Color.White;
            this.byteControl_ArraySize_3.Valid = false;
            this.byteControl_ArraySize_3.ValidEnable = false;
            this.byteControl_ArraySize_3.Wert = ((byte)(0));
            // 
            // uShortControl_ArrayAddress_3
            // 
            this.uShortControl_ArrayAddress_3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uShortControl_ArrayAddress_3.DefaultWert = ((ushort)(0));
            this.uShortControl_ArrayAddress_3.Dtr1 = 0;
            this.uShortControl_ArrayAddress_3.Dtr2 = 0;
            this.uShortControl_ArrayAddress_3.High = 0;
            this.uShortControl_ArrayAddress_3.InputMask = true;
            this.uShortControl_ArrayAddress_3.InputMaskEnable = true;
            this.uShortControl_ArrayAddress_3.InputMode = Common.Controls.TypUShortFormatInputMode.Hex;
            this.uShortControl_ArrayAddress_3.Location = new System.Drawing.Point(60, 204);
            this.uShortControl_ArrayAddress_3.Low = 0;
            this.uShortControl_ArrayAddress_3.MaximumSize = new System.Drawing.Size(150, 20);
            this.uShortControl_ArrayAddress_3.MaxWert = ((ushort)(65535));
            this.uShortControl_ArrayAddress_3.MinimumSize = new System.Drawing.Size(20, 20);
            this.uShortControl_ArrayAddress_3.MinWert = ((ushort)(0));
            this.uShortControl_ArrayAddress_3.Name = "uShortControl_ArrayAddress_3";
            this.uShortControl_ArrayAddress_3.ReadOnly = false;
            this.uShortControl_ArrayAddress_3.Size = new System.Drawing.Size(52, 20);
            this.uShortControl_ArrayAddress_3.TabIndex = 99;
            this.uShortControl_ArrayAddress_3.TextBackColor = System.Drawing.Color.White;
            this.uShortControl_ArrayAddress_3.Valid = false;
            this.uShortControl_ArrayAddress_3.ValidEnable = false;
            this.uShortControl_ArrayAddress_3.Wert = ((ushort)(0));
            // 
            // byteControl_ArraySize_4
            // 
            this.byteControl_ArraySize_4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.byteControl_ArraySize_4.DefaultWert = 0;
            this.byteControl_ArraySize_4.InputFilter = Common.Controls.TypByteFormatInputFilter.DecimalHexBinary;
            this.byteControl_ArraySize_4.InputMask = true;
            this.byteControl_ArraySize_4.InputMaskEnable = true;
            this.byteControl_ArraySize_4.InputMode = Common.Controls.TypByteFormatInputMode.Decimal;
            this.byteControl_ArraySize_4.Location = new System.Drawing.Point(120, 228);
            this.byteControl_ArraySize_4.MaximumSize = new System.Drawing.Size(150, 20);
            this.byteControl_ArraySize_4.MaxWert = ((byte)(255));
            this.byteControl_ArraySize_4.MinimumSize = new System.Drawing.Size(20, 20);
            this.byteControl_ArraySize_4.MinWert = ((byte)(0));
            this.byteControl_ArraySize_4.Name = "byteControl_ArraySize_4";
            this.byteControl_ArraySize_4.ReadOnly = false;
            this.byteControl_ArraySize_4.Size = new System.Drawing.Size(40, 20);
            this.byteControl_ArraySize_4.TabIndex = 101;
            this.byteControl_ArraySize_4.TextBackColor = System.Drawing.Color.White;
            this.byteControl_ArraySize_4.Valid = false;
            this.byteControl_ArraySize_4.ValidEnable = false;
            this.byteControl_ArraySize_4.Wert = ((byte)(0));
            // 
            // uShortControl_ArrayAddress_4
            // 
            this.uShortControl_ArrayAddress_4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uShortControl_ArrayAddress_4.DefaultWert = ((ushort)(0));
            this.uShortControl_ArrayAddress_4.Dtr1 = 0;
            this.uShortControl_ArrayAddress_4.Dtr2 = 0;
            this.uShortControl_ArrayAddress_4.High = 0;
            this.uShortControl_ArrayAddress_4.InputMask = true;
            this.uShortControl_ArrayAddress_4.InputMaskEnable = true;
            this.uShortControl_ArrayAddress_4.InputMode = Common.Controls.TypUShortFormatInputMode.Hex;
            this.uShortControl_ArrayAddress_4.Location = new System.Drawing.Point(60, 228);
            this.uShortControl_ArrayAddress_4.Low = 0;
            this.uShortControl_ArrayAddress_4.MaximumSize = new System.Drawing.Size(150, 20);
            this.uShortControl_ArrayAddress_4.MaxWert = ((ushort)(65535));
            this.uShortControl_ArrayAddress_4.MinimumSize = new System.Drawing.Size(20, 20);
            this.uShortControl_ArrayAddress_4.MinWert = ((ushort)(0));
            this.uShortControl_ArrayAddress_4.Name = "uShortControl_ArrayAddress_4";
            this.uShortControl_ArrayAddress_4.ReadOnly = false;
            this.uShortControl_ArrayAddress_4.Size = new System.Drawing.Size(52, 20);
            this.uShortControl_ArrayAddress_4.TabIndex = 102;
            this.uShortControl_ArrayAddress_4.TextBackColor = System.Drawing.Color.White;
            this.uShortControl_ArrayAddress_4.Valid = false;
            this.uShortControl_ArrayAddress_4.ValidEnable = false;
            this.uShortControl_ArrayAddress_4.Wert = ((ushort)(0));
            // 
            // textBox_VariableSetName
            // 
            this.textBox_VariableSetName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_VariableSetName.Location = new System.Drawing.Point(748, 432);
            this.textBox_VariableSetName.Name = "textBox_VariableSetName";
            this.textBox_VariableSetName.Size = new System.Drawing.Size(112, 20);
            this.textBox_VariableSetName.TabIndex = 128;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(752, 392);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 129;
            this.label5.Text = "Set Variable:";
            // 
            // textBox_VariableSetIndex
            // 
            this.textBox_VariableSetIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_VariableSetIndex.Location = new System.Drawing.Point(908, 408);
            this.textBox_VariableSetIndex.Name = "textBox_VariableSetIndex";
            this.textBox_VariableSetIndex.Size = new System.Drawing.Size(28, 20);
            this.textBox_VariableSetIndex.TabIndex = 130;
            this.textBox_VariableSetIndex.Text = "0";
            this.textBox_VariableSetIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(896, 404);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(18, 25);
            this.label6.TabIndex = 131;
            this.label6.Text = "[";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(932, 404);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 25);
            this.label7.TabIndex = 132;
            this.label7.Text = "] =";
            // 
            // btn_VariableSet
            // 
            this.btn_VariableSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_VariableSet.Location = new System.Drawing.Point(1028, 408);
            this.btn_VariableSet.Name = "btn_VariableSet";
            this.btn_VariableSet.Size = new System.Drawing.Size(27, 23);
            this.btn_VariableSet.TabIndex = 134;
            this.btn_VariableSet.Text = "->";
            this.btn_VariableSet.UseVisualStyleBackColor = true;
            this.btn_VariableSet.Click += new System.EventHandler(this.btn_VariableSet_Click);
            // 
            // comboBox_VariableSet
            // 
            this.comboBox_VariableSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_VariableSet.FormattingEnabled = true;
            this.comboBox_VariableSet.Location = new System.Drawing.Point(748, 408);
            this.comboBox_VariableSet.Name = "comboBox_VariableSet";
            this.comboBox_VariableSet.Size = new System.Drawing.Size(148, 21);
            this.comboBox_VariableSet.TabIndex = 136;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.btn_QueryGuid);
            this.panel2.Controls.Add(this.btn_SendVariables);
            this.panel2.Controls.Add(this.btn_MakePlusText);
            this.panel2.Controls.Add(this.btn_UpdateOel);
            this.panel2.Controls.Add(this.btn_Make);
            this.panel2.Controls.Add(this.btn_Stop);
            this.panel2.Controls.Add(this.btn_Send);
            this.panel2.Controls.Add(this.btn_ReadAndStart);
            this.panel2.Controls.Add(this.btn_SendBinary);
            this.panel2.Controls.Add(this.btn_SendCommands);
            this.panel2.Controls.Add(this.progressControl_Configuration);
            this.panel2.Location = new System.Drawing.Point(0, 312);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(744, 32);
            this.panel2.TabIndex = 137;
            // 
            // btn_QueryGuid
            // 
            this.btn_QueryGuid.Location = new System.Drawing.Point(680, 4);
            this.btn_QueryGuid.Name = "btn_QueryGuid";
            this.btn_QueryGuid.Size = new System.Drawing.Size(75, 23);
            this.btn_QueryGuid.TabIndex = 120;
            this.btn_QueryGuid.Text = "Guid?";
            this.btn_QueryGuid.UseVisualStyleBackColor = true;
            this.btn_QueryGuid.Click += new System.EventHandler(this.btn_QueryGuid_Click);
            // 
            // btn_SendVariables
            // 
            this.btn_SendVariables.Location = new System.Drawing.Point(644, 4);
            this.btn_SendVariables.Name = "btn_SendVariables";
            this.btn_SendVariables.Size = new System.Drawing.Size(31, 23);
            this.btn_SendVariables.TabIndex = 119;
            this.btn_SendVariables.Text = "V";
            this.btn_SendVariables.UseVisualStyleBackColor = true;
            this.btn_SendVariables.Click += new System.EventHandler(this.btn_SendVariables_Click);
            // 
            // progressControl_Configuration
            // 
            this.progressControl_Configuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressControl_Configuration.Location = new System.Drawing.Point(436, 4);
            this.progressControl_Configuration.Name = "progressControl_Configuration";
            this.progressControl_Configuration.Progress = null;
            this.progressControl_Configuration.Size = new System.Drawing.Size(143, 20);
            this.progressControl_Configuration.TabIndex = 79;
            this.progressControl_Configuration.Visible = false;
            // 
            // intControl_VariableSet
            // 
            this.intControl_VariableSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.intControl_VariableSet.DefaultWert = 0;
            this.intControl_VariableSet.Dtr1 = 0;
            this.intControl_VariableSet.Dtr2 = 0;
            this.intControl_VariableSet.InputFilter = Common.Controls.TypByteFormatInputFilter.DecimalHex;
            this.intControl_VariableSet.InputMask = true;
            this.intControl_VariableSet.InputMaskEnable = true;
            this.intControl_VariableSet.InputMode = Common.Controls.TypByteFormatInputMode.Decimal;
            this.intControl_VariableSet.Location = new System.Drawing.Point(968, 408);
            this.intControl_VariableSet.MaximumSize = new System.Drawing.Size(150, 20);
            this.intControl_VariableSet.MaxWert = 65535;
            this.intControl_VariableSet.MinimumSize = new System.Drawing.Size(20, 20);
            this.intControl_VariableSet.MinWert = 0;
            this.intControl_VariableSet.Name = "intControl_VariableSet";
            this.intControl_VariableSet.ReadOnly = false;
            this.intControl_VariableSet.Size = new System.Drawing.Size(56, 20);
            this.intControl_VariableSet.TabIndex = 135;
            this.intControl_VariableSet.TextBackColor = System.Drawing.Color.White;
            this.intControl_VariableSet.Wert = 0;
            // 
            // textOutControl_Variables
            // 
            this.textOutControl_Variables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textOutControl_Variables.BackColor = System.Drawing.SystemColors.Control;
            this.textOutControl_Variables.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textOutControl_Variables.Location = new System.Drawing.Point(748, 116);
            this.textOutControl_Variables.MaxCharakter = 32000;
            this.textOutControl_Variables.Name = "textOutControl_Variables";
            this.textOutControl_Variables.Size = new System.Drawing.Size(312, 272);
            this.textOutControl_Variables.TabIndex = 111;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.BackColor = System.Drawing.Color.Black;
            this.labelControl1.Location = new System.Drawing.Point(744, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.SaveBackColor = System.Drawing.Color.Black;
            this.labelControl1.Size = new System.Drawing.Size(2, 539);
            this.labelControl1.TabIndex = 104;
            this.labelControl1.Text = "labelControl1";
            // 
            // oelEditControl
            // 
            this.oelEditControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.oelEditControl.Location = new System.Drawing.Point(7, 4);
            this.oelEditControl.Name = "oelEditControl";
            this.oelEditControl.OelSourceText = new string[0];
            this.oelEditControl.Size = new System.Drawing.Size(733, 158);
            this.oelEditControl.TabIndex = 37;
            // 
            // textOut_Output
            // 
            this.textOut_Output.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textOut_Output.BackColor = System.Drawing.SystemColors.Control;
            this.textOut_Output.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textOut_Output.Location = new System.Drawing.Point(4, 344);
            this.textOut_Output.MaxCharakter = 32000;
            this.textOut_Output.Name = "textOut_Output";
            this.textOut_Output.Size = new System.Drawing.Size(736, 191);
            this.textOut_Output.TabIndex = 36;
            // 
            // OelTransmitTestControl_Professional
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textOut_Output);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.comboBox_VariableSet);
            this.Controls.Add(this.intControl_VariableSet);
            this.Controls.Add(this.btn_VariableSet);
            this.Controls.Add(this.textBox_VariableSetIndex);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox_VariableSetName);
            this.Controls.Add(this.btn_StopEventListe);
            this.Controls.Add(this.btn_StartEventListe);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btn_QueryEventListe);
            this.Controls.Add(this.comboBox_EventListe);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textOutControl_Variables);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_QueryVariable);
            this.Controls.Add(this.comboBox_Variable);
            this.Controls.Add(this.combo_Send);
            this.Controls.Add(this.button_SendText);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.oelEditControl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.text_Config);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel1);
            this.Name = "OelTransmitTestControl";
            this.Size = new System.Drawing.Size(1063, 538);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox text_Config;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_MakePlusText;
        private Common.Controls.TextOutControl textOut_Output;
        private Oel.OelEditControl oelEditControl;
        private System.Windows.Forms.Button btn_SendBinary;
        private System.Windows.Forms.Button btn_Stop;
        private System.Windows.Forms.Button btn_ReadAndStart;
        private Common.Controls.ProgressControl progressControl_Configuration;
        private System.Windows.Forms.Button btn_SendCommands;
        private System.Windows.Forms.Button btn_Send;
        private System.Windows.Forms.Button btn_Start_1;
        private System.Windows.Forms.Button bnt_Stop_1;
        private System.Windows.Forms.Button bnt_Stop_2;
        private System.Windows.Forms.Button btn_Start_2;
        private System.Windows.Forms.Button bnt_Stop_3;
        private System.Windows.Forms.Button btn_Start_3;
        private System.Windows.Forms.Button bnt_Stop_4;
        private System.Windows.Forms.Button btn_Start_4;
        private System.Windows.Forms.Button bnt_Stop_5;
        private System.Windows.Forms.Button btn_Start_5;
        private Common.Controls.ByteControl byteControl_ArraySize_1;
        private Common.Controls.UShortControl uShortControl_ArrayAddress_1;
        private System.Windows.Forms.Button bnt_QueryArray_1;
        private System.Windows.Forms.Button bnt_QueryArray_2;
        private Common.Controls.UShortControl uShortControl_ArrayAddress_2;
        private Common.Controls.ByteControl byteControl_ArraySize_2;
        private System.Windows.Forms.Button bnt_QueryArray_3;
        private Common.Controls.UShortControl uShortControl_ArrayAddress_3;
        private Common.Controls.ByteControl byteControl_ArraySize_3;
        private System.Windows.Forms.Button bnt_QueryArray_4;
        private Common.Controls.UShortControl uShortControl_ArrayAddress_4;
        private Common.Controls.ByteControl byteControl_ArraySize_4;
        private Common.Controls.LabelControl labelControl1;
        private System.Windows.Forms.ComboBox combo_Send;
        private System.Windows.Forms.Button button_SendText;
        private System.Windows.Forms.Button btn_UpdateOel;
        private System.Windows.Forms.ComboBox comboBox_Variable;
        private System.Windows.Forms.Button btn_QueryVariable;
        private System.Windows.Forms.Label label2;
        private Common.Controls.TextOutControl textOutControl_Variables;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_QueryPlayPos_1;
        private System.Windows.Forms.Button btn_QueryPlayPos_2;
        private System.Windows.Forms.Button btn_QueryPlayPos_3;
        private System.Windows.Forms.Button btn_QueryPlayPos_4;
        private System.Windows.Forms.Button btn_QueryPlayPos_5;
        private System.Windows.Forms.Button btn_Make;
        private System.Windows.Forms.Button btn_QueryPlayPos_0;
        private System.Windows.Forms.Button bnt_Stop_0;
        private System.Windows.Forms.Button btn_Start_0;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_QueryEventListe;
        private System.Windows.Forms.ComboBox comboBox_EventListe;
        private System.Windows.Forms.Button btn_StartEventListe;
        private System.Windows.Forms.Button btn_StopEventListe;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBox_VariableSetName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_VariableSetIndex;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btn_VariableSet;
        private Common.Controls.IntControl intControl_VariableSet;
        private System.Windows.Forms.ComboBox comboBox_VariableSet;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btn_SendVariables;
        private System.Windows.Forms.Button btn_QueryGuid;
    }
}

/*
 * A docking tool window that presents one OelData object on three tabs: a transmit/test control, a
 * device-configuration list and a page with XML save, load and test buttons. Both constructors
 * bind an OelData to the transmit control and then run the radio-selection handler once, so the
 * list opens on the default choice. The handler points the shared list control at one of the
 * OelData's three config containers, together with a column-descriptor list that is built on first
 * use and reused afterwards. Saving calls StoreOelSourceText on the transmit control before
 * writing, and loading calls UpdateOelSourceText after reading. The file also defines a tree-node
 * tag type and a comparer that orders nodes by it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DaliProfessional.DaliProfessional.Controls;

using WeifenLuo.WinFormsUI.Docking;

using Oel;

using SYROVIO.LMS.Localization;

using Professional;

using Common;
using static Common.Interfaces.LogbookTypes;


using System.Collections;

using DaliCommunication;
using Common.Controls;

namespace DaliProfessional_Common.Panels
{
	/// <summary>
	/// Payload stored in TreeNode.Tag and read by NodeSorter; a sortValue of -1 means no explicit
	/// position, so the sorter falls back to text order for some node types.
	/// </summary>
	public class TreeInfo
	{
		public Common.Global.DataInfo di = null;

		public PanelTree.BuildContentMenue dlgBuildContentMenue = null;

		public int sortValue = -1;
	}

	public class NodeSorter : IComparer
	{

		/// <summary>
		/// Any pair where either item is not a TreeNode, or either Tag is not a TreeInfo, compares
		/// as equal (0).
		/// </summary>
		public int Compare(object x, object y)
		{
			TreeNode tx = x as TreeNode;
			TreeNode ty = y as TreeNode;

			int compareResult = 0;
			if (tx != null && ty != null)
			{
				TreeInfo tiTx = tx.Tag as TreeInfo;
				TreeInfo tiTy = ty.Tag as TreeInfo;

				if (tiTx != null && tiTy != null)
				{
					// Only x's sortValue decides this branch; if it is set, it is compared against
					// y's value even when y's is -1, so x=3 and y=-1 gives a positive result and y
					// sorts first.
					if (tiTx.sortValue != -1)
					{
						compareResult = tiTx.sortValue.CompareTo(tiTy.sortValue);
					}
					else
					{
						// The type test looks at x alone; a room or unit node is ordered by
						// culture-aware text comparison, while every other type with sortValue -1
						// compares as equal.
						if ((tiTx.di.TypeInfo == Professional.DataType.Room)
							|| Professional.Unit.IsUnit(tiTx.di.TypeInfo))
						{
							compareResult = string.Compare(tx.Text, ty.Text);
						}
					}
				}
			}

			return compareResult;
		}
	}

	public class Panel_OelData_Professional : ToolWindow
	{
		#region Declaration
		private OelTransmitTestControl_Professional oelTransmitTestControl;
		private Oel.OelData oelData = null;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioSelection_Ballast;
		private System.Windows.Forms.RadioButton radioSelection_InputDeviceChannel;
		private BaseListControl baseListControl;
		private DataItemDiscriptorList dataItemList_ControlGear = null;
		private DataItemDiscriptorList dataItemList_InputDeviceChannel = null;
		private DataItemDiscriptorList dataItemList_PersistentVariables = null;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button btn_SaveAsXml;
		private System.Windows.Forms.Button btn_LoadAsXml;
		private System.Windows.Forms.RadioButton radioSelection_Udp;
		private System.Windows.Forms.Button btn_Test;
		private System.Windows.Forms.RadioButton radioButton_PersistentVariables;

		#endregion

		/// <summary>
		/// Creates its own empty OelData, so this panel works on data that no other object holds at
		/// first.
		/// </summary>
		public Panel_OelData_Professional()
		{
			InitializeComponent();

			// Double-buffered user painting makes the control draw through an off-screen buffer,
			// which reduces flicker on redraw.
			SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer,
				true);

			oelData = new Oel.OelData();
			oelTransmitTestControl.OelData = oelData;

			// The handler ignores sender and args and reads only the Checked states; the designer
			// checks Ballast, so the control-gear columns show first.
			this.radioSelection_Click(null, null);
		}

		/// <summary>
		/// The passed object is stored by reference, so edits made in this panel change the
		/// caller's instance; a null here makes the selection handler return at once and leaves the
		/// list unbound.
		/// </summary>
		public Panel_OelData_Professional(Oel.OelData oelData)
		{
			InitializeComponent();

			SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer,
				true);

			this.oelData = oelData;
			oelTransmitTestControl.OelData = oelData;

			this.radioSelection_Click(null, null);
		}

		/// <summary>
		/// Passes the connection to the transmit control and puts the unit's name in the tab
		/// caption, or a no-connection caption when it is null.
		/// </summary>
		public override void SetDaliUnit(DaliCommunication.DaliUnit_Base daliUnit)
		{
			oelTransmitTestControl.DaliUnit = daliUnit;
			if (daliUnit == null)
			{
				this.TabText = "Öl - No Connection";
			}
			else
			{
				this.TabText = "Öl - " + daliUnit.Name;
			}
		}

		/// <summary>
		/// Builds the control-gear columns only on the first call; later calls return at once, so
		/// the same list object is reused on every selection. Each descriptor gives a field name, a
		/// column width and, where needed, a display format; "port" uses the one-argument
		/// constructor.
		/// </summary>
		public void MakeList_ControlGear()
		{
			if (dataItemList_ControlGear == null)
			{
				dataItemList_ControlGear = new DataItemDiscriptorList();

				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("titel", 100));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("port"));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("shortAddress", 75));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("groups", 250));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("fadeTime", 100, TypeDataItemFormat.DaliFadeTime));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("fadeRate", 100, TypeDataItemFormat.DaliFadeRate));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("levelPhysMin", 120, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("levelMin", 100, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("levelMax", 100, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("levelPowerOn", 120, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("levelSysFailure", 150, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_0", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_1", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_2", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_3", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_4", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_5", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_6", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_7", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_8", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_9", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_10", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_11", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_12", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_13", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_14", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("scene_15", 75, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("relayIndex", 75));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("idRef", 75));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("p208_UpSwitchOnThreshold", 110, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("p208_UpSwitchOffThreshold", 110, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("p208_DownSwitchOnThreshold", 110, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("p208_DownSwitchOffThreshold", 110, TypeDataItemFormat.DaliProcent));
				dataItemList_ControlGear.list.Add(new DataItemDiscriptor("p208_ErrorHoldOffTime", 150, TypeDataItemFormat.DaliProcent));
			}
		}

		/// <summary>
		/// Lazily builds the input-device-channel columns once, in the same way as the control-gear
		/// list; configurationId is shown in hex.
		/// </summary>
		public void MakeList_InputDeviceChannel()
		{
			if (dataItemList_InputDeviceChannel == null)
			{
				dataItemList_InputDeviceChannel = new DataItemDiscriptorList();

				dataItemList_InputDeviceChannel.list.Add(new DataItemDiscriptor("titel", 100));
				dataItemList_InputDeviceChannel.list.Add(new DataItemDiscriptor("port"));
				dataItemList_InputDeviceChannel.list.Add(new DataItemDiscriptor("shortAddress", 75));
				dataItemList_InputDeviceChannel.list.Add(new DataItemDiscriptor("channel", 75));
				dataItemList_InputDeviceChannel.list.Add(new DataItemDiscriptor("version", 75));
				dataItemList_InputDeviceChannel.list.Add(new DataItemDiscriptor("configurationId", 100, TypeDataItemFormat.Hex));
				dataItemList_InputDeviceChannel.list.Add(new DataItemDiscriptor("signalEnable", 120));
				dataItemList_InputDeviceChannel.list.Add(new DataItemDiscriptor("eventListId", 120));
				dataItemList_InputDeviceChannel.list.Add(new DataItemDiscriptor("eventListName", 160));
				dataItemList_InputDeviceChannel.list.Add(new DataItemDiscriptor("idRef", 75));
			}
		}

		/// <summary>
		/// Lazily builds the four persistent-variable columns once.
		/// </summary>
		public void MakeList_PersistentVariables()
		{
			if (dataItemList_PersistentVariables == null)
			{
				dataItemList_PersistentVariables = new DataItemDiscriptorList();

				dataItemList_PersistentVariables.list.Add(new DataItemDiscriptor("titel", 200));
				dataItemList_PersistentVariables.list.Add(new DataItemDiscriptor("index", 75));
				dataItemList_PersistentVariables.list.Add(new DataItemDiscriptor("wert", 75));
				dataItemList_PersistentVariables.list.Add(new DataItemDiscriptor("address", 100));
			}
		}

		public void MakeList_Udp()
		{

		}

		/// <summary>
		/// Order per branch: ensure the column list exists, bind the container, set the
		/// shown-XML-name filter, then assign the columns.
		/// </summary>
		private void radioSelection_Click(object sender, EventArgs e)
		{
			// With no data there is nothing to bind, and the list keeps whatever it showed before.
			if (oelData == null)
			{
				return;
			}

			if (this.radioSelection_Ballast.Checked)
			{
				MakeList_ControlGear();
				baseListControl.SetContainer(oelData.controlGearConfigContainer);

				// Only the control-gear view adds a shown XML name; the other branches clear it,
				// so this name does not carry over into their views.
				baseListControl.AddShownXmlName("ControlGearConfig102");

				baseListControl.DataItemList = dataItemList_ControlGear;
			}
			else if (this.radioSelection_InputDeviceChannel.Checked)
			{
				MakeList_InputDeviceChannel();
				baseListControl.SetContainer(oelData.inputDeviceChannelConfigContainer);

				baseListControl.ClearShownXmlName();

				baseListControl.DataItemList = dataItemList_InputDeviceChannel;
			}
			else if (this.radioButton_PersistentVariables.Checked)
			{
				MakeList_PersistentVariables();
				baseListControl.SetContainer(oelData.persistentVariablesConfigContainer);

				baseListControl.ClearShownXmlName();

				baseListControl.DataItemList = dataItemList_PersistentVariables;
			}
			else if (this.radioSelection_Udp.Checked)
			{

			}
		}

		/// <summary>
		/// Writes the whole OelData to a chosen file as a UTF-8 XML document.
		/// </summary>
		private void btn_SaveAsXml_Click(object sender, EventArgs e)
		{
			// This runs before the dialog opens, so it happens even when the user cancels.
			oelTransmitTestControl.StoreOelSourceText();

			SaveFileDialog sfd = new SaveFileDialog();

			sfd.Title = "Save as xml file";
			sfd.Filter = "XML (*.xml)|*.xml";
			sfd.DefaultExt = "xml";

			if (sfd.ShowDialog() == DialogResult.OK)
			{
				XmlWriter xmlWrite = new XmlWriter();
				try
				{
					xmlWrite.Open(sfd.FileName, XmlMode.None, "", Encoding.UTF8);

					// WriteXml runs between the document start and end calls, so its output
					// becomes the document body.
					xmlWrite.Xml.WriteStartDocument();

					oelData.WriteXml(xmlWrite);

					xmlWrite.Xml.WriteEndDocument();

					xmlWrite.Xml.Close();
				}
				catch (Exception ex)
				{
					if (xmlWrite != null)
					{
						// On failure the writer is closed if it is still open, so the file handle
						// is released; the exception is only logged and is not shown to the user.
						if (xmlWrite.Xml.WriteState != System.Xml.WriteState.Closed)
						{
							xmlWrite.Xml.Close();
						}
					}

					ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex);

				}
			}
		}

		/// <summary>
		/// Reads an XML file and passes each matching element to oelData.ReadXml.
		/// </summary>
		private void btn_LoadAsXml_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();

			ofd.Title = "Save as xml file";
			ofd.Filter = "XML (*.xml)|*.xml";
			ofd.DefaultExt = "xml";

			if (ofd.ShowDialog() == DialogResult.OK)
			{
				XmlReader xmlReader = new XmlReader();

				// A missing file is skipped without a message, and the source-text refresh at the
				// end still runs.
				if (System.IO.File.Exists(ofd.FileName) == true)
				{
					xmlReader.Open(ofd.FileName, XmlMode.None, "Nichts");

					try
					{
					// Every node is visited; only an element whose name equals oelData.XmlName is
					// handed to ReadXml, which reads from the same reader.
					while (xmlReader.Xml.Read())
					{
						// This inner try logs an error from a single node and lets the loop go on
						// with the next Read, while the outer catch handles a failure of Read
						// itself.
						try
						{
							switch (xmlReader.Xml.NodeType)
							{
								case System.Xml.XmlNodeType.Element:
									if (xmlReader.Xml.Name == oelData.XmlName)
									{
										oelData.ReadXml(xmlReader);
									}
									break;
								case System.Xml.XmlNodeType.EndElement:
									break;
							}
						}
						catch (Exception ex)
						{
							ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex);
						}
					}

					}
					catch (Exception ex)
					{
						ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, ex);
					}
					finally
					{
						// The reader is closed whether the loop ends normally or through an
						// exception.
						xmlReader.Xml.Close();
					}
				}
			}

			// Runs on every path, including a cancelled dialog, so the transmit control always
			// re-reads its source text from the data.
			oelTransmitTestControl.UpdateOelSourceText();
		}

		/// <summary>
		/// Replaces the Oel sources with a fixed two-line sample text.
		/// </summary>
		private void btn_Test_Click(object sender, EventArgs e)
		{
			string[] text = new string[] {
                "Das ist ein Test",
                "Mit einer zweiten Zeile" };


			oelData.SetOelSourcen(text);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes only the designer component container, and only on an explicit dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: three tabs, and four radio buttons wired to the same selection handler
		/// with Ballast checked at start; HideOnClose hides the window instead of disposing it when
		/// it is closed.
		/// </summary>
		private void InitializeComponent()
		{
            Common.DataItemDiscriptorList dataItemDiscriptorList1 = new Common.DataItemDiscriptorList();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Panel_OelData_Professional));
            this.oelTransmitTestControl = new DaliProfessional.DaliProfessional.Controls.OelTransmitTestControl_Professional();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.baseListControl = new Common.Controls.BaseListControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_PersistentVariables = new System.Windows.Forms.RadioButton();
            this.radioSelection_Udp = new System.Windows.Forms.RadioButton();
            this.radioSelection_InputDeviceChannel = new System.Windows.Forms.RadioButton();
            this.radioSelection_Ballast = new System.Windows.Forms.RadioButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btn_Test = new System.Windows.Forms.Button();
            this.btn_LoadAsXml = new System.Windows.Forms.Button();
            this.btn_SaveAsXml = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // oelTransmitTestControl
            // 
            this.oelTransmitTestControl.DaliUnit = null;
            this.oelTransmitTestControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oelTransmitTestControl.Location = new System.Drawing.Point(3, 3);
            this.oelTransmitTestControl.Name = "oelTransmitTestControl";
            this.oelTransmitTestControl.OelData = null;
            this.oelTransmitTestControl.Size = new System.Drawing.Size(718, 588);
            this.oelTransmitTestControl.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(732, 620);
            this.tabControl.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.oelTransmitTestControl);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(724, 594);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Oel";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.baseListControl);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(724, 594);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Device Configuration";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // baseListControl
            // 
            this.baseListControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.baseListControl.DataItemList = dataItemDiscriptorList1;
            this.baseListControl.IndexVisible = false;
            this.baseListControl.Location = new System.Drawing.Point(4, 56);
            this.baseListControl.Name = "baseListControl";
            this.baseListControl.SelectElement = null;
            this.baseListControl.Size = new System.Drawing.Size(716, 536);
            this.baseListControl.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_PersistentVariables);
            this.groupBox1.Controls.Add(this.radioSelection_Udp);
            this.groupBox1.Controls.Add(this.radioSelection_InputDeviceChannel);
            this.groupBox1.Controls.Add(this.radioSelection_Ballast);
            this.groupBox1.Location = new System.Drawing.Point(8, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(424, 44);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selection";
            // 
            // radioButton_PersistentVariables
            // 
            this.radioButton_PersistentVariables.AutoSize = true;
            this.radioButton_PersistentVariables.Location = new System.Drawing.Point(216, 16);
            this.radioButton_PersistentVariables.Name = "radioButton_PersistentVariables";
            this.radioButton_PersistentVariables.Size = new System.Drawing.Size(117, 17);
            this.radioButton_PersistentVariables.TabIndex = 4;
            this.radioButton_PersistentVariables.Text = "Persistent Variables";
            this.radioButton_PersistentVariables.UseVisualStyleBackColor = true;
            this.radioButton_PersistentVariables.Click += new System.EventHandler(this.radioSelection_Click);
            // 
            // radioSelection_Udp
            // 
            this.radioSelection_Udp.AutoSize = true;
            this.radioSelection_Udp.Location = new System.Drawing.Point(348, 16);
            this.radioSelection_Udp.Name = "radioSelection_Udp";
            this.radioSelection_Udp.Size = new System.Drawing.Size(45, 17);
            this.radioSelection_Udp.TabIndex = 3;
            this.radioSelection_Udp.Text = "Udp";
            this.radioSelection_Udp.UseVisualStyleBackColor = true;
            this.radioSelection_Udp.Click += new System.EventHandler(this.radioSelection_Click);
            // 
            // radioSelection_InputDeviceChannel
            // 
            this.radioSelection_InputDeviceChannel.AutoSize = true;
            this.radioSelection_InputDeviceChannel.Location = new System.Drawing.Point(80, 16);
            this.radioSelection_InputDeviceChannel.Name = "radioSelection_InputDeviceChannel";
            this.radioSelection_InputDeviceChannel.Size = new System.Drawing.Size(125, 17);
            this.radioSelection_InputDeviceChannel.TabIndex = 2;
            this.radioSelection_InputDeviceChannel.Text = "InputDevice-Channel";
            this.radioSelection_InputDeviceChannel.UseVisualStyleBackColor = true;
            this.radioSelection_InputDeviceChannel.Click += new System.EventHandler(this.radioSelection_Click);
            // 
            // radioSelection_Ballast
            // 
            this.radioSelection_Ballast.AutoSize = true;
            this.radioSelection_Ballast.Checked = true;
            this.radioSelection_Ballast.Location = new System.Drawing.Point(12, 16);
            this.radioSelection_Ballast.Name = "radioSelection_Ballast";
            this.radioSelection_Ballast.Size = new System.Drawing.Size(56, 17);
            this.radioSelection_Ballast.TabIndex = 0;
            this.radioSelection_Ballast.TabStop = true;
            this.radioSelection_Ballast.Text = "Ballast";
            this.radioSelection_Ballast.UseVisualStyleBackColor = true;
            this.radioSelection_Ballast.Click += new System.EventHandler(this.radioSelection_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btn_Test);
            this.tabPage3.Controls.Add(this.btn_LoadAsXml);
            this.tabPage3.Controls.Add(this.btn_SaveAsXml);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(724, 594);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Test";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btn_Test
            // 
            this.btn_Test.Location = new System.Drawing.Point(36, 196);
            this.btn_Test.Name = "btn_Test";
            this.btn_Test.Size = new System.Drawing.Size(75, 23);
            this.btn_Test.TabIndex = 2;
            this.btn_Test.Text = "Test";
            this.btn_Test.UseVisualStyleBackColor = true;
            this.btn_Test.Click += new System.EventHandler(this.btn_Test_Click);
            // 
            // btn_LoadAsXml
            // 
            this.btn_LoadAsXml.Location = new System.Drawing.Point(36, 76);
            this.btn_LoadAsXml.Name = "btn_LoadAsXml";
            this.btn_LoadAsXml.Size = new System.Drawing.Size(88, 28);
            this.btn_LoadAsXml.TabIndex = 1;
            this.btn_LoadAsXml.Text = "Load Xml";
            this.btn_LoadAsXml.UseVisualStyleBackColor = true;
            this.btn_LoadAsXml.Click += new System.EventHandler(this.btn_LoadAsXml_Click);
            // 
            // btn_SaveAsXml
            // 
            this.btn_SaveAsXml.Location = new System.Drawing.Point(36, 28);
            this.btn_SaveAsXml.Name = "btn_SaveAsXml";
            this.btn_SaveAsXml.Size = new System.Drawing.Size(88, 28);
            this.btn_SaveAsXml.TabIndex = 0;
            this.btn_SaveAsXml.Text = "Save Xml";
            this.btn_SaveAsXml.UseVisualStyleBackColor = true;
            this.btn_SaveAsXml.Click += new System.EventHandler(this.btn_SaveAsXml_Click);
            // 
            // Panel_OelData_Professional
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(731, 616);
            this.Controls.Add(this.tabControl);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Panel_OelData_Professional";
            this.TabText = "Oel Data";
            this.Text = "Vorlage";
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * A WinForms page that builds a firmware update (.ofw) file from a chosen product, a version
 * number, a comment, per-hardware .bin files and an output directory. Every edit handler writes
 * into the shared firmwareCreateEntry and then calls RefreshCreateData, which hands the entry to
 * adapterCreateFirmware, asks it whether the data is valid, recomputes the output path and shows
 * or hides controls to match. The product choice decides how many hardware entries exist, and so
 * how many of the five file slots can be filled. The create button passes the last computed path
 * to the adapter and reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

using Common.Interfaces;
using DaliCommunication.Adapter;
namespace Common.Controls
{
	public class AboutPage_FirmwareCreate : AboutPage_Base
	{
		#region Delegates
		/// <summary>
		/// Has the same parameterless void signature as DlgRefreshCreateData, so RefreshCreateData
		/// can wrap that method and pass it to Control.Invoke.
		/// </summary>
		private delegate void TypeDlgFirmwareCreateData();
		#endregion Delegates
		#region Constructor
		/// <summary>
		/// The combo box is filled here rather than on Load, so it already holds its items when the
		/// page first appears; any exception during construction is swallowed.
		/// </summary>
		public AboutPage_FirmwareCreate()
		{
			try
			{
				// This must run before SetComboBoxProduct, because the combo box does not exist
				// until InitializeComponent creates it.
				InitializeComponent();
				SetComboBoxProduct();
			}
			catch
			{
			}
		}
		#endregion Constructor
		#region Events
		private void AboutPage_FirmwareCreate_Load(object sender, EventArgs e)
		{
			try
			{
				// Clears any previous entry first, so the refresh that follows works on fresh
				// data.
				ResetFirmwareCreateData();

				// Runs before the labels below are localized, so the firmware file labels of
				// visible slots show the resource text until the next refresh replaces them with
				// hardware names.
				RefreshCreateData();

				this.Text = GetTabText();

				label_CreateProduct.Text = Resource.GetString("IDS_Product");
				label_CreateComment.Text = Resource.GetString("IDS_Comment");
				label_OutputDirectory.Text = Resource.GetString("IDS_OutputDirectory");
				label_CreateVersionMinor.Text = Resource.GetString("IDS_VersionMinor");
				label_CreateVersionMajor.Text = Resource.GetString("IDS_VersionMajor");

				groupBox_Firmware.Text = Resource.GetString("IDS_FirmwareFiles");
				label_FirmwareFile1.Text = Resource.GetString("IDS_FirmwareFile1");
				label_FirmwareFile2.Text = Resource.GetString("IDS_FirmwareFile2");
				label_FirmwareFile3.Text = Resource.GetString("IDS_FirmwareFile3");
				label_FirmwareFile4.Text = Resource.GetString("IDS_FirmwareFile4");
				label_FirmwareFile5.Text = Resource.GetString("IDS_FirmwareFile5");

				button_FirmwareFile1.Text = Resource.GetString("IDS_Browse");
				button_FirmwareFile2.Text = Resource.GetString("IDS_Browse");
				button_FirmwareFile3.Text = Resource.GetString("IDS_Browse");
				button_FirmwareFile4.Text = Resource.GetString("IDS_Browse");
				button_FirmwareFile5.Text = Resource.GetString("IDS_Browse");
				button_OutputDirectoryBrowse.Text = Resource.GetString("IDS_Browse");
				button_CreateUpdateFile.Text = Resource.GetString("IDS_CreateUpdateFile");

				// Shows whatever DirectoryOfwCreate held when the page loaded.
				textBox_OutputDirectory.Text = directoryOfwCreate.ToString();
			}
			catch
			{
			}
		}
		#endregion Events

		#region Set ComboBoxs
		/// <summary>
		/// Rebinds the product combo to three fixed items (None, Magic, Professional), each pairing
		/// a display name with its Firmware.Product value.
		/// </summary>
		public void SetComboBoxProduct()
		{
			try
			{
				// Detaching the data source before refilling the same list lets the reassignment
				// below rebind it, so the combo shows the new items.
				comboBox_CreateProduct.DataSource = null;

				comboDataProduct.Clear();
				comboDataProduct.Add(new BoxData(Firmware.GetNameProduct(Firmware.Product.None), Firmware.Product.None));
				comboDataProduct.Add(new BoxData(Firmware.GetNameProduct(Firmware.Product.Magic), Firmware.Product.Magic));
				comboDataProduct.Add(new BoxData(Firmware.GetNameProduct(Firmware.Product.Professional), Firmware.Product.Professional));

				comboBox_CreateProduct.DataSource = comboDataProduct;
				comboBox_CreateProduct.ValueMember = BoxData.ValueMember;
				comboBox_CreateProduct.DisplayMember = BoxData.DisplayMember;
				// Selects None; a programmatic change like this does not raise
				// SelectionChangeCommitted, so SetProductData is not called here.
				comboBox_CreateProduct.SelectedIndex = 0;
			}
			catch
			{
			}
		}
		#endregion
		#region Events button_CreateOutputFileBrowse
		/// <summary>
		/// Lets the user pick the output directory. The inner catch swallows dialog errors, and the
		/// finally still refreshes so the computed output path follows the new directory.
		/// </summary>
		private void button_CreateOutputFileBrowse_Click(object sender, EventArgs e)
		{
			try
			{
				try
				{
					FolderBrowserDialog dlgDir = new FolderBrowserDialog();
					dlgDir.Description = Resource.GetString("IDS_UpdateFile_Directory");
					// Opens the dialog at the current output directory; when that is empty, the
					// dialog picks its own start location.
					dlgDir.SelectedPath = directoryOfwCreate.ToString();
					if (dlgDir.ShowDialog() == DialogResult.OK)
					{
						directoryOfwCreate = dlgDir.SelectedPath;
						textBox_OutputDirectory.Text = directoryOfwCreate;
					}
				}
				catch
				{
				}
			}
			finally
			{
				RefreshCreateData();
			}
		}
		#endregion Events button_CreateOutputFileBrowse
		#region Comment -------------------------------------------------------------------------
		/// <summary>
		/// Copies the comment text straight into the entry, then refreshes so the adapter gets the
		/// updated entry.
		/// </summary>
		private void textBox_CreateComment_TextChanged(object sender, EventArgs e)
		{
			try
			{
				TextBox textBoxSender = (TextBox)sender;

				try
				{
					firmwareCreateEntry.comment = textBoxSender.Text;
				}
				catch
				{
				}

				RefreshCreateData();
			}
			catch
			{
			}
		}
		#endregion
		#region Version minor -------------------------------------------------------------------
		/// <summary>
		/// A failed parse (empty or non-numeric text) is swallowed and keeps the previous minor
		/// version; the refresh then writes that previous number back into the text box, so typing
		/// "x" over "3" shows "3" again.
		/// </summary>
		private void textBox_CreateVersionMinor_TextChanged(object sender, EventArgs e)
		{
			try
			{
				TextBox textBoxSender = (TextBox)sender;

				try
				{
					firmwareCreateEntry.versionMinor = int.Parse(textBoxSender.Text);
				}
				catch
				{
				}

				RefreshCreateData();
			}
			catch
			{
			}
		}
		#endregion
		#region Version major -------------------------------------------------------------------
		/// <summary>
		/// Same parse-and-refresh rule as the minor version: text that int.Parse rejects leaves
		/// versionMajor as it was, and the refresh puts the old value back.
		/// </summary>
		private void textBox_CreateVersionMajor_TextChanged(object sender, EventArgs e)
		{
			try
			{
				TextBox textBoxSender = (TextBox)sender;

				try
				{
					firmwareCreateEntry.versionMajor = int.Parse(textBoxSender.Text);
				}
				catch
				{
				}

				RefreshCreateData();
			}
			catch
			{
			}
		}
		#endregion
		#region Product -------------------------------------------------------------------------
		/// <summary>
		/// Runs only on a user selection. It reads the Firmware.Product stored in the selected
		/// BoxData and rebuilds the hardware list for it.
		/// </summary>
		private void comboBox_CreateProduct_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			try
			{
				BoxData boxData = (BoxData)comboBox_CreateProduct.SelectedItem;

				Firmware.Product idProduct = Firmware.Product.None;

				if (boxData != null)
				{
					idProduct = (Firmware.Product)boxData.Data;
					SetProductData(idProduct);
				}

				RefreshCreateData();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Rebuilds the entry only when the product actually changes, so choosing the same product
		/// again keeps the files already picked. Otherwise the entry is reset and filled with the
		/// hardware entries for that product.
		/// </summary>
		private void SetProductData(Firmware.Product parProduct)
		{
			try
			{
				FirmwareEntryHardware firmwareEntryHW = null;

				// Comparing against the current idProduct is what keeps version, comment and file
				// choices when the user re-commits the same product.
				if (parProduct != firmwareCreateEntry.idProduct)
				{
					firmwareCreateEntry.Reset();

					firmwareCreateEntry.idProduct = parProduct;

					switch (parProduct)
					{
						// None adds no hardware, so the firmware group box and all file slots stay
						// hidden on refresh.
						case Firmware.Product.None:
							break;

						// Adds two entries, so file slots 1 and 2 map to these two hardware ids in
						// this order.
						case Firmware.Product.Professional:
							firmwareEntryHW = new FirmwareEntryHardware();
							firmwareEntryHW.idHw = Firmware.Hardware.Professional_4_Ports_512MB;
							firmwareCreateEntry.entryHW.Add(firmwareEntryHW);

							firmwareEntryHW = new FirmwareEntryHardware();
							firmwareEntryHW.idHw = Firmware.Hardware.Professional_4_Ports_512MB_RTC;
							firmwareCreateEntry.entryHW.Add(firmwareEntryHW);

							break;

						// Also adds two entries, in the order Magic then Magic_v2, which sets
						// which slot belongs to which hardware.
						case Firmware.Product.Magic:
							firmwareEntryHW = new FirmwareEntryHardware();
							firmwareEntryHW.idHw = Firmware.Hardware.Magic;
							firmwareCreateEntry.entryHW.Add(firmwareEntryHW);

							firmwareEntryHW = new FirmwareEntryHardware();
							firmwareEntryHW.idHw = Firmware.Hardware.Magic_v2;
							firmwareCreateEntry.entryHW.Add(firmwareEntryHW);
							break;
					}
				}
			}
			catch
			{
			}
		}
		#endregion
		#region 1 -------------------------------------------------------------------------------
		/// <summary>
		/// Slot buttons 1 to 5 pass zero-based indices 0 to 4 together with their own text box.
		/// </summary>
		private void button_FirmwareFile1_Click(object sender, EventArgs e)
		{
			try
			{
				FirmwareFileBrowse(0, textBox_FirmwareFile1);
			}
			catch
			{
			}
		}
		#endregion
		#region 2 -------------------------------------------------------------------------------
		private void button_FirmwareFile2_Click(object sender, EventArgs e)
		{
			try
			{
				FirmwareFileBrowse(1, textBox_FirmwareFile2);
			}
			catch
			{
			}
		}
		#endregion
		#region 3 -------------------------------------------------------------------------------
		private void button_FirmwareFile3_Click(object sender, EventArgs e)
		{
			try
			{
				FirmwareFileBrowse(2, textBox_FirmwareFile3);
			}
			catch
			{
			}
		}
		#endregion
		#region FirmwareFile --------------------------------------------------------------------
		/// <summary>
		/// Picks a .bin file for the hardware entry at parIndex. When the entry list is no longer
		/// than parIndex, nothing opens and only the refresh runs; for example, with two entries,
		/// slot 3 (index 2) fails the check.
		/// </summary>
		private void FirmwareFileBrowse(int parIndex, TextBox parTextBox)
		{
			try
			{
				try
				{
					if (firmwareCreateEntry.entryHW.Count > parIndex)
					{
						OpenFileDialog dlgOpenFile = new OpenFileDialog();
						dlgOpenFile.Title = Resource.GetString("IDS_Firmware_Open");
						dlgOpenFile.Filter = Resource.GetString("IDS_Filter_FirmwareBin");
						dlgOpenFile.DefaultExt = "bin";
						dlgOpenFile.InitialDirectory = directoryBinCreate;

						if (dlgOpenFile.ShowDialog() == DialogResult.OK)
						{
							// The folder is remembered before the file is checked, so the next
							// dialog opens there even if this pick is rejected.
							directoryBinCreate = Path.GetDirectoryName(dlgOpenFile.FileName);

							string strText = string.Empty;

							try
							{
								// Only a file that exists is stored in the entry; the text box
								// shows just the file name, while the entry keeps the full path.
								if (File.Exists(dlgOpenFile.FileName))
								{
									firmwareCreateEntry.entryHW[parIndex].fileNameBin = dlgOpenFile.FileName;

									if (parTextBox != null)
									{
										parTextBox.Text = Path.GetFileName(firmwareCreateEntry.entryHW[parIndex].fileNameBin);
									}
								}
								else
								{
									// The message is the full path followed directly by the
									// resource text, with no separator added here.
									strText = dlgOpenFile.FileName + Resource.GetString("IDS_CannotBeRead");
									MessageBox.Show(this, strText, Resource.GetString("IDS_Attention"), MessageBoxButtons.OK);
								}
							}
							catch
							{
								strText = dlgOpenFile.FileName + Resource.GetString("IDS_CannotBeRead");
								MessageBox.Show(this, strText, Resource.GetString("IDS_Attention"), MessageBoxButtons.OK);
							}
						}
					}
				}
				catch
				{
				}
			}
			finally
			{
				// Runs even when the dialog is cancelled or the index is out of range, so controls
				// always reflect the entry.
				RefreshCreateData();
			}
		}
		#endregion FirmwareFile
		#region 4 -------------------------------------------------------------------------------
		private void button_FirmwareFile4_Click(object sender, EventArgs e)
		{
			try
			{
				FirmwareFileBrowse(3, textBox_FirmwareFile4);
			}
			catch
			{
			}
		}
		#endregion
		#region 5 -------------------------------------------------------------------------------
		private void button_FirmwareFile5_Click(object sender, EventArgs e)
		{
			try
			{
				FirmwareFileBrowse(4, textBox_FirmwareFile5);
			}
			catch
			{
			}
		}
		#endregion
		#region <GUI> ---------------------------------------------------------------------------
		#region RefreshCreateData
		/// <summary>
		/// Entry point for every refresh. From a non-UI thread it marshals DlgRefreshCreateData
		/// through Control.Invoke and blocks until it has run; on the UI thread it calls it
		/// directly.
		/// </summary>
		public void RefreshCreateData()
		{
			if (this.InvokeRequired)
			{
				try
				{
					TypeDlgFirmwareCreateData dlgFirmwareCreate = new TypeDlgFirmwareCreateData(DlgRefreshCreateData);
					this.Invoke(dlgFirmwareCreate, null);
				}
				catch
				{
				}
			}
			else
			{
				DlgRefreshCreateData();
			}
		}
		/// <summary>
		/// Pushes the entry to the adapter, then derives the output path and control states from
		/// the entry and the adapter's verdict. Any exception stops the update partway, leaving the
		/// remaining controls as they were.
		/// </summary>
		private void DlgRefreshCreateData()
		{
			#region local variables
			string strText = string.Empty;
			string strLabel = string.Empty;
			bool blnDataIsValid;
			bool blnFirmwareFilesVisible;
			bool blnCreateElements;
			int intControlIndex;
			#endregion local variables

			try
			{
				// This has to come before the validity check, so the adapter judges the current
				// entry and not an older copy.
				SetFirmwareCreateData();

				blnDataIsValid = adapterCreateFirmware.FirmwareFileCreateDataIsValid();

				// The file name is the product enum name, the major version and a zero-padded
				// two-digit minor version; for example Magic, 2 and 5 give "Magic v2.05.ofw", and
				// a minor version of 12 gives "v2.12".
				strLabel = firmwareCreateEntry.idProduct + " v" + firmwareCreateEntry.versionMajor + "." + firmwareCreateEntry.versionMinor.ToString("00") + ".ofw";
				// With an empty output directory, Path.Combine returns just the file name, so
				// fileCreate is a relative path.
				fileCreate = Path.Combine(directoryOfwCreate, strLabel);

				// Version, comment and output directory controls appear only once a real product
				// is chosen; the product label and combo box always show.
				blnCreateElements = (firmwareCreateEntry.idProduct != Firmware.Product.None);

				groupBox_Firmware.Visible = (firmwareCreateEntry.entryHW.Count > 0);

				button_OutputDirectoryBrowse.Visible = true;
				button_OutputDirectoryBrowse.Enabled = blnCreateElements;
				label_OutputDirectory.Visible = blnCreateElements;
				textBox_OutputDirectory.Visible = blnCreateElements;
				// Only the adapter's validity result decides whether the create button shows; it
				// does not depend on the product directly.
				button_CreateUpdateFile.Visible = blnDataIsValid;
				label_CreateComment.Visible = blnCreateElements;
				textBox_CreateComment.Visible = blnCreateElements;
				label_CreateVersionMinor.Visible = blnCreateElements;
				textBox_CreateVersionMinor.Visible = blnCreateElements;
				label_CreateVersionMajor.Visible = blnCreateElements;
				textBox_CreateVersionMajor.Visible = blnCreateElements;
				label_CreateProduct.Visible = true;
				comboBox_CreateProduct.Visible = true;
				button_OutputDirectoryBrowse.Visible = (blnCreateElements);

				// Writes the entry back into the editable boxes; this is what puts the old number
				// back after a failed version parse.
				textBox_CreateComment.Text = firmwareCreateEntry.comment;
				textBox_CreateVersionMinor.Text = firmwareCreateEntry.versionMinor.ToString();
				textBox_CreateVersionMajor.Text = firmwareCreateEntry.versionMajor.ToString();

				// Maps entry index to slot 1 to 5. Slots past the entry count are blanked and
				// hidden, and entries past the fifth have no slot.
				for (intControlIndex = 0; intControlIndex < 5; intControlIndex++)
				{
					blnFirmwareFilesVisible = (firmwareCreateEntry.entryHW.Count > intControlIndex);

					strText = string.Empty;
					strLabel = string.Empty;

					if (blnFirmwareFilesVisible)
					{
						// Visible slots get the hardware name as their label and the file name of
						// the chosen .bin as their text.
						strText = Firmware.GetNameHW(firmwareCreateEntry.entryHW[intControlIndex].idHw);
						strLabel = Path.GetFileName(firmwareCreateEntry.entryHW[intControlIndex].fileNameBin);
					}

					switch (intControlIndex)
					{
						case 0:
							label_FirmwareFile1.Text = strText;
							label_FirmwareFile1.Visible = blnFirmwareFilesVisible;
							textBox_FirmwareFile1.Text = strLabel;
							textBox_FirmwareFile1.Visible = blnFirmwareFilesVisible;
							button_FirmwareFile1.Visible = blnFirmwareFilesVisible;
							break;

						case 1:
							label_FirmwareFile2.Text = strText;
							label_FirmwareFile2.Visible = blnFirmwareFilesVisible;
							textBox_FirmwareFile2.Text = strLabel;
							textBox_FirmwareFile2.Visible = blnFirmwareFilesVisible;
							button_FirmwareFile2.Visible = blnFirmwareFilesVisible;
							break;

						case 2:
							label_FirmwareFile3.Text = strText;
							label_FirmwareFile3.Visible = blnFirmwareFilesVisible;
							textBox_FirmwareFile3.Text = strLabel;
							textBox_FirmwareFile3.Visible = blnFirmwareFilesVisible;
							button_FirmwareFile3.Visible = blnFirmwareFilesVisible;
							break;

						case 3:
							label_FirmwareFile4.Text = strText;
							label_FirmwareFile4.Visible = blnFirmwareFilesVisible;
							textBox_FirmwareFile4.Text = strLabel;
							textBox_FirmwareFile4.Visible = blnFirmwareFilesVisible;
							button_FirmwareFile4.Visible = blnFirmwareFilesVisible;
							break;

						case 4:
							label_FirmwareFile5.Text = strText;
							label_FirmwareFile5.Visible = blnFirmwareFilesVisible;
							textBox_FirmwareFile5.Text = strLabel;
							textBox_FirmwareFile5.Visible = blnFirmwareFilesVisible;
							button_FirmwareFile5.Visible = blnFirmwareFilesVisible;
							break;
					}
				}
			}
			catch
			{
			}
		}
		#endregion RefreshCreateData
		#endregion <GUI>
		#region button_CreateUpdateFile ---------------------------------------------------------
		/// <summary>
		/// Builds the file at the path worked out by the last refresh. An empty return string from
		/// the adapter means success; any other text is the error detail.
		/// </summary>
		private void button_CreateUpdateFile_Click(object sender, EventArgs e)
		{
			try
			{
				#region local variables
				string strStart = string.Empty;
				string strText = string.Empty;
				#endregion

				strStart = adapterCreateFirmware.FirmwareFileCreateStart(fileCreate);

				if (strStart.Length == 0)
				{
					strText = fileCreate + " " + Resource.GetString("IDS_Created");
					MessageBox.Show(this, strText, Resource.GetString("IDS_Success"), MessageBoxButtons.OK);
				}
				else
				{
					strText = fileCreate + " " + Resource.GetString("IDS_NotCreated");
					// Failures are logged in the logbook before being shown, so they stay recorded
					// after the message box is closed.
					ProtocolCenter.Add(LogbookTypes.RaiseCategory.ERROR, LogbookTypes.Logging.ALL, strText, strStart);

					// Two line breaks put a blank line between the headline and the adapter's
					// error detail.
					strText = strText + Environment.NewLine;
					strText = strText + Environment.NewLine;
					strText = strText + strStart;
					MessageBox.Show(this, strText, Resource.GetString("IDS_Attention"), MessageBoxButtons.OK);
				}
			}
			catch
			{
			}
		}
		#endregion Create package upload data
		#region Firmware file create ------------------------------------------------------------
		/// <summary>
		/// Any exception from Reset is swallowed.
		/// </summary>
		private void ResetFirmwareCreateData()
		{
			try
			{
				firmwareCreateEntry.Reset();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Hands the entry to the adapter; DlgRefreshCreateData calls this before every validity
		/// check.
		/// </summary>
		private void SetFirmwareCreateData()
		{
			try
			{
				adapterCreateFirmware.FirmwareFileCreateDataSet(firmwareCreateEntry);
			}
			catch
			{
			}
		}
		#endregion Firmware file create
		#region Var(s) --------------------------------------------------------------------------
		/// <summary>
		/// The output directory for the .ofw file. It must be set before Load to appear in the text
		/// box; the folder dialog also writes it.
		/// </summary>
		public string DirectoryOfwCreate
		{
			get
			{
				return directoryOfwCreate;
			}

			set
			{
				directoryOfwCreate = value;
			}
		}
		/// <summary>
		/// The folder the .bin file dialog starts in; each accepted dialog pick replaces it.
		/// </summary>
		public string DirectoryBinCreate
		{
			get
			{
				return directoryBinCreate;
			}

			set
			{
				directoryBinCreate = value;
			}
		}
		#endregion Var(s)
		#region GetTabText
		/// <summary>
		/// Used on Load as the page's Text, taken from the same resource string as the create
		/// button.
		/// </summary>
		public override string GetTabText()
		{
			return Resource.GetString("IDS_CreateUpdateFile");
		}
		#endregion GetTabText
		#region variables -----------------------------------------------------------------------
		/// <summary>
		/// Backing list for the product combo box; SetComboBoxProduct clears and refills it.
		/// </summary>
		private List<BoxData> comboDataProduct = new List<BoxData>();
		/// <summary>
		/// Creates each refresh's entry copy and validity check, as well as the final file.
		/// </summary>
		private DaliCommunication.Adapter.Adapter_Base adapterCreateFirmware = new Adapter_Base();
		/// <summary>
		/// Recomputed on every refresh and read only by the create button, so it always matches the
		/// last refresh.
		/// </summary>
		private string fileCreate = string.Empty;
		private string directoryOfwCreate = string.Empty;
		private string directoryBinCreate = string.Empty;
		/// <summary>
		/// The single entry edited by every handler; its product id decides how many hardware
		/// entries exist.
		/// </summary>
		private FirmwareEntry firmwareCreateEntry = new FirmwareEntry();
		#endregion variables

		#region FormDesigner generated code -----------------------------------------------------
		#region my Elements ---------------------------------------------------------------------
		private System.Windows.Forms.GroupBox groupBox_Firmware;
		private System.Windows.Forms.Button button_FirmwareFile4;
		private System.Windows.Forms.Label label_FirmwareFile4;
		private System.Windows.Forms.TextBox textBox_FirmwareFile4;
		private System.Windows.Forms.Button button_FirmwareFile5;
		private System.Windows.Forms.Label label_FirmwareFile5;
		private System.Windows.Forms.TextBox textBox_FirmwareFile5;
		private System.Windows.Forms.Button button_FirmwareFile1;
		private System.Windows.Forms.Label label_FirmwareFile1;
		private System.Windows.Forms.TextBox textBox_FirmwareFile1;
		private System.Windows.Forms.Button button_FirmwareFile3;
		private System.Windows.Forms.Label label_FirmwareFile3;
		private System.Windows.Forms.TextBox textBox_FirmwareFile3;
		private System.Windows.Forms.Button button_FirmwareFile2;
		private System.Windows.Forms.Label label_FirmwareFile2;
		private System.Windows.Forms.TextBox textBox_FirmwareFile2;
		private System.Windows.Forms.ComboBox comboBox_CreateProduct;
		private System.Windows.Forms.Label label_CreateProduct;
		private System.Windows.Forms.Label label_CreateVersionMajor;
		private System.Windows.Forms.Button button_OutputDirectoryBrowse;
		private System.Windows.Forms.TextBox textBox_CreateVersionMajor;
		private System.Windows.Forms.TextBox textBox_OutputDirectory;
		private System.Windows.Forms.TextBox textBox_CreateComment;
		private System.Windows.Forms.TextBox textBox_CreateVersionMinor;
		private System.Windows.Forms.Label label_OutputDirectory;
		private System.Windows.Forms.Label label_CreateVersionMinor;
		private System.Windows.Forms.Label label_CreateComment;
		private System.Windows.Forms.Button button_CreateUpdateFile;
		private System.ComponentModel.IContainer components = null;
		#endregion my Elements
		#region Windows Form Designer Code ------------------------------------------------------
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes designer-managed components only on an explicit dispose, then lets the base
			// class clean up.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary> 
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox_Firmware = new System.Windows.Forms.GroupBox();
			this.button_FirmwareFile4 = new System.Windows.Forms.Button();
			this.label_FirmwareFile4 = new System.Windows.Forms.Label();
			this.textBox_FirmwareFile4 = new System.Windows.Forms.TextBox();
			this.button_FirmwareFile5 = new System.Windows.Forms.Button();
			this.label_FirmwareFile5 = new System.Windows.Forms.Label();
			this.textBox_FirmwareFile5 = new System.Windows.Forms.TextBox();
			this.button_FirmwareFile1 = new System.Windows.Forms.Button();
			this.label_FirmwareFile1 = new System.Windows.Forms.Label();
			this.textBox_FirmwareFile1 = new System.Windows.Forms.TextBox();
			this.button_FirmwareFile3 = new System.Windows.Forms.Button();
			this.label_FirmwareFile3 = new System.Windows.Forms.Label();
			this.textBox_FirmwareFile3 = new System.Windows.Forms.TextBox();
			this.button_FirmwareFile2 = new System.Windows.Forms.Button();
			this.label_FirmwareFile2 = new System.Windows.Forms.Label();
			this.textBox_FirmwareFile2 = new System.Windows.Forms.TextBox();
			this.comboBox_CreateProduct = new System.Windows.Forms.ComboBox();
			this.label_CreateProduct = new System.Windows.Forms.Label();
			this.label_CreateVersionMajor = new System.Windows.Forms.Label();
			this.button_OutputDirectoryBrowse = new System.Windows.Forms.Button();
			this.textBox_CreateVersionMajor = new System.Windows.Forms.TextBox();
			this.textBox_OutputDirectory = new System.Windows.Forms.TextBox();
			this.textBox_CreateComment = new System.Windows.Forms.TextBox();
			this.textBox_CreateVersionMinor = new System.Windows.Forms.TextBox();
			this.label_OutputDirectory = new System.Windows.Forms.Label();
			this.label_CreateVersionMinor = new System.Windows.Forms.Label();
			this.label_CreateComment = new System.Windows.Forms.Label();
			this.button_CreateUpdateFile = new System.Windows.Forms.Button();
			this.groupBox_Firmware.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_Firmware
			// 
			this.groupBox_Firmware.Controls.Add(this.button_FirmwareFile4);
			this.groupBox_Firmware.Controls.Add(this.label_FirmwareFile4);
			this.groupBox_Firmware.Controls.Add(this.textBox_FirmwareFile4);
			this.groupBox_Firmware.Controls.Add(this.button_FirmwareFile5);
			this.groupBox_Firmware.Controls.Add(this.label_FirmwareFile5);
			this.groupBox_Firmware.Controls.Add(this.textBox_FirmwareFile5);
			this.groupBox_Firmware.Controls.Add(this.button_FirmwareFile1);
			this.groupBox_Firmware.Controls.Add(this.label_FirmwareFile1);
			this.groupBox_Firmware.Controls.Add(this.textBox_FirmwareFile1);
			this.groupBox_Firmware.Controls.Add(this.button_FirmwareFile3);
			this.groupBox_Firmware.Controls.Add(this.label_FirmwareFile3);
			this.groupBox_Firmware.Controls.Add(this.textBox_FirmwareFile3);
			this.groupBox_Firmware.Controls.Add(this.button_FirmwareFile2);
			this.groupBox_Firmware.Controls.Add(this.label_FirmwareFile2);
			this.groupBox_Firmware.Controls.Add(this.textBox_FirmwareFile2);
			this.groupBox_Firmware.Location = new System.Drawing.Point(17, 148);
			this.groupBox_Firmware.Name = "groupBox_Firmware";
			this.groupBox_Firmware.Size = new System.Drawing.Size(659, 160);
			this.groupBox_Firmware.TabIndex = 32;
			this.groupBox_Firmware.TabStop = false;
			this.groupBox_Firmware.Text = "Firmware files";
			// 
			// button_FirmwareFile4
			// 
			this.button_FirmwareFile4.Location = new System.Drawing.Point(573, 99);
			this.button_FirmwareFile4.Name = "button_FirmwareFile4";
			this.button_FirmwareFile4.Size = new System.Drawing.Size(80, 23);
			this.button_FirmwareFile4.TabIndex = 20;
			this.button_FirmwareFile4.Text = "Browse";
			this.button_FirmwareFile4.UseVisualStyleBackColor = true;
			this.button_FirmwareFile4.Click += new System.EventHandler(this.button_FirmwareFile4_Click);
			// 
			// label_FirmwareFile4
			// 
			this.label_FirmwareFile4.AutoSize = true;
			this.label_FirmwareFile4.Location = new System.Drawing.Point(15, 102);
			this.label_FirmwareFile4.Name = "label_FirmwareFile4";
			this.label_FirmwareFile4.Size = new System.Drawing.Size(74, 13);
			this.label_FirmwareFile4.TabIndex = 18;
			this.label_FirmwareFile4.Text = "Firmware file 4";
			// 
			// textBox_FirmwareFile4
			// 
			this.textBox_FirmwareFile4.Location = new System.Drawing.Point(291, 99);
			this.textBox_FirmwareFile4.Name = "textBox_FirmwareFile4";
			this.textBox_FirmwareFile4.ReadOnly = true;
			this.textBox_FirmwareFile4.Size = new System.Drawing.Size(276, 20);
			this.textBox_FirmwareFile4.TabIndex = 19;
			// 
			// button_FirmwareFile5
			// 
			this.button_FirmwareFile5.Location = new System.Drawing.Point(573, 125);
			this.button_FirmwareFile5.Name = "button_FirmwareFile5";
			this.button_FirmwareFile5.Size = new System.Drawing.Size(80, 23);
			this.button_FirmwareFile5.TabIndex = 17;
			this.button_FirmwareFile5.Text = "Browse";
			this.button_FirmwareFile5.UseVisualStyleBackColor = true;
			this.button_FirmwareFile5.Click += new System.EventHandler(this.button_FirmwareFile5_Click);
			// 
			// label_FirmwareFile5
			// 
			this.label_FirmwareFile5.AutoSize = true;
			this.label_FirmwareFile5.Location = new System.Drawing.Point(15, 128);
			this.label_FirmwareFile5.Name = "label_FirmwareFile5";
			this.label_FirmwareFile5.Size = new System.Drawing.Size(74, 13);
			this.label_FirmwareFile5.TabIndex = 15;
			this.label_FirmwareFile5.Text = "Firmware file 5";
			// 
			// textBox_FirmwareFile5
			// 
			this.textBox_FirmwareFile5.Location = new System.Drawing.Point(291, 125);
			this.textBox_FirmwareFile5.Name = "textBox_FirmwareFile5";
			this.textBox_FirmwareFile5.ReadOnly = true;
			this.textBox_FirmwareFile5.Size = new System.Drawing.Size(276, 20);
			this.textBox_FirmwareFile5.TabIndex = 16;
			// 
			// button_FirmwareFile1
			// 
			this.button_FirmwareFile1.Location = new System.Drawing.Point(573, 21);
			this.button_FirmwareFile1.Name = "button_FirmwareFile1";
			this.button_FirmwareFile1.Size = new System.Drawing.Size(80, 23);
			this.button_FirmwareFile1.TabIndex = 14;
			this.button_FirmwareFile1.Text = "Browse";
			this.button_FirmwareFile1.UseVisualStyleBackColor = true;
			this.button_FirmwareFile1.Click += new System.EventHandler(this.button_FirmwareFile1_Click);
			// 
			// label_FirmwareFile1
			// 
			this.label_FirmwareFile1.AutoSize = true;
			this.label_FirmwareFile1.Location = new System.Drawing.Point(15, 24);
			this.label_FirmwareFile1.Name = "label_FirmwareFile1";
			this.label_FirmwareFile1.Size = new System.Drawing.Size(74, 13);
			this.label_FirmwareFile1.TabIndex = 12;
			this.label_FirmwareFile1.Text = "Firmware file 1";
			// 
			// textBox_FirmwareFile1
			// 
			this.textBox_FirmwareFile1.Location = new System.Drawing.Point(291, 21);
			this.textBox_FirmwareFile1.Name = "textBox_FirmwareFile1";
			this.textBox_FirmwareFile1.ReadOnly = true;
			this.textBox_FirmwareFile1.Size = new System.Drawing.Size(276, 20);
			this.textBox_FirmwareFile1.TabIndex = 13;
			// 
			// button_FirmwareFile3
			// 
			this.button_FirmwareFile3.Location = new System.Drawing.Point(573, 73);
			this.button_FirmwareFile3.Name = "button_FirmwareFile3";
			this.button_FirmwareFile3.Size = new System.Drawing.Size(80, 23);
			this.button_FirmwareFile3.TabIndex = 11;
			this.button_FirmwareFile3.Text = "Browse";
			this.button_FirmwareFile3.UseVisualStyleBackColor = true;
			this.button_FirmwareFile3.Click += new System.EventHandler(this.button_FirmwareFile3_Click);
			// 
			// label_FirmwareFile3
			// 
			this.label_FirmwareFile3.AutoSize = true;
			this.label_FirmwareFile3.Location = new System.Drawing.Point(15, 76);
			this.label_FirmwareFile3.Name = "label_FirmwareFile3";
			this.label_FirmwareFile3.Size = new System.Drawing.Size(74, 13);
			this.label_FirmwareFile3.TabIndex = 9;
			this.label_FirmwareFile3.Text = "Firmware file 3";
			// 
			// textBox_FirmwareFile3
			// 
			this.textBox_FirmwareFile3.Location = new System.Drawing.Point(291, 73);
			this.textBox_FirmwareFile3.Name = "textBox_FirmwareFile3";
			this.textBox_FirmwareFile3.ReadOnly = true;
			this.textBox_FirmwareFile3.Size = new System.Drawing.Size(276, 20);
			this.textBox_FirmwareFile3.TabIndex = 10;
			// 
			// button_FirmwareFile2
			// 
			this.button_FirmwareFile2.Location = new System.Drawing.Point(573, 47);
			this.button_FirmwareFile2.Name = "button_FirmwareFile2";
			this.button_FirmwareFile2.Size = new System.Drawing.Size(80, 23);
			this.button_FirmwareFile2.TabIndex = 8;
			this.button_FirmwareFile2.Text = "Browse";
			this.button_FirmwareFile2.UseVisualStyleBackColor = true;
			this.button_FirmwareFile2.Click += new System.EventHandler(this.button_FirmwareFile2_Click);
			// 
			// label_FirmwareFile2
			// 
			this.label_FirmwareFile2.AutoSize = true;
			this.label_FirmwareFile2.Location = new System.Drawing.Point(15, 50);
			this.label_FirmwareFile2.Name = "label_FirmwareFile2";
			this.label_FirmwareFile2.Size = new System.Drawing.Size(74, 13);
			this.label_FirmwareFile2.TabIndex = 6;
			this.label_FirmwareFile2.Text = "Firmware file 2";
			// 
			// textBox_FirmwareFile2
			// 
			this.textBox_FirmwareFile2.Location = new System.Drawing.Point(291, 47);
			this.textBox_FirmwareFile2.Name = "textBox_FirmwareFile2";
			this.textBox_FirmwareFile2.ReadOnly = true;
			this.textBox_FirmwareFile2.Size = new System.Drawing.Size(276, 20);
			this.textBox_FirmwareFile2.TabIndex = 7;
			// 
			// comboBox_CreateProduct
			// 
			this.comboBox_CreateProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CreateProduct.FormattingEnabled = true;
			this.comboBox_CreateProduct.Location = new System.Drawing.Point(194, 18);
			this.comboBox_CreateProduct.Name = "comboBox_CreateProduct";
			this.comboBox_CreateProduct.Size = new System.Drawing.Size(390, 21);
			this.comboBox_CreateProduct.TabIndex = 30;
			this.comboBox_CreateProduct.SelectionChangeCommitted += new System.EventHandler(this.comboBox_CreateProduct_SelectionChangeCommitted);
			// 
			// label_CreateProduct
			// 
			this.label_CreateProduct.AutoSize = true;
			this.label_CreateProduct.Location = new System.Drawing.Point(14, 21);
			this.label_CreateProduct.Name = "label_CreateProduct";
			this.label_CreateProduct.Size = new System.Drawing.Size(44, 13);
			this.label_CreateProduct.TabIndex = 29;
			this.label_CreateProduct.Text = "Product";
			// 
			// label_CreateVersionMajor
			// 
			this.label_CreateVersionMajor.AutoSize = true;
			this.label_CreateVersionMajor.Location = new System.Drawing.Point(14, 72);
			this.label_CreateVersionMajor.Name = "label_CreateVersionMajor";
			this.label_CreateVersionMajor.Size = new System.Drawing.Size(70, 13);
			this.label_CreateVersionMajor.TabIndex = 25;
			this.label_CreateVersionMajor.Text = "Version major";
			// 
			// button_OutputDirectoryBrowse
			// 
			this.button_OutputDirectoryBrowse.Location = new System.Drawing.Point(590, 117);
			this.button_OutputDirectoryBrowse.Name = "button_OutputDirectoryBrowse";
			this.button_OutputDirectoryBrowse.Size = new System.Drawing.Size(77, 23);
			this.button_OutputDirectoryBrowse.TabIndex = 22;
			this.button_OutputDirectoryBrowse.Text = "Browse";
			this.button_OutputDirectoryBrowse.UseVisualStyleBackColor = true;
			this.button_OutputDirectoryBrowse.Click += new System.EventHandler(this.button_CreateOutputFileBrowse_Click);
			// 
			// textBox_CreateVersionMajor
			// 
			this.textBox_CreateVersionMajor.Location = new System.Drawing.Point(194, 69);
			this.textBox_CreateVersionMajor.Name = "textBox_CreateVersionMajor";
			this.textBox_CreateVersionMajor.Size = new System.Drawing.Size(390, 20);
			this.textBox_CreateVersionMajor.TabIndex = 26;
			this.textBox_CreateVersionMajor.TextChanged += new System.EventHandler(this.textBox_CreateVersionMajor_TextChanged);
			// 
			// textBox_OutputDirectory
			// 
			this.textBox_OutputDirectory.Location = new System.Drawing.Point(194, 119);
			this.textBox_OutputDirectory.Name = "textBox_OutputDirectory";
			this.textBox_OutputDirectory.ReadOnly = true;
			this.textBox_OutputDirectory.Size = new System.Drawing.Size(390, 20);
			this.textBox_OutputDirectory.TabIndex = 21;
			// 
			// textBox_CreateComment
			// 
			this.textBox_CreateComment.Location = new System.Drawing.Point(194, 44);
			this.textBox_CreateComment.Name = "textBox_CreateComment";
			this.textBox_CreateComment.Size = new System.Drawing.Size(390, 20);
			this.textBox_CreateComment.TabIndex = 24;
			this.textBox_CreateComment.TextChanged += new System.EventHandler(this.textBox_CreateComment_TextChanged);
			// 
			// textBox_CreateVersionMinor
			// 
			this.textBox_CreateVersionMinor.Location = new System.Drawing.Point(194, 94);
			this.textBox_CreateVersionMinor.Name = "textBox_CreateVersionMinor";
			this.textBox_CreateVersionMinor.Size = new System.Drawing.Size(390, 20);
			this.textBox_CreateVersionMinor.TabIndex = 28;
			this.textBox_CreateVersionMinor.TextChanged += new System.EventHandler(this.textBox_CreateVersionMinor_TextChanged);
			// 
			// label_OutputDirectory
			// 
			this.label_OutputDirectory.AutoSize = true;
			this.label_OutputDirectory.Location = new System.Drawing.Point(14, 122);
			this.label_OutputDirectory.Name = "label_OutputDirectory";
			this.label_OutputDirectory.Size = new System.Drawing.Size(82, 13);
			this.label_OutputDirectory.TabIndex = 20;
			this.label_OutputDirectory.Text = "Output directory";
			// 
			// label_CreateVersionMinor
			// 
			this.label_CreateVersionMinor.AutoSize = true;
			this.label_CreateVersionMinor.Location = new System.Drawing.Point(14, 97);
			this.label_CreateVersionMinor.Name = "label_CreateVersionMinor";
			this.label_CreateVersionMinor.Size = new System.Drawing.Size(70, 13);
			this.label_CreateVersionMinor.TabIndex = 27;
			this.label_CreateVersionMinor.Text = "Version minor";
			// 
			// label_CreateComment
			// 
			this.label_CreateComment.AutoSize = true;
			this.label_CreateComment.Location = new System.Drawing.Point(14, 47);
			this.label_CreateComment.Name = "label_CreateComment";
			this.label_CreateComment.Size = new System.Drawing.Size(51, 13);
			this.label_CreateComment.TabIndex = 23;
			this.label_CreateComment.Text = "Comment";
			// 
			// button_CreateUpdateFile
			// 
			this.button_CreateUpdateFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.button_CreateUpdateFile.Location = new System.Drawing.Point(17, 332);
			this.button_CreateUpdateFile.Name = "button_CreateUpdateFile";
			this.button_CreateUpdateFile.Size = new System.Drawing.Size(659, 23);
			this.button_CreateUpdateFile.TabIndex = 31;
			this.button_CreateUpdateFile.Text = "Create update file";
			this.button_CreateUpdateFile.UseVisualStyleBackColor = true;
			this.button_CreateUpdateFile.Click += new System.EventHandler(this.button_CreateUpdateFile_Click);
			// 
			// AboutPage_FirmwareCreate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.groupBox_Firmware);
			this.Controls.Add(this.comboBox_CreateProduct);
			this.Controls.Add(this.label_CreateProduct);
			this.Controls.Add(this.label_CreateVersionMajor);
			this.Controls.Add(this.button_OutputDirectoryBrowse);
			this.Controls.Add(this.textBox_CreateVersionMajor);
			this.Controls.Add(this.textBox_OutputDirectory);
			this.Controls.Add(this.textBox_CreateComment);
			this.Controls.Add(this.textBox_CreateVersionMinor);
			this.Controls.Add(this.label_OutputDirectory);
			this.Controls.Add(this.label_CreateVersionMinor);
			this.Controls.Add(this.label_CreateComment);
			this.Controls.Add(this.button_CreateUpdateFile);
			this.Name = "AboutPage_FirmwareCreate";
			this.Size = new System.Drawing.Size(690, 373);
			this.Load += new System.EventHandler(this.AboutPage_FirmwareCreate_Load);
			this.groupBox_Firmware.ResumeLayout(false);
			this.groupBox_Firmware.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Windows Form Designer Code
		#endregion FormDesigner generated code
	}
}

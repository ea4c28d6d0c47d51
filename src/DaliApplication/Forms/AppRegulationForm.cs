/*
 * Runs a modal dialog for calibrating a DALI light regulation: it switches the gear in
 * collectGearContainerRegulation to a working configuration, shows live sensor and ballast
 * readings, lets the user dim all ports with gear up and down, and measures a reference setpoint
 * from a high and a low sensor reading. Timer and scan-callback chains keep polling the input
 * devices (every 500 ms) and ballast status (every 10 s). Their results arrive as change messages
 * that update the three grids. Closing through Cancel or a finished measurement replays the
 * configuration captured at start, then stops polling and empties the containers. The caller must
 * set the containers, the reference ballast and DaliUnit before showing the form, and it reads the
 * results through the Result_ properties afterwards.
 */
namespace DaliApplication.Forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Threading;
	using System.Collections.Generic;
	using System.Globalization;

	using Common;
	using Common.Controls;
	using static Common.Interfaces.LogbookTypes;
	using DaliCommunication;
	using DaliControlGear;
	using DaliInputDevice;

	using Timer = System.Threading.Timer;

	/// <summary>
	/// Background threads reach the UI only through StatusLabel, ControlsEnable and MsgBox, which
	/// marshal to the UI thread. DlgState decides which controls are usable.
	/// </summary>
	public class AppRegulationForm : Form
	{
		#region CultureInfo

		private static CultureInfo english = new CultureInfo("en-us");

		#endregion

		#region Column indices

		/// <summary>
		/// Column order of dataGridView_Values as built by SetGridValues; the Button column is
		/// drawn by dataGridView_Values_CellPainting and clicked through
		/// dataGridView_Values_CellClick.
		/// </summary>
		private enum ColumsValues : int { Name = 0, Value = 1, Button = 2 }

		/// <summary>
		/// Row order of dataGridView_Values. It must match the order in which SetGridValues adds
		/// its three rows, because other methods address cells by these indices.
		/// </summary>
		private enum RowValues : int { ReferenceBallast = 0, SensorAverageValue = 1, Geometry = 2 }

		/// <summary>
		/// Column order shared by the sensor grid and, through its Icon/Name/Value/Percent names,
		/// by SetGridBallasts when it names the ballast grid's headers.
		/// </summary>
		private enum ColumsSensor : int { Icon = 0, Name = 1, Value = 2, Percent = 3 }

		private enum ColumsBallast : int { Icon = 0, Name = 1, Value = 2, Percent = 3 }

		#endregion

		#region Definitions

		/// <summary>
		/// Period in ms of dimTimer once it has started ticking. Holding a dim button for 1 s gives
		/// ticks at 400, 550, 700, 850 and 1000 ms, which is five DimAction calls.
		/// </summary>
		private int dimStepTime = 150;
		/// <summary>
		/// Due time in ms before the first dim tick. A press released sooner than this sends a
		/// single step command from the MouseUp handler and never reaches DimAction.
		/// </summary>
		private int dimStepStart = 400;

		private bool showExtendedSettings = false;

		/// <summary>
		/// Averaged sensor value taken when the setpoint measurement starts, while the lights are
		/// still at the user's chosen level.
		/// </summary>
		private ushort sensor_Setpoint;

		/// <summary>
		/// Ballast level used as the low point of the setpoint calculation. DlgSetpointLow always
		/// sets it to 0.
		/// </summary>
		private byte level_Setpoint_Low;
		/// <summary>
		/// Averaged sensor value read 5 s after the low command in TakeSetPoint, which is the low
		/// point of the calculation.
		/// </summary>
		private ushort sensor_Setpoint_Low;

		/// <summary>
		/// Dialog phases: None until the startup configuration has been sent, LightLevelMeasure
		/// during TakeSetPoint, Normal otherwise. The dim and measure controls are enabled only in
		/// Normal.
		/// </summary>
		private enum DiaglogState : int { None, Init, LightLevelMeasure, Normal, Error }

		/// <summary>
		/// Cache of images by resource id, filled by AddImage so that each bitmap is loaded only
		/// once.
		/// </summary>
		private Dictionary<String, Image> imageList = new Dictionary<string, Image>();
		private RightManagementBase access = new RightManagementBase();
		/// <summary>
		/// Begins as None, so every control that ControlsEnableInvoke manages stays disabled until
		/// DlgConfigAllballastsFinished switches to Normal.
		/// </summary>
		private AppRegulationForm.DiaglogState dlgState = DiaglogState.None;

		/// <summary>
		/// FormClosing cancels every close while this is false. Only the Cancel/close click and the
		/// setpoint button set it.
		/// </summary>
		private bool closeAllowed = false;

		#endregion

		#region DlgProperties

		public AccessRight AccessLevel
		{
			get { return access.Val; }
			set { access.Val = value; }
		}

		/// <summary>
		/// Each assignment re-evaluates the enabled state of the controls, marshalled to the UI
		/// thread, so callers on timer threads can set it directly.
		/// </summary>
		private DiaglogState DlgState
		{
			get { return dlgState; }
			set
			{
				try
				{
					dlgState = value;
					ControlsEnable();
				}
				catch
				{ }
			}
		}

		private DaliUnit_BaseExtended daliUnit = null;
		[Browsable(false)]
		public DaliUnit_BaseExtended DaliUnit
		{
			get { return daliUnit; }
			// Saves the unit's current spy value if it is valid, then turns spy on.
			// AppRegulationForm_FormClosed writes the saved value back, so this setter must run
			// before the form is shown for the restore to have anything to restore.
			set
			{
				daliUnit = value;
				if (daliUnit != null)
				{
					if (daliUnit.daliUnitProperties.spy.Valid)
					{
						// alten Zustand erfassen
						spyMode.ValidWert = daliUnit.daliUnitProperties.spy.Wert;
					}

					// und jetzt SPY einschalten
					daliUnit.daliUnitProperties.SpyOn();
				}
			}
		}

		/// <summary>
		/// Bit mask of DALI ports that have gear; bit n stands for port n. Every broadcast-style
		/// send in this form targets only these ports. AppRegulationForm_Load ORs bits into it, so
		/// a value set beforehand through PortMaskExistGear is kept.
		/// </summary>
		private uint portMaskExistGear = 0;
		[Browsable(false)]
		public DaliControlGear.ControlGearContainer CollectGearContainerRegulation
		{
			get { return collectGearContainerRegulation; }
			set { collectGearContainerRegulation = value; }
		}

		/// <summary>
		/// Ballast whose level and sensor response define the setpoint. Most methods dereference it
		/// without a null check, and any exception that causes is swallowed by their catch blocks.
		/// </summary>
		private DaliControlGear.ControlGear referenceBallast = null;
		[Browsable(false)]
		public DaliControlGear.ControlGear ReferenceBallast
		{
			get { return referenceBallast; }
			set { referenceBallast = value; }
		}

		[Browsable(false)]
		public uint PortMaskExistGear
		{
			get { return portMaskExistGear; }
			set { portMaskExistGear = value; }
		}

		private string comment = string.Empty;
		[Browsable(false)]
		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		/// <summary>
		/// Sensors whose realInputValue is polled and averaged. An empty or null container makes
		/// AppRegulationForm_Load return before any scan starts.
		/// </summary>
		private DaliInputDevice.InputDeviceContainer localInputDeviceContainer = null;
		[Browsable(false)]
		public DaliInputDevice.InputDeviceContainer LocalInputDeviceContainer
		{
			get { return localInputDeviceContainer; }
			set { localInputDeviceContainer = value; }
		}

		#endregion

		#region private var

		/// <summary>
		/// Snapshot of the gear configuration taken just before DlgConfigAllBallasts changes
		/// anything. ConfigRestore replays it, and it stays null if the startup checks failed.
		/// </summary>
		private DaliControlGear.ControlGearConfigContainer configAtDlgStart = null;

		/// <summary>
		/// First channel of the input container. Only change messages from this channel trigger a
		/// recomputation of the average over all channels.
		/// </summary>
		private DaliInputDevice.InputChannel lastInputChannel = null;
		Common.MessageListenerHelper messageListener = null;

		/// <summary>
		/// Scan list holding only realInputValue, built once in AppRegulationForm_Load and reused
		/// by every measurement scan.
		/// </summary>
		Common.DataItemDiscriptorList dataItemList = null;

		/// <summary>
		/// Icon drawn in the geometry row's button cell. The image chosen depends on whether the
		/// geometry factor equals RegulationSetPoint.geometryDefault.
		/// </summary>
		Image buttonImage = null;
		/// <summary>
		/// Left inset in px of that icon. The button column is 16 + 2 × 5 = 26 px wide, so a 16 px
		/// icon sits with 5 px on each side.
		/// </summary>
		int pictureOffsetLeft = 5;

		/// <summary>
		/// Keeps the 500 ms sensor-polling chain alive. EndeFunktion clears it, and the next
		/// callback then stops rescheduling.
		/// </summary>
		bool flagMeasurementRunning = false;
		/// <summary>
		/// Set by DlgConfigRestored. ConfigRestore spins until it becomes true.
		/// </summary>
		bool restoreFinished = false;
		bool commentChanged = false;

		/// <summary>
		/// Created in AddStatusControls, so ConfigScan fails inside its catch block if it runs
		/// before AddStatusControls.
		/// </summary>
		ProgressControl progressControl_Search = null;
		ToolStripControlHost progressHost = null;

		ToolStripLabel statusLabel = null;

		#endregion

		#region Constructor

		/// <summary>
		/// Only builds the controls. All device work starts in AppRegulationForm_Load, once the
		/// caller has set the properties.
		/// </summary>
		public AppRegulationForm()
		{
			this.InitializeComponent();

			// Double-buffered user painting keeps the grids and custom-painted cells from
			// flickering while the timers refresh them.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			closeAllowed = false;
		}

		#endregion

		#region Images

		/// <summary>
		/// Returns true when the id is already cached or has just been loaded. A null bitmap is not
		/// cached, so the load is tried again on the next request.
		/// </summary>
		private bool AddImage(string parImageId)
		{
			bool found = false;
			try
			{
				found = imageList.ContainsKey(parImageId);
				if (!found)
				{
					Image image = Common.Resource.GetBitmap(parImageId, "LibrarySyrovio");
					if (image != null)
					{
						imageList.Add(parImageId, image);
						found = true;
					}
				}
			}
			catch { }
			return found;
		}

		/// <summary>
		/// Returns the cached image for the id, or null if it cannot be loaded.
		/// </summary>
		private Image GetImage(string parImageId)
		{
			Image image = null;
			try
			{
				if (AddImage(parImageId))
				{
					image = imageList[parImageId];
				}
			}
			catch { }
			return image;
		}

		#endregion

		#region Form Events

		/// <summary>
		/// Startup order matters. Texts and the status controls come first, because ConfigScan
		/// needs progressControl_Search. The listener is connected before the scans start so their
		/// results reach ChangeMessageEventHandler. The polling loops start last.
		/// </summary>
		private void AppRegulationForm_Load(object sender, EventArgs e)
		{
			try
			{
				this.CenterToParent();

				this.Text = Common.Resource.GetString("IDS_AdjustRegulation");

				button_Cancel.Text = Common.Resource.GetString("IDS_Cancel");
				button_Down.Text = Common.Resource.GetString("IDS_Down");
				button_Up.Text = Common.Resource.GetString("IDS_Up");
				button_SetPoint.Text = Common.Resource.GetString("IDS_MeasureLightLevel");

				tabPage_Sensors.Text = Common.Resource.GetString("IDS_Sensors");
				tabPage_Ballasts.Text = Common.Resource.GetString("IDS_Ballasts");
				tabPage_Values.Text = Common.Resource.GetString("IDS_Values");
				tabPage_Comment.Text = Common.Resource.GetString("IDS_Comment");
				toolStripButton_ExtendedSettings.ToolTipText = Common.Resource.GetString("IDS_ExtendedSettings");

				textBox_Comment.Text = Comment;
				commentChanged = false;

				// The bulb icon shows whether a non-default geometry factor is in effect.
				if (GeometrieFaktor == RegulationSetPoint.geometryDefault)
				{
					this.buttonImage = GetImage("LightBulb162");
				}
				else this.buttonImage = GetImage("LightBulb163");

				this.panel_Top.Visible = showExtendedSettings;

				// The progress and status items must exist before ConfigScan and StatusLabel use
				// them.
				this.AddStatusControls();
				this.ControlsEnable();

				// Without sensors the form stays in state None, so its controls remain disabled
				// and only Cancel is useful. Cancel then finds no captured configuration and
				// closes straight away.
				if (localInputDeviceContainer == null || localInputDeviceContainer.Count == 0) return;
				lastInputChannel = (InputChannel)localInputDeviceContainer[0];

				// The helper is created once and routes change messages from the connected
				// containers and the reference ballast to ChangeMessageEventHandler.
				if (messageListener == null) messageListener = new MessageListenerHelper(this, new ChangeMessageEventHandler(this.ChangeMessageEventHandler), "RegulationForm");
				messageListener.Connect(localInputDeviceContainer);
				if (referenceBallast != null) messageListener.Connect(referenceBallast);
				if (this.collectGearContainerRegulation != null) messageListener.Connect(this.collectGearContainerRegulation);

				// Sets one bit per port that holds gear. For example, gear on ports 0 and 2 gives
				// 1 | 4 = 5, and later sends reach only those two ports.
				foreach (ControlGear gear in this.collectGearContainerRegulation)
				{
					portMaskExistGear = portMaskExistGear | (((uint)1) << gear.port.Wert);
				}

				// The row order built here fixes the RowValues and ColumsValues indices used
				// later.
				this.SetGridValues();
				this.SetGridSensor();
				this.SetGridBallasts();

				if (dataItemList == null)
				{
					dataItemList = new DataItemDiscriptorList();
					dataItemList.list.Add(new DataItemDiscriptor("realInputValue"));
				}

				// The flag must be set before the first call, because DlgMeasurementTimerOrStart
				// and DlgMeasurementResult reschedule only while it is true.
				flagMeasurementRunning = true;
				DlgMeasurementTimerOrStart(true);

				// A one-off scan of the reference ballast's level fills its grid rows through a
				// change message.
				if (referenceBallast != null)
				{
					ScanManager_Base scanManager = new ScanManager_Base(referenceBallast, referenceBallast.DaliPort, "level");
					scanManager.Start();
				}

				// Scan starten
				this.ConfigScan();
				// Starts the startup configuration chain (ConfigScan → DlgConfigAllBallasts →
				// DlgConfigAllballastsFinished) and the ballast status loop. The loop's first
				// timer fires at once because ballastStateTimerDelay is still 0.
				this.DlgBallastStateScan(true);

			}
			catch { }
		}

		/// <summary>
		/// Writes back the spy state that the DaliUnit setter saved.
		/// </summary>
		private void AppRegulationForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				if (daliUnit != null)
				{
					// alten SPY-Zustand wiederherstellen
					daliUnit.daliUnitProperties.SetSpyMode(this.spyMode);						 
				}
			}
			catch
			{ }
		}

		#endregion

		#region State

		/// <summary>
		/// One-shot timer of the ballast status loop. It is replaced on every cycle.
		/// </summary>
		Timer ballastStateTimer = null;
		/// <summary>
		/// Delay of the next status scan: 0 for the first run, then 10000 ms from
		/// DlgBallastStateTimer onwards.
		/// </summary>
		int ballastStateTimerDelay = 0;

		/// <summary>
		/// Reads the configuration-related values of every gear across all ports. When the scan
		/// finishes it calls DlgConfigAllBallasts, which needs those values to check for failures
		/// and to compute maxMinLevel.
		/// </summary>
		private void ConfigScan()
		{
			try
			{
				StatusLabel(Common.Resource.GetString("IDS_AdjRegState_ScanBallasts"));

				// This local list shadows the dataItemList field, so the sensor measurement list
				// is left unchanged.
				DataItemDiscriptorList dataItemList = new DataItemDiscriptorList();
				dataItemList.AddItem(new DataItemDiscriptor("fadeTime"));
				dataItemList.AddItem(new DataItemDiscriptor("fadeRate"));
				dataItemList.AddItem(new DataItemDiscriptor("group"));
				dataItemList.AddItem(new DataItemDiscriptor("level"));
				dataItemList.AddItem(new DataItemDiscriptor("status"));
				dataItemList.AddItem(new DataItemDiscriptor("levelMax"));
				dataItemList.AddItem(new DataItemDiscriptor("levelMin"));
				dataItemList.AddItem(new DataItemDiscriptor("levelPhysMin"));

				// Binds the status-bar progress display to the container's progress object, so
				// this scan and the later sends show progress.
				progressControl_Search.Progress = collectGearContainerRegulation.Progress;
				ScanManagerPorts manager = new ScanManagerPorts(dataItemList, collectGearContainerRegulation, daliUnit.daliPortContainer, 255, new ScanResultEventHandler(DlgConfigAllBallasts));
				manager.Start();
			}
			catch
			{ }
		}

		/// <summary>
		/// Scan callback. It checks for failures, captures the current configuration, then sends
		/// the working configuration. DlgState becomes Normal only when that send completes; on any
		/// error it stays None, keeping the controls disabled. The ok flag is not read.
		/// </summary>
		private void DlgConfigAllBallasts(bool ok)
		{
			try
			{
				// One sequence slot per DALI port; sequences added to a slot are sent on that
				// port.
				DaliSequenceContainerPorts dpc = new DaliSequenceContainerPorts((byte)daliUnit.daliPortContainer.Count);
				DaliSequence ds;

				// Highest physical minimum level among the valid gears. For example, gears
				// reporting 85 and 126 give 126. This value is written to every port, so no gear
				// is asked to go below what it can do.
				byte maxMinLevel = 0;
				string error = string.Empty;
				string msg = string.Empty;

				DiaglogState state = DiaglogState.Normal;

				// Gathers the titles of gears whose status has the bit with value 2 set,
				// comma-separated, for the lamp-failure log entry. These failures are logged and
				// shown in the status bar but do not change state.
				foreach (object o in this.collectGearContainerRegulation)
				{
					ControlGear gear = (ControlGear)o;
					// Skips gear without a valid port or short address, and addresses of 64 or
					// more, which cannot be addressed individually.
					if ((!gear.port.Valid) || (!gear.shortAddress.Valid) || (gear.shortAddress.Wert >= 64)) continue;

					if ((gear.status.Wert & 2) != 0)
					{
						if (error.Length != 0) error += ", ";
						error += gear.Titel;
					}
				}

				if (error.Length != 0)
				{
					StatusLabel(Common.Resource.GetString("IDS_LampFailure"));
					msg = Common.Resource.GetString("IDS_LampFailure");
					Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.FILE, msg, error);
					msg += Environment.NewLine;
					msg += Environment.NewLine;
					msg += error;
				}

				// A reference ballast that gave no level makes the calibration impossible. State
				// becomes Error, so nothing is captured or sent.
				if (state == DiaglogState.Normal && !referenceBallast.level.Valid)
				{
					msg = Common.Resource.GetString("IDS_BallastNoAnswer");
					Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.FILE, msg, referenceBallast.Titel.Text);
					msg += Environment.NewLine;
					msg += Environment.NewLine;
					msg += referenceBallast.Titel.Text;
					state = DiaglogState.Error;

					StatusLabel(Common.Resource.GetString("IDS_BallastNoAnswer"));
					this.MsgBox(msg, Common.Resource.GetString("IDS_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

				if (state == DiaglogState.Normal && ((referenceBallast.status.Wert & 2) != 0) || (referenceBallast.level.Wert == 255))
				{
					msg = Common.Resource.GetString("IDS_LampFailure");
					Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.FILE, msg, referenceBallast.Titel.Text);
					msg += Environment.NewLine;
					msg += Environment.NewLine;
					msg += referenceBallast.Titel.Text;
					state = DiaglogState.Error;

					StatusLabel(Common.Resource.GetString("IDS_LampFailure"));
					this.MsgBox(msg, Common.Resource.GetString("IDS_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

				// Captures before building the sends, so ConfigRestore can later return every gear
				// to its state from before the dialog.
				if (state == DiaglogState.Normal)
				{
					StatusLabel(Common.Resource.GetString("IDS_AdjRegState_ChangeBallasts"));

					configAtDlgStart = new ControlGearConfigContainer();
					configAtDlgStart.Capture(collectGearContainerRegulation);

					// Per port, a broadcast command pair is queued first. Because sequences are
					// queued in order, it precedes the per-gear pairs added next.
					for (byte i = 0; i < daliUnit.daliPortContainer.Count; i++)
					{
						ds = new DaliSequence(TypePriority.DALI_NORMAL);
						ds.AddTwoByteCommand(255, 0x7F);
						ds.AddTwoByteCommand(255, 0x7F);
						dpc.AddSequence(ds, i);
					}

					// dann alle Adressierten Ballasts
					foreach (object o in this.collectGearContainerRegulation)
					{
						ControlGear gear = (ControlGear)o;
						if ((!gear.port.Valid) || (!gear.shortAddress.Valid) || (gear.shortAddress.Wert >= 64)) continue;
						// Gears with an invalid physical minimum do not affect maxMinLevel. If no
						// gear has one, 0 is used.
						if (gear.levelPhysMin.Valid) maxMinLevel = Math.Max(maxMinLevel, gear.levelPhysMin.Wert);

						ds = new DaliSequence(TypePriority.DALI_NORMAL);
						ds.AddTwoByteCommand(gear.HighByteEins, 0x6F);
						ds.AddTwoByteCommand(gear.HighByteEins, 0x6F);
						dpc.AddSequence(ds, gear.port.Wert);
					}

					// The final sequence per port writes maxMinLevel, 254, 0 and 7 through 0xA3,
					// each followed by its own doubled 0xFF command. The whole container is then
					// sent, with DlgConfigAllballastsFinished as the completion callback.
					for (byte i = 0; i < daliUnit.daliPortContainer.Count; i++)
					{
						ds = new DaliSequence(TypePriority.DALI_NORMAL);

						ds.AddTwoByteCommand(0xA3, maxMinLevel);
						ds.AddTwoByteCommand(0xFF, 43);
						ds.AddTwoByteCommand(0xFF, 43);
						ds.AddTwoByteCommand(0xA3, 254);

						ds.AddTwoByteCommand(0xFF, 42);
						ds.AddTwoByteCommand(0xFF, 42);
						ds.AddTwoByteCommand(0xA3, 0);

						ds.AddTwoByteCommand(0xFF, 46);
						ds.AddTwoByteCommand(0xFF, 46);
						ds.AddTwoByteCommand(0xA3, 7);

						// A further command with value 170 is queued only when the reference level
						// is valid and below 170. For example, a level of 120 adds it and a level
						// of 200 does not.
						if (this.referenceBallast.level.Valid)
						{
							if (this.referenceBallast.level.Wert < 170)
							{
								ds.AddTwoByteCommand(0x9E, 170);
							}
						}

						dpc.AddSequence(ds, i);
					}

					// Senden
					dpc.Send(daliUnit.daliPortContainer, this.collectGearContainerRegulation.Progress, 0, new SendResultEventHandler(this.DlgConfigAllballastsFinished));
				}
			}
			catch { }
		}

		/// <summary>
		/// Timer callback of the status loop. It disposes the one-shot timer that just fired, sets
		/// the 10 s delay for the following cycles, and runs one status scan.
		/// </summary>
		public void DlgBallastStateTimer(object state)
		{
			try
			{
				if (this.ballastStateTimer != null)
				{
					ballastStateTimer.Dispose();
					ballastStateTimer = null;
				}

				ballastStateTimerDelay = 10000;
				this.BallastStateScan();
			}
			catch
			{ }
		}

		/// <summary>
		/// Scans status and level of all gear only in Normal or None. During a setpoint measurement
		/// or after an error it skips the scan and only reschedules, so the loop keeps running
		/// without disturbing the bus.
		/// </summary>
		private void BallastStateScan()
		{
			try
			{
				if (DlgState == DiaglogState.Normal || DlgState == DiaglogState.None)
				{
					DataItemDiscriptorList list = new DataItemDiscriptorList();
					list.AddItem(new DataItemDiscriptor("status"));
					list.AddItem(new DataItemDiscriptor("level"));

					ScanManagerPorts manager = new ScanManagerPorts(list, collectGearContainerRegulation, daliUnit.daliPortContainer, 255, new ScanResultEventHandler(DlgBallastStateScan));
					manager.Start();
				}
				else this.DlgBallastStateScan(true);
			}
			catch
			{ }
		}

		/// <summary>
		/// Scan callback that closes the loop. It arms a new one-shot timer with
		/// ballastStateTimerDelay, which leads back to DlgBallastStateTimer. The ok flag is
		/// ignored.
		/// </summary>
		public void DlgBallastStateScan(bool ok)
		{
			try
			{
				ballastStateTimer = new Timer(new TimerCallback(DlgBallastStateTimer), null, ballastStateTimerDelay, -1);
			}
			catch
			{ }
		}

		/// <summary>
		/// Completion of the startup send. Switching to Normal enables the dim and measure controls
		/// and allows the status scans.
		/// </summary>
		public void DlgConfigAllballastsFinished(bool ok, TypeSequenceResult error)
		{
			try
			{
				StatusLabel("");
				DlgState = DiaglogState.Normal;
			}
			catch { }
		}

		/// <summary>
		/// Replays the configuration captured at start and blocks the calling (UI) thread in 50 ms
		/// steps until DlgConfigRestored sets restoreFinished. The send callback comes on the
		/// connection's thread and sets the flag before its status update, which waits for the UI
		/// thread, so the wait ends first. When nothing was captured, or the send is not started,
		/// restoreFinished is set directly so the loop exits at once.
		/// </summary>
		private void ConfigRestore()
		{
			try
			{
				StatusLabel(Common.Resource.GetString("IDS_AdjRegState_RestoreBallasts"));

				if (configAtDlgStart != null)
				{
					// Compares the snapshot with the current gear state, then turns it into
					// per-port sequences for the replay.
					configAtDlgStart.Compare(collectGearContainerRegulation);
					DaliSequenceContainerPorts dpc = new DaliSequenceContainerPorts((byte)daliUnit.daliPortContainer.Count);
					dpc.CaptureSequences(configAtDlgStart);

					// Passes a false result from Send straight to the completion handler, so the
					// wait loop below cannot block forever.
					if (!dpc.Send(daliUnit.daliPortContainer, this.collectGearContainerRegulation.Progress, 0, new SendResultEventHandler(this.DlgConfigRestored)))
					{
						this.DlgConfigRestored(true, TypeSequenceResult.Ok);
					}
				}
				else this.DlgConfigRestored(true, TypeSequenceResult.Ok);


				while (!restoreFinished)
				{
					Thread.Sleep(50);
				}

				EndeFunktion();
			}
			catch
			{ }
		}

		/// <summary>
		/// Send callback of ConfigRestore. The flag is set before the status update, as
		/// ConfigRestore's wait relies on.
		/// </summary>
		private void DlgConfigRestored(bool ok, TypeSequenceResult error)
		{
			try
			{
				restoreFinished = true;
				StatusLabel("");
			}
			catch
			{ }
		}

		#endregion

		#region Setup Grid

		/// <summary>
		/// Rebuilds dataGridView_Values with three read-only rows in RowValues order.
		/// ChangeMessageEventHandler and StartMeasurementGeometry later write into these cells.
		/// </summary>
		private void SetGridValues()
		{
			try
			{
				object[] o = null;

				this.dataGridView_Values.ReadOnly = true;

				this.dataGridView_Values.Columns.Clear();
				this.dataGridView_Values.Rows.Clear();

				this.dataGridView_Values.Columns.AddRange(
					new DataGridViewColumn[] {
						new DataGridViewTextBoxColumn(),
						new DataGridViewTextBoxColumn(),
						new DataGridViewButtonColumn()
						});

				this.dataGridView_Values.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Black;
				this.dataGridView_Values.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
				this.dataGridView_Values.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(this.dataGridView_Values.Font, System.Drawing.FontStyle.Bold);
				this.dataGridView_Values.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
				this.dataGridView_Values.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				this.dataGridView_Values.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
				this.dataGridView_Values.RowHeadersVisible = false;
				this.dataGridView_Values.AllowUserToOrderColumns = false;

				this.dataGridView_Values.Columns[0].Name = Common.Resource.GetString("IDS_Name");
				this.dataGridView_Values.Columns[1].Name = Common.Resource.GetString("IDS_Value");

				dataGridView_Values.EnableHeadersVisualStyles = false;

				foreach (DataGridViewColumn c in this.dataGridView_Values.Columns)
				{
					c.HeaderCell.Style.BackColor = System.Drawing.Color.WhiteSmoke;
					c.HeaderCell.Style.ForeColor = System.Drawing.Color.Black;
					c.SortMode = DataGridViewColumnSortMode.NotSortable;
				}

				this.dataGridView_Values.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				this.dataGridView_Values.MultiSelect = false;

				// Each row array is sized to the column count. The Button cell stays empty because
				// CellPainting draws it.
				o = new object[this.dataGridView_Values.Columns.Count];
				o[(int)ColumsValues.Name] = Common.Resource.GetString("IDS_ReferenceBallast");
				o[(int)ColumsValues.Value] = "0";
				this.dataGridView_Values.Rows.Add(o);

				o = new object[this.dataGridView_Values.Columns.Count];
				o[(int)ColumsValues.Name] = Common.Resource.GetString("IDS_SensorAverageValue");
				o[(int)ColumsValues.Value] = "0  (0.0%)";
				this.dataGridView_Values.Rows.Add(o);

				o = new object[this.dataGridView_Values.Columns.Count];
				o[(int)ColumsValues.Name] = Common.Resource.GetString("IDS_Geometry");
				o[(int)ColumsValues.Value] = this.result_geometrieFactor.ToString("F01");
				this.dataGridView_Values.Rows.Add(o);

				// Raises any row shorter than 30 px to 30 px and switches off row autosizing so
				// the height sticks. The 16 px icon then fits with space to spare.
				foreach (DataGridViewRow r in this.dataGridView_Values.Rows)
				{
					if (r.Height < 30)
					{
						dataGridView_Values.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
						r.Height = 30;
					}
				}

				this.dataGridView_Values.Columns[2].Width = 16 + 2 * this.pictureOffsetLeft;
			}
			catch
			{ }
		}

		/// <summary>
		/// Builds one row per input channel, in container order, starting with a red LED icon and
		/// zero values.
		/// </summary>
		private void SetGridSensor()
		{
			try
			{
				int index = 0;
				object[] o = null;

				this.dataGridView_SensorValues.ReadOnly = true;

				this.dataGridView_SensorValues.Columns.Clear();
				this.dataGridView_SensorValues.Rows.Clear();

				this.dataGridView_SensorValues.Columns.AddRange(
						new DataGridViewImageColumn(),
						new DataGridViewTextBoxColumn(),
						new DataGridViewTextBoxColumn(),
						new DataGridViewTextBoxColumn()
						);

				this.dataGridView_SensorValues.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Black;
				this.dataGridView_SensorValues.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
				this.dataGridView_SensorValues.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(this.dataGridView_SensorValues.Font, System.Drawing.FontStyle.Bold);
				this.dataGridView_SensorValues.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
				this.dataGridView_SensorValues.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				this.dataGridView_SensorValues.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
				this.dataGridView_SensorValues.RowHeadersVisible = false;
				this.dataGridView_SensorValues.AllowUserToOrderColumns = false;

				this.dataGridView_SensorValues.Columns[(int)ColumsSensor.Icon].Name = Common.Resource.GetString("IDS_State");
				this.dataGridView_SensorValues.Columns[(int)ColumsSensor.Name].Name = Common.Resource.GetString("IDS_Name");
				this.dataGridView_SensorValues.Columns[(int)ColumsSensor.Value].Name = Common.Resource.GetString("IDS_Value");
				this.dataGridView_SensorValues.Columns[(int)ColumsSensor.Percent].Name = "%";

				dataGridView_SensorValues.EnableHeadersVisualStyles = false;

				foreach (DataGridViewColumn c in this.dataGridView_SensorValues.Columns)
				{
					c.HeaderCell.Style.BackColor = System.Drawing.Color.WhiteSmoke;
					c.HeaderCell.Style.ForeColor = System.Drawing.Color.Black;
					c.SortMode = DataGridViewColumnSortMode.NotSortable;
				}

				this.dataGridView_SensorValues.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				this.dataGridView_SensorValues.MultiSelect = false;

				// Input Device 
				foreach (InputChannel c in localInputDeviceContainer)
				{
					o = new object[this.dataGridView_SensorValues.Columns.Count];
					o[(int)ColumsSensor.Icon] = this.GetImage("Ledred16");
					o[(int)ColumsSensor.Name] = c.Name;
					o[(int)ColumsSensor.Value] = "0";
					o[(int)ColumsSensor.Percent] = "0.0";
					index = this.dataGridView_SensorValues.Rows.Add(o);
					// The row's Tag holds the channel, and ChangeMessageEventHandler matches
					// updates to rows by reference through it.
					this.dataGridView_SensorValues.Rows[index].Tag = c;
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Builds the ballast grid: the reference ballast first, marked by its suffix and a red
		/// icon, then every other gear with a black icon. Each row's Tag holds its gear for
		/// matching updates.
		/// </summary>
		private void SetGridBallasts()
		{
			try
			{
				int index = 0;
				string s;
				object[] o = null;

				this.dataGridView_BallastValues.ReadOnly = true;

				this.dataGridView_BallastValues.Columns.Clear();
				this.dataGridView_BallastValues.Rows.Clear();

				this.dataGridView_BallastValues.Columns.AddRange(
						new DataGridViewImageColumn(),
						new DataGridViewTextBoxColumn(),
						new DataGridViewTextBoxColumn(),
						new DataGridViewTextBoxColumn()
						);

				this.dataGridView_BallastValues.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Black;
				this.dataGridView_BallastValues.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
				this.dataGridView_BallastValues.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(this.dataGridView_BallastValues.Font, System.Drawing.FontStyle.Bold);
				this.dataGridView_BallastValues.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
				this.dataGridView_BallastValues.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				this.dataGridView_BallastValues.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
				this.dataGridView_BallastValues.RowHeadersVisible = false;
				this.dataGridView_BallastValues.AllowUserToOrderColumns = false;

				this.dataGridView_BallastValues.Columns[(int)ColumsSensor.Icon].Name = Common.Resource.GetString("IDS_State");
				this.dataGridView_BallastValues.Columns[(int)ColumsSensor.Name].Name = Common.Resource.GetString("IDS_Name");
				this.dataGridView_BallastValues.Columns[(int)ColumsSensor.Value].Name = Common.Resource.GetString("IDS_Value");
				this.dataGridView_BallastValues.Columns[(int)ColumsSensor.Percent].Name = "%";
				this.dataGridView_BallastValues.Columns[(int)ColumsSensor.Percent].ToolTipText = string.Empty;

				dataGridView_BallastValues.EnableHeadersVisualStyles = false;

				foreach (DataGridViewColumn c in this.dataGridView_BallastValues.Columns)
				{
					c.HeaderCell.Style.BackColor = System.Drawing.Color.WhiteSmoke;
					c.HeaderCell.Style.ForeColor = System.Drawing.Color.Black;
					c.SortMode = DataGridViewColumnSortMode.NotSortable;
				}

				this.dataGridView_BallastValues.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				this.dataGridView_BallastValues.MultiSelect = false;

				if (this.referenceBallast != null)
				{
					o = new object[this.dataGridView_BallastValues.Columns.Count];
					o[(int)ColumsBallast.Icon] = this.GetImage("Ledred16");
					s = referenceBallast.Titel.Text;
					s += " (";
					s += Common.Resource.GetString("IDS_ReferenceBallast");
					s += ")";
					o[(int)ColumsBallast.Name] = s;
					o[(int)ColumsBallast.Value] = "0";
					o[(int)ColumsBallast.Percent] = "0.0";
					index = this.dataGridView_BallastValues.Rows.Add(o);
					this.dataGridView_BallastValues.Rows[index].Tag = referenceBallast;
				}

				foreach (ControlGear gear in collectGearContainerRegulation)
				{
					// The reference ballast already has its own row and is skipped here, so it
					// never appears twice.
					if (gear == referenceBallast) continue;

					o = new object[this.dataGridView_BallastValues.Columns.Count];
					o[(int)ColumsBallast.Icon] = this.GetImage("LedBlack16");
					s = referenceBallast.Titel.Text;
					s += " (";
					s += Common.Resource.GetString("IDS_ReferenceBallast");
					s += ")";
					o[(int)ColumsBallast.Name] = gear.Titel.Text;
					o[(int)ColumsBallast.Value] = "0";
					o[(int)ColumsBallast.Percent] = "0.0";
					index = this.dataGridView_BallastValues.Rows.Add(o);
					this.dataGridView_BallastValues.Rows[index].Tag = gear;
				}
			}
			catch
			{ }
		}

		#endregion

		#region Runrime functions

		/// <summary>
		/// Timer of the sensor-polling chain. At most one is pending, because each call disposes
		/// the previous one before possibly creating another.
		/// </summary>
		public Timer measurementTimer = null;

		/// <summary>
		/// Both the start and the timer callback of the sensor loop. While measurement runs, it
		/// starts a realInputValue scan that calls DlgMeasurementResult. While dimming it only
		/// re-arms itself after 500 ms, because DimAction starts its own scans.
		/// </summary>
		public void DlgMeasurementTimerOrStart(object state)
		{
			try
			{
				if (measurementTimer != null)
				{
					measurementTimer.Dispose();
					measurementTimer = null;
				}

				if (flagMeasurementRunning)
				{
					if (!dimMode)
					{
						ScanManagerPorts manager = new ScanManagerPorts(this.dataItemList, this.localInputDeviceContainer, daliUnit.daliPortContainer, 255, new ScanResultEventHandler(DlgMeasurementResult));
						manager.Start();
					}
					else
					{
						measurementTimer = new Timer(new TimerCallback(DlgMeasurementTimerOrStart), null, 500, -1);
					}
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Scan callback. It waits 500 ms and then calls DlgMeasurementTimerOrStart again, so
		/// consecutive scans are 500 ms apart plus the scan time.
		/// </summary>
		public void DlgMeasurementResult(bool ok)
		{
			try
			{
				if (flagMeasurementRunning)
				{
					measurementTimer = new Timer(new TimerCallback(DlgMeasurementTimerOrStart), null, 500, -1);
				}
			}
			catch
			{ }
		}

		#endregion

		#region Message Handler

		/// <summary>
		/// Receives change messages from the listener. A realInputValue change from the first
		/// channel refreshes every sensor row and the averaged value. A level change of a gear in
		/// the regulation container refreshes its ballast row and, for the reference ballast, the
		/// value row.
		/// </summary>
		public void ChangeMessageEventHandler(ChangeMessage message)
		{
			try
			{
				string text = string.Empty;
				string text2 = string.Empty;
				string text3 = string.Empty;
				string text4 = string.Empty;
				double percent;
				double sum;
				bool measurementOK;
				int max;
				bool measurementOverloaded = false;

				switch (message.type)
				{
					case TypeMessage.ChangeValue:
						{
							// Sensor update: valid readings from all channels are averaged, not
							// just the one that changed.
							if (message.element == this.lastInputChannel)
							{
								switch (message.name)
								{
									case "realInputValue":
										{
											percent = 0;
											sum = 0;
											measurementOK = false;
											max = 0;										

											// For example, channels reading 300 (30 %) and 500 (50
											// %) give 400 and 40.00 %, shown as "400  (40.00 %)".
											// Invalid channels are left out of both the sum and
											// the count.
											foreach (InputChannel c in localInputDeviceContainer)
											{
												measurementOK = c.RealInputValue.Valid;
												if (measurementOK)
												{
													sum += c.RealInputValue.Wert;
													percent += c.RealInputValueProzentDouble;
													max++;
												}


												// Searches the sensor grid for the row whose Tag is
												// this channel. An overloaded channel shows the
												// overloaded text in both cells and turns the whole
												// average into that text.
												foreach (DataGridViewRow row in this.dataGridView_SensorValues.Rows)
												{
													DaliInputDevice.InputChannel ipc = row.Tag as DaliInputDevice.InputChannel;
													string s1 = string.Empty;
													string s2 = string.Empty;

													if (ipc != null && ipc == c)
													{
														if (c.isOverloaded.Valid && c.isOverloaded.Wert)
														{
															s1 = Common.Resource.GetString("IDS_Overloaded");
															s2 = Common.Resource.GetString("IDS_Overloaded");
															measurementOverloaded = true;
														}

														else
														{
															s1 = c.RealInputValue.ToString();
															s2 = c.RealInputValueProzent.ToString();
														}

														row.Cells[(int)ColumsSensor.Value].Value = s1;
														row.Cells[(int)ColumsSensor.Percent].Value = s2;

														string img = "Ledred16";
														// The icon is green for a valid reading and red
														// otherwise, whatever the overload state.
														if (c.RealInputValue.Valid) img = "Ledgreen16";

														row.Cells[(int)ColumsSensor.Icon].Value = this.GetImage(img);
													}
												}
											}

											// With no valid channel the count stays 0, so no
											// division happens and the average is 0.
											if (max != 0)
											{
												percent /= max;
												sum /= max;
											}

											// TakeSetPoint and DlgSetpointLow sample this value
											// for the high and low readings of the setpoint
											// calculation.
											lastAverageValue = sum;
											lastAverageOverloaded = measurementOverloaded;

											string average = string.Empty;
											if (measurementOverloaded)
											{
												average = Common.Resource.GetString("IDS_Overloaded");
											}
											else
											{

												// The sum is rounded to whole units and the percent
												// shown with two decimals, e.g. 399.6 and 39.957
												// become "400  (39.96 %)".
												average = string.Format("{0}  ({1})", Math.Round(sum, 0).ToString(), (percent.ToString("F02") + " %"));
											}

											this.dataGridView_Values.Rows[(int)RowValues.SensorAverageValue].Cells[(int)ColumsValues.Value].Value = average;

											break;
										}
								}
							}

							// Ballast update. Only gear in the regulation container is handled, so
							// the reference ballast's rows update only if it is also in that
							// container.
							if (collectGearContainerRegulation.Contains(message.element))
							{
								text = string.Empty;
								text2 = string.Empty;
								text3 = string.Empty;

								ControlGear gear = message.element as ControlGear;

								if (gear != null)
								{
									switch (message.name)
									{
										case "level":
											// Three cases in order: no valid level means no answer
											// (red), then level 255, a lamp failure flag or status
											// bit 2 mean lamp failure (orange), else the level and
											// its dim-curve percent (green). The tooltip gets the
											// matching text.
											if (!gear.level.Valid)
											{
												text = Common.Resource.GetString("IDS_NoAnswer");
												text2 = text;
												text3 = "Ledred16";
												text4 = "IDS_BallastNoAnswer";
											}

											else if (gear.level.Wert == 255 || gear.lampFailure.Wert || (gear.status.Wert & 2) != 0)
											{
												text = Common.Resource.GetString("IDS_LampFailure");
												text2 = text;
												text3 = "Ledorange16";
												text4 = "IDS_LampFailure";
											}

											else
											{
												text = DaliUtil.DimmkurveDaliToPercentString(gear.level.Wert);
												text2 = gear.level.ToString();
												text3 = "Ledgreen16";
												text4 = "IDS_OK";
											}

											// Stops at the first row whose Tag is this gear.
											foreach (DataGridViewRow row in this.dataGridView_BallastValues.Rows)
											{
												ControlGear rowGear = row.Tag as ControlGear;
												if (rowGear != null && rowGear == gear)
												{
													row.Cells[(int)ColumsBallast.Percent].Value = text;
													row.Cells[(int)ColumsBallast.Value].Value = text2;
													if (text3.Length != 0)
													{
														row.Cells[(int)ColumsBallast.Icon].Value = this.GetImage(text3);
														if (text4.Length != 0)
														{
															row.Cells[(int)ColumsBallast.Icon].ToolTipText = Common.Resource.GetString(text4);
														}

													}
													break;
												}
											}

											// The reference level is mirrored into the value
											// grid's first row.
											if (message.element == this.referenceBallast)
											{
												this.dataGridView_Values.Rows[0].Cells[(int)ColumsValues.Value].Value = text;
												// On the first valid reference level that is not
												// 255, that level is sent with 0x9E to every port in
												// portMaskExistGear. setEqualLevel makes this happen
												// once per form instance.
												if (!setEqualLevel && gear.level.Valid && gear.level.Wert != 255)
												{
													DaliSequence command = new DaliSequence(TypePriority.DALI_NORMAL);
													command.AddTwoByteCommand(0x9E, gear.level.Wert);
													if (collectGearContainerRegulation != null) collectGearContainerRegulation.daliPortContainer.SendDaliSequence(command, portMaskExistGear);
													setEqualLevel = true;
												}
											}
											break;
									}
								}
							}
							break;
						}
				}
			}
			catch
			{ }
		}

		#endregion

		private enum TypeDimDirection { Nothing, Up, Down };
		public Timer dimTimer = null;
		private TypeDimDirection dimDirection = TypeDimDirection.Nothing;
		/// <summary>
		/// False until the first DimAction tick of a press. MouseUp reads it to tell a short click
		/// (single step) from a hold (already dimmed by the timer).
		/// </summary>
		private bool dimMode = false;
		/// <summary>
		/// Guard against overlapping DimAction calls from the periodic timer. A tick arriving while
		/// one is still sending returns immediately.
		/// </summary>
		private bool running = false;


		/// <summary>
		/// MouseDown only arms the timer. The first DimAction fires after dimStepStart, so a quick
		/// click never reaches it. A second press while a timer exists is ignored.
		/// </summary>
		private void btn_DimUp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				StatusLabel("");

				if (dimTimer == null)
				{
					dimDirection = TypeDimDirection.Up;
					dimMode = false;
					dimTimer = new Timer(new TimerCallback(DimAction), null, dimStepStart, dimStepTime);
				}
			}
			catch { }
		}

		/// <summary>
		/// Stops the dim timer. A short click sends a single 0x9F,8 step to all ports with gear.
		/// After a hold the reference level is scanned again so the grids show where dimming ended.
		/// </summary>
		private void btn_DimUp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (dimTimer != null)
				{
					dimTimer.Dispose();
					dimTimer = null;
				}

				// dimMode is reset afterwards in either case, so the next press starts as a click
				// again.
				if (!dimMode)
				{
					DaliSequence command = new DaliSequence(TypePriority.DALI_NORMAL);
					command.AddTwoByteCommand(0x9F, 8);
					if (this.collectGearContainerRegulation != null) collectGearContainerRegulation.daliPortContainer.SendDaliSequence(command, this.portMaskExistGear);
				}
				else
				{
					if (referenceBallast != null)
					{
						ScanManager_Base scanManager = new ScanManager_Base(referenceBallast, referenceBallast.DaliPort, "level");
						scanManager.Start();
					}
				}

				dimMode = false;
			}
			catch { }
		}

		/// <summary>
		/// Down counterpart of btn_DimUp_MouseDown, with the same timing.
		/// </summary>
		private void btn_DimDown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				StatusLabel("");

				if (dimTimer == null)
				{
					dimDirection = TypeDimDirection.Down;
					dimMode = false;
					dimTimer = new Timer(new TimerCallback(DimAction), null, dimStepStart, dimStepTime);
				}
			}
			catch { }
		}

		/// <summary>
		/// Down counterpart of btn_DimUp_MouseUp. A short click sends 0x9F,4 instead of 0x9F,8.
		/// </summary>
		private void btn_DimDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (dimTimer != null)
				{
					dimTimer.Dispose();
					dimTimer = null;
				}

				if (!dimMode)
				{
					DaliSequence command = new DaliSequence(TypePriority.DALI_NORMAL);
					command.AddTwoByteCommand(0x9F, 4);
					if (this.collectGearContainerRegulation != null) collectGearContainerRegulation.daliPortContainer.SendDaliSequence(command, portMaskExistGear);
				}
				else
				{
					if (referenceBallast != null)
					{
						ScanManager_Base scanManager = new ScanManager_Base(referenceBallast, referenceBallast.DaliPort, "level");
						scanManager.Start();
					}
				}

				dimMode = false;
			}
			catch { }
		}

		/// <summary>
		/// Periodic dim tick on a timer thread. The first tick of a press (dimMode false) first
		/// sends the reference ballast's current level with 0x9E so all gear starts from it, then a
		/// step. Later ticks send steps only. Each tick ends by starting a sensor scan so the
		/// readings follow the light.
		/// </summary>
		public void DimAction(object state)
		{
			try
			{
				if (running) return;
				running = true;

				switch (this.dimDirection)
				{
					case TypeDimDirection.Up:
						DaliSequence command = new DaliSequence(TypePriority.DALI_NORMAL);

						// Up: the first tick sends level then 0x9F,8, and later ticks send 0x9F,3.
						if (!dimMode)
						{
							command.AddTwoByteCommand(0x9E, this.referenceBallast.level.Wert);
							command.AddTwoByteCommand(0x9F, 8);
						}

						else
						{
							command.AddTwoByteCommand(0x9F, 3);
						}

						if (this.collectGearContainerRegulation != null) collectGearContainerRegulation.daliPortContainer.SendDaliSequence(command, portMaskExistGear);
						// Stops ticking once the last known reference level reaches its maximum.
						// That level is updated by scans, so the stop can lag by a tick or more.
						if (this.referenceBallast.level.Wert >= this.referenceBallast.levelMax.Wert)
						{
							if (this.dimTimer != null)
							{
								this.dimTimer.Dispose();
								this.dimTimer = null;
							}
						}
						break;

					case TypeDimDirection.Down:
						command = new DaliSequence(TypePriority.DALI_NORMAL);
						// Down: only the first tick sends the level. Every tick sends 0x9F,4.
						if (!dimMode)
						{
							byte level = referenceBallast.level.Wert;
							// A reference level of 0 is sent as 1, so the value sent with 0x9E is
							// at least 1.
							if (level == 0) level = 1;
							command.AddTwoByteCommand(0x9E, level);
						}

						command.AddTwoByteCommand(0x9F, 4);
						if (this.collectGearContainerRegulation != null) collectGearContainerRegulation.daliPortContainer.SendDaliSequence(command, portMaskExistGear);
						// Stops once the known reference level is at or below its minimum.
						if (this.referenceBallast.level.Wert <= this.referenceBallast.levelMin.Wert)
						{
							if (this.dimTimer != null)
							{
								this.dimTimer.Dispose();
							}
							this.dimTimer = null;
						}
						break;
				}

				// Sets dimMode after the first tick, so MouseUp treats the press as a hold and
				// skips the single-step command.
				running = false;
				dimMode = true;
				// Scans the sensors directly, because DlgMeasurementTimerOrStart only re-arms
				// while dimMode is true.
				if (flagMeasurementRunning)
				{
					ScanManagerPorts manager = new ScanManagerPorts(this.dataItemList, this.localInputDeviceContainer, this.daliUnit.daliPortContainer, 255, new ScanResultEventHandler(DlgMeasurementResult));
					manager.Start();
				}
			}
			catch { }
		}

		#region ok/cancel


		/// <summary>
		/// Handler of the Cancel button, and also called by DlgSetpointLow after a successful
		/// measurement. It permits closing, stops dimming, stores the edited comment, and then
		/// blocks in ConfigRestore until the restore send has finished.
		/// </summary>
		private void button_Close_Click(object sender, System.EventArgs e)
		{
			try
			{
				closeAllowed = true;

				if (dimTimer != null)
				{
					this.dimTimer.Dispose();
					this.dimTimer = null;
				}

				// The Comment property is written only when the text differs, so the caller sees
				// the edit through Comment after the dialog.
				if (String.Compare(Comment, this.textBox_Comment.Text) != 0)
					Comment = this.textBox_Comment.Text;

				this.ConfigRestore();
			}
			catch { }
		}

		/// <summary>
		/// Final cleanup after the restore. It stops the sensor loop, detaches the listener from
		/// the sensors and the reference ballast, and empties both containers. These are the
		/// caller's own objects, so the caller sees them emptied.
		/// </summary>
		private void EndeFunktion()
		{
			try
			{
				this.flagMeasurementRunning = false;

				if (messageListener != null)
				{
					if (localInputDeviceContainer != null) messageListener.Disconnect(localInputDeviceContainer);
					if (referenceBallast != null) messageListener.Disconnect(referenceBallast);
				}

				collectGearContainerRegulation.ClearContainer();
				localInputDeviceContainer.ClearContainer();
			}
			catch { }
		}

		#endregion

		#region Set Point

		/// <summary>
		/// Allows closing before the measurement, because a successful measurement closes the form
		/// from DlgSetpointLow.
		/// </summary>
		private void button_SetPoint_Click(object sender, System.EventArgs e)
		{
			try
			{
				closeAllowed = true;
				TakeSetPoint();
			}
			catch { }
		}

		/// <summary>
		/// Level of the reference ballast at the high point. It is marked invalid until
		/// DlgQueryLevel receives a value reply.
		/// </summary>
		Common.ValidByte level_Setpoint = new Common.ValidByte();


		/// <summary>
		/// First step of the setpoint measurement. The state change disables the dim and measure
		/// buttons, the current average is taken as the high sensor reading, the reference level is
		/// queried with DlgQueryLevel as the reply handler, and then 0x9F,0 goes to every port with
		/// gear.
		/// </summary>
		private void TakeSetPoint()
		{
			try
			{
				if (referenceBallast != null)
				{
					DlgState = DiaglogState.LightLevelMeasure;
					level_Setpoint.Wert = 255;
					level_Setpoint.Valid = false;
					// The cast truncates the average, e.g. 412.7 becomes 412.
					sensor_Setpoint = (ushort)this.lastAverageValue;
					StatusLabel("");
					DaliSequence ds = new DaliSequence(TypePriority.DALI_NORMAL);
					// The level query is queued before the 0x9F,0 command in the same sequence, so
					// the level is read before that command changes it.
					ds.AddTwoByteCommand(referenceBallast.HighByteEins, 0xA0, this.DlgQueryLevel);
					ds.AddTwoByteCommand(0x9F, 0);
					if (collectGearContainerRegulation != null) collectGearContainerRegulation.daliPortContainer.SendDaliSequence(ds, portMaskExistGear);
					StatusLabel(Common.Resource.GetString("IDS_AdjRegState_ReadBallastLevel"));
				}
			}
			catch { }
		}

		/// <summary>
		/// Reply handler of the level query. A value reply becomes the high-point level, and any
		/// other reply leaves it invalid. In every case it starts the 5 s wait before the low
		/// reading, giving the light and the 500 ms sensor loop time to settle.
		/// </summary>
		public void DlgQueryLevel(byte port, TypeReply replyType, byte replyValue, object tag)
		{
			try
			{
				level_Setpoint.Valid = false;
				if (replyType == TypeReply.Value)
				{
					level_Setpoint.ValidWert = replyValue;
				}

				delayTimer = new Timer(new TimerCallback(DlgSetpointLow), null, 5000, -1);
				StatusLabel(Common.Resource.GetString("IDS_AdjRegStateLightlevel_GotoMinAndWait"));
			}
			catch
			{ }

		}

		Timer delayTimer = null;

		/// <summary>
		/// Runs 5 s after the query reply. It takes the low sensor reading, sends the high level
		/// back to all ports, computes the setpoint and checks it. On success it stores the
		/// results, shows a message, restores the configuration and closes the form with OK. On
		/// failure it logs and shows the error and returns to Normal.
		/// </summary>
		public void DlgSetpointLow(object state)
		{
			try
			{
				bool openResultDialog = false;

				Common.Interfaces.LogbookTypes.RaiseCategory category = Common.Interfaces.LogbookTypes.RaiseCategory.INFO;

				// Disposes the one-shot timer that triggered this call.
				if (delayTimer != null)
				{
					delayTimer.Dispose();
					delayTimer = null;
				}

				string s1 = string.Empty;
				string s2 = string.Empty;

				// noch die Werte ermitteln und berechnen
				double s_ist0 = 0;
				double s_soll0 = 0;
				double delta;
				double xfaktor = 0;

				//wenn kein Level gelesen wurde er 255 kommt
				if (!level_Setpoint.Valid)
				{
					s1 = Common.Resource.GetString("IDS_LightLevelMeasurementError");
					s2 = Common.Resource.GetString("IDS_BallastNoAnswer");
					s2 += " ";
					s2 += referenceBallast.Titel;
					category = Common.Interfaces.LogbookTypes.RaiseCategory.ERROR;
				}
				else
				{
					if (level_Setpoint.Wert == 255)
					{
						s1 = Common.Resource.GetString("IDS_LightLevelMeasurementError");
						s2 = Common.Resource.GetString("IDS_LampFailure");
						s2 += " ";
						s2 += referenceBallast.Titel;
						category = Common.Interfaces.LogbookTypes.RaiseCategory.ERROR;
					}
					else
					{
						// The low point is level 0 with the average measured now, after the 5 s
						// wait.
						level_Setpoint_Low = 0;
						sensor_Setpoint_Low = (ushort)this.lastAverageValue;

						DaliSequence ds = new DaliSequence(TypePriority.DALI_NORMAL);
						// Sends the measured high level back to all ports with gear, so the lights
						// return to where they were before the measurement.
						ds.AddTwoByteCommand(0x9E, level_Setpoint.Wert);

						if (collectGearContainerRegulation != null) collectGearContainerRegulation.daliPortContainer.SendDaliSequence(ds, portMaskExistGear);

						// Both levels are converted to percent through the DALI dim curve before
						// the interpolation.
						double prozentHoch = DaliUtil.DimmkurveDaliToPercent(this.level_Setpoint.Wert);
						double prozentLow = DaliUtil.DimmkurveDaliToPercent(level_Setpoint_Low);

						double sensorHoch = sensor_Setpoint;
						double sensorLow = sensor_Setpoint_Low;

						double geometrieFaktor = this.result_geometrieFactor;

						// Worked example, if the dim curve gave 50 % high and 10 % low with sensor
						// values 500 and 100: s_ist0 = 100 + 10 × 400 / 40 = 200. Equal percents
						// divide by zero and give Infinity or NaN.
						s_ist0 = sensorLow + (prozentLow * (sensorHoch - sensorLow)) / (prozentHoch - prozentLow);
						if (!double.IsInfinity(s_ist0) || !double.IsNaN(s_ist0))
						{
							// With geometry factor 2 the example gives s_soll0 = round(500 − 200 +
							// 200 / 2) = 400. A factor of 0 makes this Infinity or NaN, which the
							// next check rejects.
							s_soll0 = Math.Round(sensorHoch - s_ist0 + s_ist0 / geometrieFaktor, 0);
							// In the example, xfaktor = round(50 × 400 / 300, 2) = 66.67, a
							// percent value.
							xfaktor = Math.Round((prozentHoch * s_soll0) / (sensorHoch - s_ist0), 2);
						}

						// Each check below overwrites s1/s2, so the last failing check decides the
						// text shown.
						if (double.IsInfinity(s_soll0) || double.IsNaN(s_soll0) || s_soll0 <= 0)
						{
							s1 = Common.Resource.GetString("IDS_LightLevelMeasurementError");
							s2 = Common.Resource.GetString("IDS_SensorValueInvalid");
							category = Common.Interfaces.LogbookTypes.RaiseCategory.ERROR;
						}

						if (double.IsInfinity(xfaktor) || double.IsNaN(xfaktor) || xfaktor <= 0)
						{
							s1 = Common.Resource.GetString("IDS_LightLevelMeasurementError");
							s2 = Common.Resource.GetString("IDS_ReferenceBallastValueInvalid");
							category = Common.Interfaces.LogbookTypes.RaiseCategory.ERROR;
						}

						// The high and low readings must differ by at least 10 sensor units, e.g.
						// 105 against 100 is rejected.
						if ((sensorHoch - sensorLow) < 10)
						{
							s1 = Common.Resource.GetString("IDS_LightLevelMeasurementError");
							s2 = Common.Resource.GetString("IDS_SensorLevelDifferenceInsufficient");

							if ((sensorHoch - sensorLow) < 100)
							{
								Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.FILE,
													   "Low Sensor level difference", (sensorHoch - sensorLow).ToString());
							}
						}
					}
				}

				// An empty s1 means no check failed.
				if (s1.Length == 0)
				{
					result_referenceOk = true;
					result_referenceSensorValue = (ushort)s_soll0;
					// Maps the percent to the 0–255 range: 66.67 × 2.55 = 170.0085, truncated to
					// 170.
					result_referenceBallastValue = (ushort)(xfaktor * 2.55);

					s1 = Common.Resource.GetString("IDS_LightLevelMeasurementFinished");
					s1 += Environment.NewLine;
					s1 += Environment.NewLine;
					s1 += Common.Resource.GetString("IDS_RegulationActivate");
					openResultDialog = true;
				}

				StatusLabel(s1);

				if (xfaktor > 100 && s2.Length != 0 && openResultDialog)
				{
					s1 += Environment.NewLine;
					s1 += Environment.NewLine;
					s1 += Common.Resource.GetString("IDS_LightlevelAdditionalLight");
				}

				// Normal re-enables the controls before the message box appears, whatever the
				// outcome.
				DlgState = DiaglogState.Normal;

				if (s2.Length != 0)
				{
					s1 += Environment.NewLine;
					s1 += Environment.NewLine;
					s1 += s2;
				}

				// Logs the final message with INFO on success and ERROR on a failed reply or
				// invalid value.
				Common.ProtocolCenter.Add(category, Common.Interfaces.LogbookTypes.Logging.FILE, s1, Common.Resource.GetString("IDS_MeasureLightLevel"));
				this.MsgBox(s1, Common.Resource.GetString("IDS_MeasureLightLevel"));

				// On success the form restores the captured configuration and closes with OK so
				// the caller can read the results. On failure it stays open for another attempt.
				if (openResultDialog)
				{
					this.button_Close_Click(this, EventArgs.Empty);
					this.DialogResult = DialogResult.OK;
				}
			}
			catch
			{
				Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.FILE,
					Common.Resource.GetString("IDS_LightLevelMeasurementError"),
					Common.Resource.GetString("IDS_MeasureLightLevel"));
				this.MsgBox(Common.Resource.GetString("IDS_LightLevelMeasurementError"), Common.Resource.GetString("IDS_MeasureLightLevel"));
			}
		}

		#endregion

		#region Steuer Elemente

		private delegate void TypeDlgControlsEnable();

		/// <summary>
		/// Runs ControlsEnableInvoke on the UI thread. It waits with Invoke when called from a
		/// timer or callback thread.
		/// </summary>
		private void ControlsEnable()
		{
			try
			{
				if (this.InvokeRequired)
				{
					TypeDlgControlsEnable d = new TypeDlgControlsEnable(ControlsEnableInvoke);
					this.Invoke(d);
				}
				else ControlsEnableInvoke();
			}
			catch { }
		}

		/// <summary>
		/// The dim buttons, the measure button and the value grid are enabled only in Normal and
		/// when the reference level is not 255. A null reference ballast throws here, the exception
		/// is swallowed, and the controls keep their previous state.
		/// </summary>
		private void ControlsEnableInvoke()
		{
			try
			{
				bool flag = false;

				flag = DlgState == DiaglogState.Normal;
				flag = flag && referenceBallast.level.Wert != 255;
				button_Down.Enabled = flag;
				button_Up.Enabled = flag;
				this.button_SetPoint.Enabled = flag;
				this.dataGridView_Values.Enabled = flag;
			}
			catch
			{ }
		}

		/// <summary>
		/// Opens the geometry factor dialog modally with this form as parent. Only OK together with
		/// a confirmed result replaces the factor, its grid cell and the bulb icon.
		/// </summary>
		private void StartMeasurementGeometry()
		{
			try
			{
				AppRegelungGeometriefaktorForm dlg = new AppRegelungGeometriefaktorForm();
				dlg.ParentDlg = this;

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					if (dlg.Result_geometrieFactorOk)
					{
						this.result_geometrieFactorOk = true;
						this.result_geometrieFactor = dlg.Result_geometrieFactor;
						this.dataGridView_Values.Rows[(int)RowValues.Geometry].Cells[(int)ColumsValues.Value].Value = this.result_geometrieFactor.ToString("F01");
						if (this.GeometrieFaktor == RegulationSetPoint.geometryDefault)
						{
							this.buttonImage = GetImage("LightBulb162");
						}
						else this.buttonImage = GetImage("LightBulb163");

						dataGridView_Values.Invalidate();
					}
				}

				ControlsEnable();
			}
			catch { }
		}

		#endregion

		#region Properties

		/// <summary>
		/// Ergebnisse
		/// </summary>
		public bool Result_referenceOk
		{
			get { return result_referenceOk; }
		}

		/// <summary>
		/// Last sensor average computed by ChangeMessageEventHandler, 0 before the first valid
		/// update.
		/// </summary>
		public double LastAverageValue
		{
			get
			{
				return lastAverageValue;
			}
		}

		public ushort Result_referenceSensorValue
		{
			get { return result_referenceSensorValue; }
		}
		public ushort Result_referenceBallastValue
		{
			get { return result_referenceBallastValue; }
		}

		public bool Result_geometrieFactorOk
		{
			get { return result_geometrieFactorOk; }
		}
		public double Result_geometrieFactor
		{
			get { return result_geometrieFactor; }
		}

		private bool result_referenceOk = false; //Der Referenzwert wurde ermittelt
		private ushort result_referenceSensorValue = 0;
		private ushort result_referenceBallastValue = 0;

		private bool result_geometrieFactorOk = false; // Der Geometriefaktor wurde ermittelt
		/// <summary>
		/// Geometry factor used as the divisor in DlgSetpointLow. It stays 0 unless set through
		/// GeometrieFaktor or the geometry dialog, and with 0 the setpoint calculation fails its
		/// validity checks.
		/// </summary>
		private double result_geometrieFactor = 0;

		/// <summary>
		/// Same field as Result_geometrieFactor. The caller sets it before showing the form to give
		/// a starting factor.
		/// </summary>
		[Browsable(false)]
		public double GeometrieFaktor
		{
			get { return result_geometrieFactor; }
			set { result_geometrieFactor = value; }
		}

		// der letzte Durchschnittswert
		private double lastAverageValue = 0;
		/// <summary>
		/// Whether any channel was overloaded in the last average. Only ChangeMessageEventHandler
		/// writes it.
		/// </summary>
		private bool lastAverageOverloaded = false;

		#endregion

		/// <summary>
		/// Spy state saved by the DaliUnit setter and written back in AppRegulationForm_FormClosed.
		/// </summary>
		private Common.ValidByte spyMode = new ValidByte();


		/// <summary>
		/// Gear under regulation. The scans, the sends, the port mask and the ballast grid all use
		/// this container, and EndeFunktion empties it.
		/// </summary>
		private ControlGearContainer collectGearContainerRegulation = null;

		#region StatusLabel etc.

		/// <summary>
		/// Adds a progress display and a text label to the status strip. StatusLabel and ConfigScan
		/// depend on them, so this must run before either.
		/// </summary>
		private void AddStatusControls()
		{
			try
			{
				progressControl_Search = new Common.Controls.ProgressControl();
				progressControl_Search.BackColor = Color.Transparent;
				progressHost = new ToolStripControlHost(progressControl_Search);

				statusLabel = new ToolStripLabel();
				statusLabel.BackColor = Color.Transparent;

				this.statusStrip1.Items.Add(progressHost);
				this.statusStrip1.Items.Add(statusLabel);
			}
			catch { }
		}

		delegate void TypeDlgStatusLabel(string txt1);

		/// <summary>
		/// Sets the status text from any thread. It waits on Invoke when off the UI thread, and
		/// errors (for example before AddStatusControls) are swallowed.
		/// </summary>
		private void StatusLabel(string txt1)
		{
			try
			{
				if (this.InvokeRequired)
				{
					TypeDlgStatusLabel d = new TypeDlgStatusLabel(StatusLabelInvoke);
					this.Invoke(d, txt1);
				}
				else StatusLabelInvoke(txt1);
			}
			catch
			{ }
		}

		private void StatusLabelInvoke(string txt1)
		{
			try
			{
				statusLabel.Text = txt1;
			}
			catch { }
		}

		#endregion

		/// <summary>
		/// Draws the Button column. The geometry row is painted normally with the bulb icon centred
		/// vertically: a 30 px cell puts the 16 px icon at (30 − 16) / 2 = 7 px from the top, 5 px
		/// from the left. The other two rows get only the background, so no button shows there.
		/// </summary>
		private void dataGridView_Values_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			try
			{
				if (e.ColumnIndex == (int)ColumsValues.Button)
				{
					if (e.RowIndex == (int)RowValues.Geometry)
					{
						e.Paint(e.CellBounds, DataGridViewPaintParts.All);

						if (this.buttonImage != null)
						{
							Point p = new Point(e.CellBounds.Location.X, e.CellBounds.Location.Y);
							p.X += this.pictureOffsetLeft;
							p.Y += (e.CellBounds.Height - 16) / 2;
							e.Graphics.DrawImage(this.buttonImage, p);
						}

						e.Handled = true;
					}
					else if (e.RowIndex == (int)RowValues.ReferenceBallast || e.RowIndex == (int)RowValues.SensorAverageValue)
					{
						e.Paint(e.CellBounds, DataGridViewPaintParts.Background);
						e.Handled = true;
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Only a click on the geometry row's button cell opens the geometry dialog. Clicks on
		/// headers (row −1), other columns or other rows are ignored.
		/// </summary>
		private void dataGridView_Values_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.ColumnIndex != (int)ColumsValues.Button) return;
				if (e.RowIndex == -1) return;

				int index = e.RowIndex;

				if (index != (int)RowValues.Geometry) return;

				StartMeasurementGeometry();
			}
			catch { }
		}

		/// <summary>
		/// Set after the reference ballast's level has been sent to all ports once, so this happens
		/// only for the first valid level.
		/// </summary>
		bool setEqualLevel = false;

		/// <summary>
		/// Tracks whether the edited comment differs from Comment, then refreshes the enabled state
		/// of the controls.
		/// </summary>
		private void textBox_Comment_TextChanged(object sender, EventArgs e)
		{
			try
			{
				commentChanged = (String.Compare(Comment, textBox_Comment.Text) != 0);
				ControlsEnable();
			}
			catch { }
		}

		/// <summary>
		/// Shows or hides the panel with the value, sensor, ballast and comment tabs. It starts
		/// hidden.
		/// </summary>
		private void toolStripButton_ExtendedSettings_Click(object sender, EventArgs e)
		{
			try
			{
				showExtendedSettings = !showExtendedSettings;
				this.panel_Top.Visible = this.showExtendedSettings;
			}
			catch { }
		}

		#region Message Box

		private delegate void MsgBoxDelegate(string parText, string parCaption, MessageBoxButtons parButtons, MessageBoxIcon parIcon);

		private void MsgBox(string parText, string parCaption)
		{
			MsgBox(parText, parCaption, MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		/// <summary>
		/// Shows a message box on the UI thread. From other threads it posts with BeginInvoke and
		/// returns without waiting, so timer callbacks such as DlgSetpointLow carry on before the
		/// user answers.
		/// </summary>
		private void MsgBox(string parText, string parCaption, MessageBoxButtons parButtons, MessageBoxIcon parIcon)
		{
			try
			{
				if (this.InvokeRequired)
				{
					MsgBoxDelegate d = new MsgBoxDelegate(MsgBox);
					this.BeginInvoke(d, parText, parCaption, parButtons, parIcon);
				}
				else
				{
					MessageBox.Show(parText, parCaption, parButtons, parIcon);
				}
			}
			catch { }
		}

		#endregion

		/// <summary>
		/// Blocks every close, including a system close, until closeAllowed is set. The restore in
		/// button_Close_Click then runs before the form can go away.
		/// </summary>
		private void AppRegulationForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!closeAllowed)
			{
				e.Cancel = true;
				return;
			}
		}

		#region Designer

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button button_Up;
		private System.Windows.Forms.Button button_Down;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Panel panel_Top;
		private System.Windows.Forms.DataGridView dataGridView_SensorValues;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage_Sensors;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.Button button_SetPoint;
		private System.Windows.Forms.DataGridView dataGridView_Values;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TabPage tabPage_Values;
		private System.Windows.Forms.TabPage tabPage_Comment;
		private System.Windows.Forms.TextBox textBox_Comment;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButton_ExtendedSettings;
		private System.Windows.Forms.TabPage tabPage_Ballasts;
		private System.Windows.Forms.DataGridView dataGridView_BallastValues;

		/// <summary>
		/// Disposes the designer components. The threading timers created at runtime are not in
		/// that container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout. The up and down buttons react to MouseDown/MouseUp rather
		/// than Click so holding them dims continuously. Cancel has DialogResult.Cancel, so the
		/// form closes after its Click handler has run. ControlBox is false, so the title bar
		/// offers no close button.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppRegulationForm));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.button_Up = new System.Windows.Forms.Button();
			this.button_Down = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.panel_Top = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage_Values = new System.Windows.Forms.TabPage();
			this.dataGridView_Values = new System.Windows.Forms.DataGridView();
			this.tabPage_Sensors = new System.Windows.Forms.TabPage();
			this.dataGridView_SensorValues = new System.Windows.Forms.DataGridView();
			this.tabPage_Ballasts = new System.Windows.Forms.TabPage();
			this.dataGridView_BallastValues = new System.Windows.Forms.DataGridView();
			this.tabPage_Comment = new System.Windows.Forms.TabPage();
			this.textBox_Comment = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button_SetPoint = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton_ExtendedSettings = new System.Windows.Forms.ToolStripButton();
			this.flowLayoutPanel1.SuspendLayout();
			this.panel_Top.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage_Values.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Values)).BeginInit();
			this.tabPage_Sensors.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_SensorValues)).BeginInit();
			this.tabPage_Ballasts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_BallastValues)).BeginInit();
			this.tabPage_Comment.SuspendLayout();
			this.panel1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_Up
			// 
			this.button_Up.Location = new System.Drawing.Point(280, 10);
			this.button_Up.Name = "button_Up";
			this.button_Up.Size = new System.Drawing.Size(255, 135);
			this.button_Up.TabIndex = 0;
			this.button_Up.Text = "IDS_Up";
			this.button_Up.UseVisualStyleBackColor = true;
			this.button_Up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_DimUp_MouseDown);
			this.button_Up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_DimUp_MouseUp);
			// 
			// button_Down
			// 
			this.button_Down.Location = new System.Drawing.Point(7, 10);
			this.button_Down.Name = "button_Down";
			this.button_Down.Size = new System.Drawing.Size(255, 135);
			this.button_Down.TabIndex = 1;
			this.button_Down.Text = "IDS_Down";
			this.button_Down.UseVisualStyleBackColor = true;
			this.button_Down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_DimDown_MouseDown);
			this.button_Down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_DimDown_MouseUp);
			// 
			// button_Cancel
			// 
			this.button_Cancel.BackColor = System.Drawing.Color.Transparent;
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(280, 156);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(255, 34);
			this.button_Cancel.TabIndex = 7;
			this.button_Cancel.Text = "IDS_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = false;
			this.button_Cancel.Click += new System.EventHandler(this.button_Close_Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanel1.Controls.Add(this.panel_Top);
			this.flowLayoutPanel1.Controls.Add(this.panel1);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 25);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(557, 482);
			this.flowLayoutPanel1.TabIndex = 233;
			// 
			// panel_Top
			// 
			this.panel_Top.BackColor = System.Drawing.Color.Transparent;
			this.panel_Top.Controls.Add(this.groupBox1);
			this.panel_Top.Location = new System.Drawing.Point(3, 3);
			this.panel_Top.Name = "panel_Top";
			this.panel_Top.Size = new System.Drawing.Size(546, 266);
			this.panel_Top.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tabControl1);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(538, 253);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage_Values);
			this.tabControl1.Controls.Add(this.tabPage_Sensors);
			this.tabControl1.Controls.Add(this.tabPage_Ballasts);
			this.tabControl1.Controls.Add(this.tabPage_Comment);
			this.tabControl1.Location = new System.Drawing.Point(6, 19);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(527, 228);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPage_Values
			// 
			this.tabPage_Values.Controls.Add(this.dataGridView_Values);
			this.tabPage_Values.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Values.Name = "tabPage_Values";
			this.tabPage_Values.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Values.Size = new System.Drawing.Size(519, 202);
			this.tabPage_Values.TabIndex = 3;
			this.tabPage_Values.Text = "IDS_Values";
			this.tabPage_Values.UseVisualStyleBackColor = true;
			// 
			// dataGridView_Values
			// 
			this.dataGridView_Values.AllowUserToAddRows = false;
			this.dataGridView_Values.AllowUserToDeleteRows = false;
			this.dataGridView_Values.BackgroundColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridView_Values.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_Values.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView_Values.Location = new System.Drawing.Point(3, 3);
			this.dataGridView_Values.Name = "dataGridView_Values";
			this.dataGridView_Values.Size = new System.Drawing.Size(513, 196);
			this.dataGridView_Values.TabIndex = 239;
			this.dataGridView_Values.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Values_CellClick);
			this.dataGridView_Values.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_Values_CellPainting);
			// 
			// tabPage_Sensors
			// 
			this.tabPage_Sensors.Controls.Add(this.dataGridView_SensorValues);
			this.tabPage_Sensors.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Sensors.Name = "tabPage_Sensors";
			this.tabPage_Sensors.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Sensors.Size = new System.Drawing.Size(519, 202);
			this.tabPage_Sensors.TabIndex = 0;
			this.tabPage_Sensors.Text = "IDS_Sensors";
			this.tabPage_Sensors.UseVisualStyleBackColor = true;
			// 
			// dataGridView_SensorValues
			// 
			this.dataGridView_SensorValues.AllowUserToAddRows = false;
			this.dataGridView_SensorValues.AllowUserToDeleteRows = false;
			this.dataGridView_SensorValues.BackgroundColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridView_SensorValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_SensorValues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView_SensorValues.Location = new System.Drawing.Point(3, 3);
			this.dataGridView_SensorValues.Name = "dataGridView_SensorValues";
			this.dataGridView_SensorValues.Size = new System.Drawing.Size(513, 196);
			this.dataGridView_SensorValues.TabIndex = 233;
			// 
			// tabPage_Ballasts
			// 
			this.tabPage_Ballasts.Controls.Add(this.dataGridView_BallastValues);
			this.tabPage_Ballasts.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Ballasts.Name = "tabPage_Ballasts";
			this.tabPage_Ballasts.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Ballasts.Size = new System.Drawing.Size(519, 202);
			this.tabPage_Ballasts.TabIndex = 5;
			this.tabPage_Ballasts.Text = "IDS_Ballasts";
			this.tabPage_Ballasts.UseVisualStyleBackColor = true;
			// 
			// dataGridView_BallastValues
			// 
			this.dataGridView_BallastValues.AllowUserToAddRows = false;
			this.dataGridView_BallastValues.AllowUserToDeleteRows = false;
			this.dataGridView_BallastValues.BackgroundColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridView_BallastValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_BallastValues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView_BallastValues.Location = new System.Drawing.Point(3, 3);
			this.dataGridView_BallastValues.Name = "dataGridView_BallastValues";
			this.dataGridView_BallastValues.Size = new System.Drawing.Size(513, 196);
			this.dataGridView_BallastValues.TabIndex = 234;
			// 
			// tabPage_Comment
			// 
			this.tabPage_Comment.Controls.Add(this.textBox_Comment);
			this.tabPage_Comment.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Comment.Name = "tabPage_Comment";
			this.tabPage_Comment.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Comment.Size = new System.Drawing.Size(519, 202);
			this.tabPage_Comment.TabIndex = 4;
			this.tabPage_Comment.Text = "IDS_Comment";
			this.tabPage_Comment.UseVisualStyleBackColor = true;
			// 
			// textBox_Comment
			// 
			this.textBox_Comment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox_Comment.Location = new System.Drawing.Point(3, 3);
			this.textBox_Comment.Multiline = true;
			this.textBox_Comment.Name = "textBox_Comment";
			this.textBox_Comment.Size = new System.Drawing.Size(513, 196);
			this.textBox_Comment.TabIndex = 0;
			this.textBox_Comment.TextChanged += new System.EventHandler(this.textBox_Comment_TextChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button_Cancel);
			this.panel1.Controls.Add(this.button_SetPoint);
			this.panel1.Controls.Add(this.button_Down);
			this.panel1.Controls.Add(this.button_Up);
			this.panel1.Location = new System.Drawing.Point(3, 275);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(539, 200);
			this.panel1.TabIndex = 1;
			// 
			// button_SetPoint
			// 
			this.button_SetPoint.Location = new System.Drawing.Point(7, 156);
			this.button_SetPoint.Name = "button_SetPoint";
			this.button_SetPoint.Size = new System.Drawing.Size(255, 34);
			this.button_SetPoint.TabIndex = 9;
			this.button_SetPoint.Text = "IDS_MeasureLightLevel";
			this.button_SetPoint.UseVisualStyleBackColor = true;
			this.button_SetPoint.Click += new System.EventHandler(this.button_SetPoint_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
			this.statusStrip1.Location = new System.Drawing.Point(0, 507);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(557, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 235;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButton_ExtendedSettings});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(557, 25);
			this.toolStrip1.TabIndex = 236;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton_ExtendedSettings
			// 
			this.toolStripButton_ExtendedSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_ExtendedSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_ExtendedSettings.Image")));
			this.toolStripButton_ExtendedSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_ExtendedSettings.Name = "toolStripButton_ExtendedSettings";
			this.toolStripButton_ExtendedSettings.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton_ExtendedSettings.ToolTipText = "IDS_ExtendedSettings";
			this.toolStripButton_ExtendedSettings.Click += new System.EventHandler(this.toolStripButton_ExtendedSettings_Click);
			// 
			// AppRegulationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(557, 529);
			this.ControlBox = false;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AppRegulationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "IDS_AdjustRegulation";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AppRegulationForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AppRegulationForm_FormClosed);
			this.Load += new System.EventHandler(this.AppRegulationForm_Load);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage_Values.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Values)).EndInit();
			this.tabPage_Sensors.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_SensorValues)).EndInit();
			this.tabPage_Ballasts.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_BallastValues)).EndInit();
			this.tabPage_Comment.ResumeLayout(false);
			this.tabPage_Comment.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}

/*
 * Keeps the program-wide state of a DALI controller configuration tool in one static partial
 * class: the active unit, the loaded Configuration, folders, settings, and several locked queues,
 * most of them drained by a worker thread. Callers post work by enqueuing under a queue's locker
 * and calling Monitor.PulseAll. StartWorkerAll must run before any queued event, DALI command,
 * text command, upload or flash job is handled. Changes for the GUI go through AddEventMsg into
 * eventMsgQueue; the event worker raises EventMsg, and ProcessEvent updates Changed from
 * DocumentChanged entries. A project upload runs on its own worker as a chain of callbacks (stop,
 * send, start) that ends by setting uploadFinished, and a successful upload is then stored on the
 * controller by the flash worker.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Net;
using System.Collections;
using System.Management;

using Common.Global;
using Common.Controls;
using Common.Interfaces;
using static Common.Interfaces.LogbookTypes;


using Oel;

using RenteLor;

using DaliCommunication;
using DaliCommunication.Adapter;
using DaliCommunication.Adapter.Lan;

using Professional;

using Common.Forms;
using Common.Disk;
using Common.Lan;
using Common.CheckCompileAndLoad;

using WeifenLuo.WinFormsUI.Docking;

namespace Common.Global
{
    public static partial class data
    {
        /// <summary>
        /// States reported for the whole controller or for one DALI port by GetControllerState and
        /// GetControllerPlayState, and turned into text by FormatControllerState. Error and
        /// PortError have no resource key in that mapping, so they are shown by their enum name.
        /// </summary>
        public enum ControllerState
        {
            ExternalDaliVoltage = 0, NoDaliVoltage, NoPowerSupply, NotConnected, OK, OverVoltage, PlugAndPlay, PortError, Running, ShortCircuit, Stopped, Timeout, Unknown, Error
        }
        /// <summary>
        /// Bit flags with one bit per feature, combined with |. For example ProfDevelop | KNX is 1
        /// + 2048 = 2049. Test a feature with (devFeatures &amp; flag) == flag, because None is
        /// zero and HasFlag(None) is true for every value.
        /// </summary>
        [Flags]
        public enum Features
        {
            None = 0, ProfDevelop = (1 << 0), LAN = (1<<1), LANDevelop = (1 <<2), CreateECGList = (1 <<3), DisplayGroups = (1 <<4), DisplayFunction = (1 << 5),  ConfigNonCrypted = (1 <<6), ImportAllFormats = (1 <<7), AddressRemoveConfig = (1 << 8), FirmwareCreateFile = (1 << 9), Color = (1<<10), KNX = (1<<11)
        }
        // ------- protocol constants -------
        const int OldMaxErrorFiles = 50;
        /// <summary>
        /// The static constructor passes each of these caps to LogUtil.OldLogFileAdmin, together
        /// with the matching Error, Log or Spy folder and the prefix "Old".
        /// </summary>
        const int OldMaxLogFiles = 50;
        const int OldMaxSpyFiles = 50;
        // ------- dali unit -------
        static private DaliUnit_BaseExtended daliUnit;
        /// <summary>
        /// Compared with the serial number the unit reports. When that number changes,
        /// DlgChangeMessageEventHandler_DaliUnitProperty stores the new value and empties
        /// unitPassword, so a password entered for one controller is not sent to another.
        /// </summary>
        static public string unitSerial = string.Empty;
        /// <summary>
        /// Filled by PasswordUnlock from the password dialog and sent by the stop paths.
        /// DlgCheckPassword, ConfigurationStopped and a serial-number change all empty it again,
        /// and an empty value makes PasswordUnlock ask once more.
        /// </summary>
        static public string unitPassword = string.Empty;
        /// <summary>
        /// Set by DlgCodeStateResult from the code state the controller reports after a successful
        /// connection. While it is false, PasswordUnlock returns success without any exchange with
        /// the unit.
        /// </summary>
        static public bool unitIsPasswordProtected = false;
        /// <summary>
        /// Document-modified flag. Besides the public setter, DocumentChanged writes it when the
        /// event worker handles a queued DocumentChanged event whose Data1 is a bool. A value
        /// posted with AddEventMsg therefore takes effect only after ThreadSndEventMsg runs.
        /// </summary>
        static private bool changed = false;
        /// <summary>
        /// While this is true, CheckFirmwareVersion fails and logs an error without asking the
        /// unit. Both the connect method and the disconnect method set it back to false.
        /// </summary>
        static private bool firmwareUpdateInvalid = false;
        /// <summary>
        /// Rights object that CheckPasswordAllowed consults. It can be replaced through the Access
        /// property.
        /// </summary>
        static private RightManagementBase access = new RightManagementBase();
        static private Configuration cfg = new Configuration();
        /// <summary>
        /// Cancellation request for transfers. CheckCancelTransfer throws CancelException while it
        /// is set, and CheckCompileLoadDelegation answers CheckForCancel with Cancel.
        /// ThreadSendConfiguration clears it before each upload.
        /// </summary>
        public static bool stopTransfer = false;
        /// <summary>
        /// Path of the open project. WriteSettingFile stores it as LastProject, Clear empties it,
        /// and StoreConfigurationOnController uses it to name the info block written to the
        /// controller.
        /// </summary>
        static private string currentfileNameConfig = string.Empty;
        public static Features devFeatures = Features.None;

        // ------- file management -------
        public static string lastfileNameConfig = string.Empty;
        /// <summary>
        /// The static constructor sets the settings and layout files under appDataFolder, and the
        /// description and ECG list files under the program folder.
        /// </summary>
        public static string fileNameSettings = string.Empty;
        public static string fileNameEcgList = string.Empty;
        public static string fileNameDescription = string.Empty;
        public static string fileNameLayout = string.Empty;
        /// <summary>
        /// Default mode for the settings file. XmlMode values are combined as flags, as the load
        /// and save helpers do when they add ByteArray to Crypt.
        /// </summary>
        public static XmlMode fileModeSettings = XmlMode.Crypt;


        // ------- event handler -------

        /// <summary>
        /// Stores all professional commands.
        /// </summary>
        public static ProfessionalCmdInterpreter profCmdInt = new ProfessionalCmdInterpreter();

        // ------- color of elements -------
        public static Color colorBackgroundWindow = Color.White;
        public static Color colorErrorTxt = Color.Red;
        public static Color colorStatusTxt = Color.CornflowerBlue;
        public static Color colorStatusTxt2 = Color.Black;

        // ------- timer -------
        public static System.Threading.Timer ValueTimer;

        // ------- stored values -------
        public static bool loadLastProjectAtStartup = true;
        public static bool useDaliSpy = true;
        public static string lastUnitType = string.Empty;
        public static System.Net.IPAddress IpAddressLast = new System.Net.IPAddress(0L);
        /// <summary>
        /// Port that the three-argument connect overload passes on when the caller gives none.
        /// </summary>
        public static int ipPort = 23;

        // ------- lan access -------
        public static System.Net.IPAddress lanIP = new System.Net.IPAddress(0L);
        /// <summary>
        /// ReadLanData fills these from the connected unit. Each one is passed to LanData as the
        /// fallback, so a value the unit does not deliver keeps its previous content.
        /// </summary>
        public static System.Net.IPAddress lanIPCurrent = new System.Net.IPAddress(0L);
        public static System.Net.IPAddress lanGateway = new System.Net.IPAddress(0L);
        public static System.Net.IPAddress lanSubnetMask = new System.Net.IPAddress(0L);
        public static bool useDHCP = false;
        public static int lanIpPort = 23;
        public static LanData lanData = new LanData();

        // helper form
        public static FormUtil formUtil = new FormUtil();
        public static MenuMostRecentlyUsed mruMenu = new MenuMostRecentlyUsed();

        /// <summary>
        /// InitLanguage fills this selector. Its CurrentLanguage is read from and written to the
        /// settings file as the Language attribute.
        /// </summary>
        public static LanguageSelectorGui languageSelection = new LanguageSelectorGui();


        /// <summary>
        /// Shared access to the active unit. The connect method first sets it to null and then to a
        /// newly created unit, so code on other threads can briefly see null and must not keep the
        /// old reference across a reconnect.
        /// </summary>
        public static DaliUnit_BaseExtended DaliUnit
        {
            get { return data.daliUnit; }
            set { data.daliUnit = value; }
        }
        public static bool Changed
        {
            get { return data.changed; }
            set { data.changed = value; }
        }
        public static bool FirmwareUpdateInvalid
        {
            get { return data.firmwareUpdateInvalid; }
            set { data.firmwareUpdateInvalid = value; }
        }

        public static RightManagementBase Access
        {
            get { return data.access; }
            set { data.access = value; }
        }
        /// <summary>
        /// The loaded project. Most add, remove and move helpers below edit its lists directly and
        /// then post an event for the GUI.
        /// </summary>
        public static Configuration Cfg
        {
            get { return cfg; }
            set { cfg = value; }
        }
        public static String CurrentfileNameConfig
        {
            get { return currentfileNameConfig; }
            set { currentfileNameConfig = value; }
        }


        public static int relays = Const.Relay_Amount;

        // ------- event queues -------
        public static Queue daliSndQueue = new Queue();
        /// <summary>
        /// Each non-generic Queue is paired with its own locker object. Producers enqueue under
        /// that lock and call PulseAll, and the matching worker waits on the same object.
        /// daliSndQueue holds daliCmdEntry items that ThreadSndDali sends.
        /// </summary>
        public static System.Object daliSndQueueLocker = new System.Object();
        /// <summary>
        /// Holds ProfessionalCommand items that SendProfessional queues and ThreadSndProfessional
        /// sends as text.
        /// </summary>
        public static Queue profSndQueue = new Queue();
        public static System.Object profSndQueueLocker = new System.Object();
        /// <summary>
        /// DlgSendCmd enqueues DaliItem entries here and pulses this queue's locker.
        /// </summary>
        public static Queue daliWaitQueue = new Queue();
        public static object daliWaitQueueLocker = new System.Object();
        /// <summary>
        /// Holds one string per upload request. An empty string makes ThreadSendConfiguration check
        /// and compile the project; a non-empty string makes it clear the event list instead.
        /// </summary>
        public static Queue sendConfQueue = new Queue();
        public static object sendConfQueueLocker = new System.Object();
        /// <summary>
        /// Holds command numbers for ThreadFlashData: 1 stores the project on the controller, 2
        /// loads it back.
        /// </summary>
        public static Queue flashDataQueue = new Queue();
        public static object flashDataQueueLocker = new System.Object();
        /// <summary>
        /// Holds the empty-string tokens that ExecuteCmdList queues to wake ThreadExecuteCmdList.
        /// </summary>
        public static Queue executeCmdList = new Queue();
        public static object executeCmdListLocker = new System.Object();
        /// <summary>
        /// Holds DataInfo entries from AddEventMsg and AddEventProgress, which ThreadSndEventMsg
        /// raises one at a time through EventMsg.
        /// </summary>
        public static Queue eventMsgQueue = new Queue();
        public static object eventMsgQueueLocker = new System.Object();
        /// <summary>
        /// Any non-null entry makes ThreadCheckLampFailure run one full lamp-failure scan.
        /// </summary>
        public static Queue checkConfigurationQueue = new Queue();
        public static object checkConfigurationQueueLocker = new System.Object();

        /// <summary>
        /// Time of the last level command placed in daliSndQueue. ValueChanged and TimerProc
        /// compare it with the current time to throttle level commands.
        /// </summary>
        public static DateTime lastSendDaliCmd = DateTime.Now;
        /// <summary>
        /// Newest throttled level command that has not been sent yet. ValueChanged overwrites it,
        /// so only the latest value waits, and TimerProc flushes it. It is read and written under
        /// daliSndQueueLocker.
        /// </summary>
        public static daliCmdEntry lastNotSendEntry = null;
        /// <summary>
        /// Compared with differences of DateTime.Ticks, so the unit is 100 ns: 1,200,000 ticks is
        /// 120 ms.
        /// </summary>
        public static int lastSendDaliCmdInterval = 1200000;

        public static DataInfo.Events lastGuiEvent = DataInfo.Events.None;

        // ------- worker threads -------
        public static ThreadEx thread_SndEventMsg;
        /// <summary>
        /// StartWorkerAll starts each ThreadEx with one of the Thread* methods, and StopWorkerAll
        /// stops it, passing the locker that method waits on.
        /// </summary>
        public static ThreadEx thread_SndDali;
        public static ThreadEx thread_SndProfessional;
        public static ThreadEx thread_SendConfiguration;
        public static ThreadEx thread_CmdListExecute;
        public static ThreadEx thread_CheckLampFailure;
        public static ThreadEx thread_FlashData;

        // ------- base pointers -------
        public static Room currentRoom = null;
        /// <summary>
        /// RoomRemove sets currentRoom to null once the room list is empty, and CheckFunctionEvents
        /// copies it into its Added event.
        /// </summary>
        public static ActionMapping currentActionMapping = null;
        public static DataType currentType = DataType.None;

        // ------- folders ---------
        private static string directoryDcfRunTime;
        /// <summary>
        /// Is set to the user's documents folder /SYROVIO/product name
        /// </summary>
        public static string appDataFolder = string.Empty;
        /// <summary>
        /// Is set to appDataFolder (same value always!) /Log
        /// </summary>
        public static string logDataFolder = string.Empty;
        /// <summary>
        /// Is set to appDataFolder (same value always!) /Error
        /// </summary>
        public static string errorDataFolder = string.Empty;
        /// <summary>
        /// Is set to appDataFolder (same value always!) /Spy
        /// </summary>
        public static string spyDataFolder = string.Empty;

        private static string directoryBin;
        private static string directoryDcf;
        private static string directoryOfw;
        private static string directoryXml;
        public static string DirectoryDcfRunTime
        {
            get { return directoryDcfRunTime; }
            set { directoryDcfRunTime = value; }
        }
        public static string DirectoryBin
        {
            get { return directoryBin; }
            set { directoryBin = value; }
        }
        public static string DirectoryDcf
        {
            get { return directoryDcf; }
            // Setting DirectoryDcf also overwrites DirectoryDcfRunTime, so reading the Dcf entry
            // from settings resets the runtime folder. The static constructor writes the field
            // directly, which leaves DirectoryDcfRunTime unset until one of the two setters runs.
            set
            {
                directoryDcf = value;
                DirectoryDcfRunTime = value;
            }
        }
        public static string DirectoryOfw
        {
            get { return directoryOfw; }
            set { directoryOfw = value; }
        }
        public static string DirectoryXml
        {
            get { return directoryXml; }
            set { directoryXml = value; }
        }

        // ------- states of controller -------
        public static Queue playStateQueue = new Queue();
        /// <summary>
        /// GetControllerPlayState waits on playStateLocker. DlgCheckPlayState enqueues exactly one
        /// state per answer and then pulses.
        /// </summary>
        public static Object playStateLocker = new System.Object();
        public static Queue passwortEnterQueue = new Queue();
        /// <summary>
        /// After DlgCheckPassword pulses, an empty queue means the password was accepted. Otherwise
        /// the queue holds the error text that PasswordUnlock reports.
        /// </summary>
        public static Object passwortEnterLocker = new System.Object();

        // ------- Event Handler -------
        static private DataInfo.Events lastEv = DataInfo.Events.None;

        /// <summary>
        /// Handlers are added without a lock. The loop combines the new handler into a copy of the
        /// list and publishes it with Interlocked.CompareExchange. If another thread replaced
        /// EventMsgHandler in between, it retries, so concurrent add and remove calls do not lose a
        /// handler.
        /// </summary>
        public static event EventHandler EventMsg
        {
            add
            {
                EventHandler oldEventHandler = EventMsgHandler;
                EventHandler currentEventHandler;
                do
                {
                    currentEventHandler = oldEventHandler;
                    EventHandler newEventHandler = (EventHandler)Delegate.Combine(currentEventHandler, value);
                    oldEventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref EventMsgHandler, newEventHandler, currentEventHandler);
                } while (oldEventHandler != currentEventHandler);

            }
            remove
            {
                EventHandler oldEventHandler = EventMsgHandler;
                EventHandler currentEventHandler;
                do
                {
                    currentEventHandler = oldEventHandler;
                    // Delegate.Remove drops the last matching entry of the invocation list.
                    // Removing a handler that was never added leaves the list unchanged, and the
                    // loop ends after one pass.
                    EventHandler newEventHandler = (EventHandler)Delegate.Remove(currentEventHandler, value);
                    oldEventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref EventMsgHandler, newEventHandler, currentEventHandler);
                } while (oldEventHandler != currentEventHandler);
            }

        }

        /// <summary>
        /// Uses the same lock-free add and remove loops as EventMsg, for handlers that
        /// FireProfessionalCmdInput calls.
        /// </summary>
        public static event EventHandler ProfessionalCmdInput
        {
            add
            {
                EventHandler oldEventHandler = ProfessionalCmdInputHandler;
                EventHandler currentEventHandler;
                do
                {
                    currentEventHandler = oldEventHandler;
                    EventHandler newEventHandler = (EventHandler)Delegate.Combine(currentEventHandler, value);
                    oldEventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref ProfessionalCmdInputHandler, newEventHandler, currentEventHandler);
                } while (oldEventHandler != currentEventHandler);

            }
            remove
            {
                EventHandler oldEventHandler = ProfessionalCmdInputHandler;
                EventHandler currentEventHandler;
                do
                {
                    currentEventHandler = oldEventHandler;
                    EventHandler newEventHandler = (EventHandler)Delegate.Remove(currentEventHandler, value);
                    oldEventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref ProfessionalCmdInputHandler, newEventHandler, currentEventHandler);
                } while (oldEventHandler != currentEventHandler);
            }
        }

        static EventHandler EventMsgHandler;
        static EventHandler ProfessionalCmdInputHandler;

        /// <summary>
        /// SendProfessional resets this event before it queues a command, and OnReceiveTextMessage
        /// sets it. This lets a synchronous send wait for the next text reply from the unit.
        /// </summary>
        public static System.Threading.ManualResetEvent eventProfessionalCmdSend = new System.Threading.ManualResetEvent(false);

        /// <summary>
        /// ExecuteCmdList resets it when it queues a token, and ThreadExecuteCmdList sets it in its
        /// finally block after each pass.
        /// </summary>
        static System.Threading.ManualResetEvent eventCmdListSend = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// Items that DaliProject.Transfer executes. AddCmd2Execute fills the list, and
        /// ClearCmdData or a cancelled transfer empties it. It is a plain List with no lock of its
        /// own.
        /// </summary>
        static List<object> cmd2ExecuteList = new List<object>();
        /// <summary>
        /// Log texts that SetExecuteListData sets and CheckCompileLoadDelegation writes on start,
        /// success and cancel. An empty string means no log entry is written.
        /// </summary>
        static String statusStart = String.Empty;
        static String statusSuccess = String.Empty;
        static String statusCancel = String.Empty;
        static bool showProgressBar = false;
        /// <summary>
        /// Auto-reset event that ends an upload. The callback chain sets it on success, failure and
        /// cancel, and the single WaitOne in ThreadSendConfiguration consumes the signal.
        /// </summary>
        static System.Threading.EventWaitHandle uploadFinished = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset);
        /// <summary>
        /// Error that the callback chain leaves for ThreadSendConfiguration to rethrow.
        /// ConfigurationStopped sets it back to null before it does anything else.
        /// </summary>
        static SolrodorExceptions solrodorException = null;
        /// <summary>
        /// Set by the cancel branches of the chain. ThreadSendConfiguration clears it before an
        /// upload and checks it after the wait to throw CancelException.
        /// </summary>
        static bool uploadCancelled = false;


        /// <summary>
        /// Progress receiver handed to SendAllData_2 and SendDeviceConfiguration. Each update is
        /// forwarded to CheckCompileLoadDelegation as an UpdateProgress step.
        /// </summary>
        private class ProgressUpload : Progress
        {
            public ProgressUpload() : base() { }

            public override void UpdateProgress(double prozent)
            {
                base.UpdateProgress(prozent);
                // The percentage is multiplied by ten and rounded: 45.67 becomes 456.7 and then
                // 457. A run from 0 to 100 therefore ends at 1000, the maximum
                // ConfigurationStopped sets with InitProgress. On Cancel it detaches the
                // delegation, marks the upload as cancelled, releases the waiting thread and
                // throws so the send stops.
                if (CheckCompileLoadDelegation(CheckCompileAndLoad.DaliProject.DelegateType.UpdateProgress, Convert.ToInt32(Math.Round(prozent * 10.0))) == ResultType.Cancel)
                {
                    CheckCompileAndLoad.DaliProject.CheckDelegation -= new CheckCompileAndLoad.DaliProject.Step(CheckCompileLoadDelegation);
                    uploadCancelled = true;
                    uploadFinished.Set();
                    throw new CancelException();
                }
            }
        }
        // the following structure is used to keep the progress interface alive between calls
        static ProgressUpload progress = null;

        /// <summary>
        /// Connects the unit built by the static constructor to the tool windows and to its change
        /// messages. The connect method repeats both steps for every new unit, so calling this a
        /// second time for the same unit subscribes ChangeEventHandler twice.
        /// </summary>
        public static void InitDaliUnit(ToolWindowManager parTwManager)
        {
            if (parTwManager != null)
            {
                parTwManager.SetDaliUnit(DaliUnit);
            }
            if (DaliUnit != null)
            {
                DaliUnit.changeMessageListener.OnChangeMessage += ChangeEventHandler;
            }
        }
        /// <summary>
        /// Reads the network settings of the unit through LanData, passing each current value as
        /// the fallback. With DHCP only the current address is read; without it the static address,
        /// gateway and mask are read. The port is read in both cases. Any exception is swallowed,
        /// which can leave the fields partly updated.
        /// </summary>
        public static void ReadLanData()
        {
            try
            {
                if (daliUnit != null)
                {
                    // get data
                    useDHCP = lanData.GetDHPC(daliUnit, useDHCP);
                    if (useDHCP == true)
                    {
                        lanIPCurrent = lanData.GetIPCurrent(daliUnit, lanIPCurrent);
                    }
                    else
                    {
                        lanGateway = lanData.GetGateway(daliUnit, lanGateway);
                        lanSubnetMask = lanData.GetSubNetMask(daliUnit, lanSubnetMask);
                        lanIP = lanData.GetIP(daliUnit, lanIP);
                    }
                    lanIpPort = lanData.GetIpPort(daliUnit, lanIpPort);
                }
            }
            catch { }
        }
        /// <summary>
        /// Registers the nine selectable languages. An exception stops the registration at that
        /// language and is not reported.
        /// </summary>
        public static void InitLanguage()
        {
            try
            {
                languageSelection.AddLanguage(Languages.Language.Dutch);
                languageSelection.AddLanguage(Languages.Language.English);
                languageSelection.AddLanguage(Languages.Language.French);
                languageSelection.AddLanguage(Languages.Language.German);
                languageSelection.AddLanguage(Languages.Language.Hungarian);
                languageSelection.AddLanguage(Languages.Language.Italian);
                languageSelection.AddLanguage(Languages.Language.Serbian);
                languageSelection.AddLanguage(Languages.Language.Spanish);
                languageSelection.AddLanguage(Languages.Language.Russian);
            }
            catch { }
        }
        #region constructors, access methods
        /// <summary>
        /// Runs once, before the class is first used. It starts the timer that flushes throttled
        /// level commands, subscribes ProcessEvent to EventMsg, registers a default professional
        /// unit, loads the languages and prepares the folders. Exceptions are swallowed, so a
        /// failure leaves the later fields at their initial empty values.
        /// </summary>
        static data()
        {
            try
            {
                ValueTimer = new System.Threading.Timer(new TimerCallback(TimerProc));
                // Due time 0 and period 30 ms: TimerProc runs at once and then about every 30 ms
                // on a thread-pool thread.
                ValueTimer.Change(0, 30);
                // ProcessEvent is the first EventMsg subscriber. It keeps Changed in step with
                // queued DocumentChanged events.
                EventMsg += new EventHandler(ProcessEvent);
                DaliSystemFunction.Init();

                // The assignment inside the call sets the daliUnit field and registers the same
                // unit with DaliUnitCenter.
                DaliUnitCenter.AddDaliUnit(daliUnit = new global::DaliUnit.Professional.DaliUnit_Professional_4P_4R());
                InitLanguage();

                try
                {
                    // All user data lives under Documents\SYROVIO\<product name>. Description and
                    // ECG list files are read from the program folder instead.
                    appDataFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "SYROVIO");
                    // Application.ProductName supplies the last folder level below the documents
                    // folder.
                    appDataFolder = Path.Combine(appDataFolder, Application.ProductName);

                    // setup folders
                    errorDataFolder = appDataFolder + Path.DirectorySeparatorChar + "Error";
                    // Each subfolder is handed to LogUtil.OldLogFileAdmin with the prefix Old and
                    // its cap, before any logging path is used.
                    LogUtil.OldLogFileAdmin(errorDataFolder, "Old", OldMaxErrorFiles);
                    spyDataFolder = appDataFolder + Path.DirectorySeparatorChar + "Spy";
                    LogUtil.OldLogFileAdmin(spyDataFolder, "Old", OldMaxSpyFiles);
                    logDataFolder = appDataFolder + Path.DirectorySeparatorChar + "Log";
                    LogUtil.OldLogFileAdmin(logDataFolder, "Old", OldMaxLogFiles);

                    fileNameLayout = Path.Combine(appDataFolder, "config.layout.xml");
                    fileNameSettings = Path.Combine(appDataFolder, "settings.xml");
                    fileNameDescription = Path.Combine(Application.StartupPath, "description.xml");
                    fileNameEcgList = Path.Combine(Application.StartupPath, "Ecg.xml");

                    // Project and XML folders default to the user data folder, firmware and binary
                    // folders to the program folder. ReadDirectoryXML can overwrite all four from
                    // the settings file.
                    directoryDcf = appDataFolder;
                    directoryXml = appDataFolder;
                    directoryOfw = Application.StartupPath;
                    directoryBin = Application.StartupPath;

                    // This block creates only appDataFolder and directoryBin.
                    if (!Directory.Exists(appDataFolder))
                    {
                        Directory.CreateDirectory(appDataFolder);
                    }
                    if (!Directory.Exists(directoryBin))
                    {
                        Directory.CreateDirectory(directoryBin);
                    }
                }
                catch { }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Handler for change messages from the unit. It follows the chain links and passes each
        /// link to DoChangeEventHandler, which itself walks from the link it receives to the end of
        /// the chain.
        /// </summary>
        public static void ChangeEventHandler(ChangeMessage message)
        {
            do
            {
                DoChangeEventHandler(message);
                message = message.chain;
            } while (message != null);
        }

        #region controller version check
        /// <summary>
        /// Combined check before work on the controller. It tests communication, then firmware,
        /// then port state if requested, then real-time clock support for projects that use timers.
        /// The &amp;&amp; operators short-circuit, so a failed step skips the later ones and only
        /// that step logs. Example: invalid version values fail CheckControllerCommunication, and
        /// the firmware check never runs.
        /// </summary>
        public static bool Check(bool parCheckFirmware, bool parCheckControllerState)
        {
            bool check;

            check = CheckControllerCommunication() && CheckFirmwareVersion(parCheckFirmware);
            if (parCheckControllerState == true)
            {
                check = check && CheckControllerState();
            }
            if (check == true)
            {
                bool useTimer = false;
                bool hardware = false;
                // Passing true for checkTimerUsed limits the clock test to projects whose
                // configuration uses timers. The two ref results are not used here.
                check = CheckTimerSupported(true, true, ref useTimer, ref hardware);
            }
            return check;
        }

        /// <summary>
        /// With parCheckFirmware false it returns true without any check. A failed firmware update
        /// still pending is logged as an error and fails the check. Otherwise the unit's own
        /// version rule decides, and a mismatch is queued as a FirmwareVersionInvalid event with
        /// the extra info in Data1 and the reason in Data2.
        /// </summary>
        public static bool CheckFirmwareVersion(bool parCheckFirmware)
        {
            string errorReason = string.Empty;
            string additinalInfo = string.Empty;
            bool ok = true;

            if (parCheckFirmware == true)
            {
                if (firmwareUpdateInvalid == true)
                {
                    ok = false;
                    ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, Resource.GetString("IDS_FirmwareUpdateError"), Resource.GetString("IDS_FirmwareUpdateInfo"));
                    return ok;
                }
                ok = DaliUnit.isRequiredVersion(ref additinalInfo, ref errorReason);
                if (!ok)
                {
                    DataInfo di1 = new DataInfo();
                    di1.Data1 = additinalInfo;
                    di1.Data2 = errorReason;
                    AddEventMsg(di1, DataInfo.Events.FirmwareVersionInvalid);
                }
            }
            return ok;
        }
        /// <summary>
        /// Counts the link as working only when both the major and the minor version value from the
        /// unit are valid. Otherwise it logs the communication error together with the hint to
        /// switch the device off.
        /// </summary>
        public static bool CheckControllerCommunication()
        {
            bool ok = true;
            string errorMessage = string.Empty;
            string additinalInfo = string.Empty;

            if ((DaliUnit.daliUnitProperties.versionMajor.Valid == false) || (DaliUnit.daliUnitProperties.versionMinor.Valid == false))
            {
                errorMessage = Resource.GetString("IDS_ControllerCommunicationError");
                additinalInfo = Resource.GetString("IDS_SwitchOffDevice");
                ok = false;
            }
            if ((ok == false) && (errorMessage.Length != 0))
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, errorMessage, additinalInfo);
            }
            return ok;
        }
        #endregion
        #region controller state check
        /// <summary>
        /// Returns false and logs one error for the first problem found. The problem can be missing
        /// line voltage, or a port whose supply is off, external or short-circuited, or which has
        /// no DALI voltage. Ports are checked in index order, null ports are skipped, and the loop
        /// stops at the first failure. An exception is swallowed and the result so far is returned.
        /// </summary>
        public static bool CheckControllerState()
        {
            bool ok = true;
            string errorMessage = string.Empty;
            string additinalInfo = string.Empty;
            DaliCommunication.TypeDaliEventType daliStatus;

            try
            {
                // An invalid line-voltage reading does not count as missing power; only a valid
                // false value does.
                if ((DaliUnit.daliUnitProperties.lineVoltage.Valid != false) && (DaliUnit.daliUnitProperties.lineVoltage.Wert == false))
                {
                    // no power supply
                    errorMessage = Resource.GetString("IDS_NotConnectedToPowerSupply");
                    ok = false;
                }
                else
                {
                    for (byte i = 0; i < Const.Port_Amount; i++)
                    {
                        DaliPort port;

                        port = (DaliPort)DaliUnit.daliPortContainer.GetElement(i);
                        if (port != null)
                        {
                            daliStatus = port.daliSupply.Wert;
                            switch (daliStatus)
                            {
                                case DaliCommunication.TypeDaliEventType.SupplyOff:
                                    // no power - may be problems to disable the controller independent from external power supply
                                    additinalInfo = "IDS_DALI_Voltage_No";
                                    ok = false;
                                    break;
                                case DaliCommunication.TypeDaliEventType.SupplyOn:
                                    break; // Power ON
                                case DaliCommunication.TypeDaliEventType.SupplyExternalVoltage:
                                    additinalInfo = "IDS_DALI_Voltage_External";
                                    ok = false;
                                    break;
                                case DaliCommunication.TypeDaliEventType.SupplyShortCircuit:
                                    additinalInfo = "IDS_ShortCircuit";
                                    ok = false;
                                    break;
                            }
                            // The DALI voltage test runs only when the supply state passed, so one
                            // port gives at most one reason.
                            if (ok == true)
                            {
                                if (port.daliVoltage.Wert == false)
                                {
                                    // problably defected lines
                                    errorMessage = Resource.GetString("IDS_DALI_Voltage_No");
                                    ok = false;
                                }
                            }
                            if (!ok)
                            {
                                // Example: a short circuit on port index 2 gives the short-circuit
                                // text followed by the line text formatted with PortName(2), in
                                // parentheses.
                                errorMessage = Resource.GetString(additinalInfo) + " (" + string.Format(Resource.GetString("IDS_DaliLine"), Professional.Unit.PortName(i)) + ")";
                                break;
                            }
                        }
                    }
                }
            }
            catch { }
            if ((!ok) && (errorMessage.Length != 0))
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, errorMessage);
            }
            return ok;
        }
        /// <summary>
        /// Fills a summary state and an optional per-port map without logging anything. The summary
        /// starts at NotConnected. An online unit is OK, unless a valid line voltage is false
        /// (NoPowerSupply) or a port is not OK (PortError). parStatePort is cleared first and then
        /// gets one entry per port index.
        /// </summary>
        public static void GetControllerState(ref ControllerState parStateController, ref Dictionary<int, ControllerState> parStatePort)
        {
            try
            {
                ControllerState stateLine = ControllerState.Unknown;

                parStateController = ControllerState.NotConnected;
                if (parStatePort != null)
                {
                    parStatePort.Clear();
                }

                if ((daliUnit != null) && (daliUnit.IsOnline() == true))
                {
                    parStateController = ControllerState.OK;
                    if (DaliUnit.daliUnitProperties.lineVoltage.Valid && (DaliUnit.daliUnitProperties.lineVoltage.Wert == false))
                    {
                        // no power supply
                        parStateController = ControllerState.NoPowerSupply;
                    }
                    else
                    {
                        for (byte i = 0; i < Const.Port_Amount; i++)
                        {
                            stateLine = ControllerState.OK;
                            DaliPort port = (DaliPort)DaliUnit.daliPortContainer.GetElement(i);
                            // SupplyOff and external supply both map to NoDaliVoltage here, so
                            // ExternalDaliVoltage never appears in the per-port map. Supply values
                            // not listed leave the port at OK.
                            switch (port.daliSupply.Wert)
                            {
                                case TypeDaliEventType.OverVoltage:
                                    stateLine = ControllerState.OverVoltage;
                                    break;
                                case DaliCommunication.TypeDaliEventType.SupplyOff:
                                    // no power - may be problems to disable the controller independent from external power supply
                                    stateLine = ControllerState.NoDaliVoltage;
                                    break;
                                case DaliCommunication.TypeDaliEventType.SupplyOn:
                                    break; // Power ON
                                case DaliCommunication.TypeDaliEventType.SupplyExternalVoltage:
                                    stateLine = ControllerState.NoDaliVoltage;
                                    break;
                                case DaliCommunication.TypeDaliEventType.SupplyShortCircuit:
                                    stateLine = ControllerState.ShortCircuit;
                                    break;
                            }
                            if (stateLine != ControllerState.OK)
                            {
                                // Only the first failing port moves the summary to PortError, and
                                // later ports leave it there. Example: port 0 OK and port 1
                                // short-circuited gives PortError with the map {0: OK, 1:
                                // ShortCircuit}.
                                if (parStateController == ControllerState.OK)
                                {
                                    parStateController = ControllerState.PortError;
                                }
                            }
                            if (parStatePort != null)
                            {
                                parStatePort.Add(i, stateLine);
                            }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Asks the configuration binary for the play state and blocks up to 1000 ms for
        /// DlgCheckPlayState to answer. It returns Timeout when no pulse arrives, otherwise the
        /// dequeued state, or Unknown when the queue was empty.
        /// </summary>
        public static void GetControllerPlayState(ref ControllerState parStateController)
        {
            try
            {
                parStateController = ControllerState.Unknown;
                Cfg.OelData.ConfigurationBinary.QueryPlayState(DaliUnit.adapter, DlgCheckPlayState);
                lock (playStateLocker)
                {
                    // Monitor.Wait releases playStateLocker while it waits, so the callback can
                    // enter the lock, enqueue its state and pulse.
                    if (!System.Threading.Monitor.Wait(playStateLocker, 1000))
                    {
                        parStateController = ControllerState.Timeout;
                    }
                    else
                    {
                        parStateController = ControllerState.Unknown;
                        if (playStateQueue.Count != 0)
                        {
                            parStateController = (ControllerState)playStateQueue.Dequeue();
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Callback for QueryPlayState. A failed query gives Timeout. Otherwise the mode flag takes
        /// priority (PlugAndPlay), and then the running flag decides between Running and Stopped.
        /// The change flags and the error are not used.
        /// </summary>
        private static void DlgCheckPlayState(bool parOk, bool parFlagRunning, bool parFlagMode, bool parFlagVariableChangeExist, bool parFlagChange, TypeConfigurationError error)
        {
            try
            {
                lock (playStateLocker)
                {
                    if (parOk == true)
                    {
                        if (parFlagMode == true)
                        {
                            playStateQueue.Enqueue(ControllerState.PlugAndPlay);
                        }
                        else
                        {
                            if (parFlagRunning == true)
                            {
                                playStateQueue.Enqueue(ControllerState.Running);
                            }
                            else
                            {
                                playStateQueue.Enqueue(ControllerState.Stopped);
                            }
                        }
                    }
                    else
                    {
                        playStateQueue.Enqueue(ControllerState.Timeout);
                    }
                    System.Threading.Monitor.PulseAll(playStateLocker);
                }
            }
            catch { }
        }
        /// <summary>
        /// Maps a state to its resource text. Error and PortError have no key here and fall back to
        /// the enum name. The map is rebuilt on every call, and any exception returns an empty
        /// string.
        /// </summary>
        public static string FormatControllerState(ControllerState parStateController)
        {
            string errorMessage = string.Empty;

            try
            {
                Dictionary<ControllerState, string> map = new Dictionary<ControllerState, string>();
                map.Add(ControllerState.ExternalDaliVoltage, "IDS_DALI_Voltage_External");
                map.Add(ControllerState.NotConnected, "IDS_Notconnected");
                map.Add(ControllerState.NoDaliVoltage, "IDS_DALI_Voltage_No");
                map.Add(ControllerState.NoPowerSupply, "IDS_No_Power_Suppy");
                map.Add(ControllerState.OK, "IDS_OK");
                map.Add(ControllerState.OverVoltage, "IDS_Overvoltage");
                map.Add(ControllerState.PlugAndPlay, "IDS_PlugAndPlay");
                map.Add(ControllerState.Running, "IDS_Running");
                map.Add(ControllerState.ShortCircuit, "IDS_ShortCircuit");
                map.Add(ControllerState.Stopped, "IDS_Stopped");
                map.Add(ControllerState.Timeout, "IDS_E_Timeout");
                map.Add(ControllerState.Unknown, "IDS_Unknown");

                if (map.ContainsKey(parStateController))
                {
                    errorMessage = Resource.GetString(map[parStateController]);
                }
                else
                {
                    errorMessage = parStateController.ToString();
                }
            }
            catch { }
            return errorMessage;
        }
        /// <summary>
        /// Builds one display line. NoPowerSupply, NotConnected and OK become a single text. For
        /// any other summary, ports with external voltage, no DALI voltage or a short circuit are
        /// grouped by state, and each group is written as its text followed by the port names in
        /// parentheses, for example ports 0 and 2 shorted. Over-voltage ports are not listed. A
        /// null parStatePort in that branch throws, which is swallowed, and the result is empty.
        /// </summary>
        public static string FormatControllerState(ControllerState parStateController, Dictionary<int, ControllerState> parStatePort)
        {
            string errorMessage = string.Empty;
            string errorMessageHelp = string.Empty;
            Dictionary<ControllerState, List<int>> map = new Dictionary<ControllerState, List<int>>();

            try
            {
                switch (parStateController)
                {
                    case ControllerState.NoPowerSupply:
                    case ControllerState.NotConnected:
                    case ControllerState.OK:
                        errorMessage = FormatControllerState(parStateController);
                        break;

                    default:
                        // write port info
                        foreach (KeyValuePair<int, ControllerState> kvp in parStatePort)
                        {
                            switch (kvp.Value)
                            {
                                case ControllerState.ExternalDaliVoltage:
                                case ControllerState.NoDaliVoltage:
                                case ControllerState.ShortCircuit:
                                    if (!map.ContainsKey(kvp.Value))
                                    {
                                        map.Add(kvp.Value, new List<int>());
                                    }
                                    map[kvp.Value].Add(kvp.Key);
                                    break;
                            }
                        }
                        // get info string
                        foreach (KeyValuePair<ControllerState, List<int>> kvp in map)
                        {
                            errorMessageHelp = FormatControllerState(kvp.Key);
                            errorMessageHelp += "(";
                            for (int i = 0; i < kvp.Value.Count; i++)
                            {
                                if (i > 0)
                                {
                                    errorMessageHelp += ",";
                                }
                                errorMessageHelp += Unit.PortName(kvp.Value[i]);
                            }
                            errorMessageHelp += ")";
                            // Groups are separated by a single space, and port names inside a
                            // group by commas.
                            if (errorMessage.Length > 0)
                            {
                                errorMessage += " ";
                            }
                            errorMessage += errorMessageHelp;
                        }
                        break;
                }
            }
            catch { }
            return errorMessage;
        }
        #endregion

        /// <summary>
        /// Returns false when no unit exists or the call throws.
        /// </summary>
        public static bool StartEventListPlayer()
        {
            bool ok = false;

            try
            {
                if (daliUnit != null)
                {
                    ok = daliUnit.StartEventListPlayer();
                }
            }
            catch { }
            return ok;
        }

        /// <summary>
        /// Returns true at once for an unprotected unit. Otherwise it shows a password dialog when
        /// no password is stored (Cancel sets parCancel), sends the password with CheckCode and
        /// waits up to 1000 ms for DlgCheckPassword. An empty answer queue means accepted; a queued
        /// text is the error. With no configuration binary no check is made, and false is returned
        /// with an empty error text.
        /// </summary>
        private static bool PasswordUnlock(ref string parErrorTxt, ref bool parCancel)
        {
            bool ok = false;

            parErrorTxt = string.Empty;
            parCancel = false;

            if (unitIsPasswordProtected == false)
            {
                ok = true;
            }
            else
            {
                if ((unitIsPasswordProtected == true) && (unitPassword.Length == 0))
                {
                    // user can enter password with special dialog
                    PasswordForm passwordForm = new PasswordForm();

                    passwordForm.PwdMode = PasswordForm.pwMode.Enter;
                    if (passwordForm.ShowDialog() == DialogResult.OK)
                    {
                        unitPassword = passwordForm.Password;
                    }
                    else
                    {
                        parCancel = true;
                    }
                }
                if ((Cfg.OelData != null) && (parCancel == false))
                {
                    // The answer arrives through DlgCheckPassword, which takes
                    // passwortEnterLocker, enqueues any error and pulses.
                    Cfg.OelData.ConfigurationBinary.CheckCode(DaliUnit.adapter, unitPassword, DlgCheckPassword);
                    lock (passwortEnterLocker)
                    {
                        if (!System.Threading.Monitor.Wait(passwortEnterLocker, 1000))
                        {
                            parErrorTxt = Resource.GetString("IDS_E_Timeout");
                        }
                        else
                        {
                            if (passwortEnterQueue.Count == 0)
                            {
                                ok = true;
                            }
                            else
                            {
                                parErrorTxt = passwortEnterQueue.Dequeue() as string;
                            }
                        }
                    }
                }
            }
            return ok;
        }
        /// <summary>
        /// Callback for CheckCode. An accepted code leaves the queue empty. No code, a wrong code
        /// or a failed exchange queues the error text and empties unitPassword, so the next attempt
        /// shows the dialog again. It always pulses, which wakes the waiting PasswordUnlock.
        /// </summary>
        private static void DlgCheckPassword(bool ok, TypeCodeState codeState, TypeConfigurationError error)
        {
            try
            {
                lock (passwortEnterLocker)
                {
                    string errorMessage = string.Empty;
                    if (ok == true)
                    {
                        switch (codeState)
                        {
                            // A code state not listed in this switch queues nothing, so it counts
                            // as accepted.
                            case DaliCommunication.TypeCodeState.Code:
                                break;
                            case DaliCommunication.TypeCodeState.NoCode:
                            case DaliCommunication.TypeCodeState.WrongCode:
                                errorMessage = Resource.GetString("IDS_PasswordControllerInvalid");
                                passwortEnterQueue.Enqueue(errorMessage);
                                unitPassword = string.Empty;
                                break;
                        }
                    }
                    else
                    {
                        errorMessage = Resource.GetString("IDS_E_Timeout");
                        passwortEnterQueue.Enqueue(errorMessage);
                        unitPassword = string.Empty;
                    }
                    System.Threading.Monitor.PulseAll(passwortEnterLocker);
                }
            }
            catch { }
        }
        /// <summary>
        /// Tries to unlock up to three times and then stops the player with the stored password.
        /// DlgCheckPassword empties a rejected password, so every retry opens the dialog again.
        /// Cancelling ends the retries without a log entry. After three failures only the last
        /// error text is logged.
        /// </summary>
        public static bool StopEventListPlayer()
        {
            bool ok = false;
            try
            {
                int count = 0;
                string errorMessage = string.Empty;
                bool ready = false;
                bool disableResult = false;
                bool cancel = false;

                if ((daliUnit != null) && (daliUnit.IsOnline() == true))
                {
                    while ((count < 3) && (ready == false) && (cancel == false))
                    {
                        count++;

                        errorMessage = string.Empty;
                        ready = PasswordUnlock(ref errorMessage, ref cancel);
                    }
                    if (ready == true)
                    {
                        ok = daliUnit.StopEventListPlayer(unitPassword, ref disableResult);
                    }
                    else
                    {
                        if ((cancel == false) && (errorMessage.Length != 0))
                        {
                            ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, errorMessage, "");
                        }
                    }
                }
            }
            catch { }
            return ok;
        }

        /// <summary>
        /// True when the user has Project or ProjectAdmin rights; false when the check throws.
        /// </summary>
        public static bool CheckPasswordAllowed()
        {
            bool ok = false;

            try
            {
                bool isAdmin = Access.Check(AccessRight.ProjectAdmin);
                ok = Access.Check(AccessRight.Project) || isAdmin;
            }
            catch { }
            return ok;
        }
        /// <summary>
        /// Password features need those rights plus an online unit with properties and major
        /// firmware version 3 or higher.
        /// </summary>
        public static bool CheckPasswordSupported()
        {
            bool check = false;
            try
            {
                if (CheckPasswordAllowed())
                {
                    if ((DaliUnit != null) && (DaliUnit.IsOnline() == true) && (DaliUnit.daliUnitProperties != null))
                    {
                        check = (DaliUnit.daliUnitProperties.versionMajor.Wert >= 3);
                    }
                }
            }
            catch { }
            return check;
        }

        /// <summary>
        /// Returns true when the unit is offline, or when checkTimerUsed is set and the project
        /// uses no timer. Otherwise it sets useTimer and asks the clock code whether the unit has a
        /// real-time clock, and parHardware receives the hardware flag. A false answer is logged
        /// only with parShowError. useTimer is reset to false on every call.
        /// </summary>
        public static bool CheckTimerSupported(bool parShowError, bool checkTimerUsed, ref bool useTimer, ref bool parHardware)
        {
            bool ok = true;

            useTimer = false;
            try
            {
                if ((DaliUnit != null) && (DaliUnit.IsOnline() == true))
                {
                    if ((checkTimerUsed == false) || (cfg.UsesTimer() == true))
                    {// timer part of project
                        useTimer = true;
                        ok = Common.Clock.ClockData.RTCSupported(DaliUnit, ref parHardware);
                        if (!ok && parShowError)
                        {
                            ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, Resource.GetString("IDS_RtcNotSupported"), Resource.GetString("IDS_RtcNotSupportedHelp"));
                        }
                    }
                }
            }
            catch { }
            return ok;
        }
        /// <summary>
        /// Reads the controller clock and counts it as set only when its year is above the
        /// threshold in the comparison. An exception is swallowed and leaves the result true.
        /// </summary>
        public static bool CheckTimerSet(bool parShowError)
        {
            bool ok = true;

            try
            {
                Common.Clock.ClockData clockData = new Common.Clock.ClockData();
                ok = (clockData.GetRtc(DaliUnit, true).Year > 2010);
                if (!ok && parShowError)
                {
                    if (parShowError)
                    {
                        ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, Resource.GetString("IDS_RtcNotSet"), Resource.GetString("IDS_ControllerDateTime"));
                    }
                }
            }
            catch { }
            return ok;
        }

        /// <summary>
        /// Going online or offline queues a connect or disconnect event, the title refresh and a
        /// controller-state event. Supply or voltage changes queue only the controller-state event.
        /// </summary>
        public static void DoChangeEventHandler(ChangeMessage message)
        {
            // Walks from the given message to the end of its chain. Only ChangeValue messages with
            // the property names listed below produce events.
            for (; message != null; message = message.chain)
            {
                if (message.type == TypeMessage.ChangeValue)
                {
                    switch (message.name)
                    {
                        case "isOnline":
                            DataInfo.Events ev;
                            if (DaliUnit.IsOnline())
                            {
                                ev = DataInfo.Events.DeviceConnected;
                            }
                            else
                            {
                                ev = DataInfo.Events.DeviceDisconnected;
                            }
                            AddEventMsg(ev);
                            // Reposting the current Changed value as Data1 keeps the flag as it is
                            // while listeners redraw.
                            AddEventMsg(DataInfo.Events.DocumentChanged, Changed);
                            lastEv = ev;

                            DataInfo di2 = new DataInfo();
                            di2.TypeInfo = DataType.Controller;
                            AddEventMsg(di2, DataInfo.Events.ControllerState);
                            break;
                        case "daliSupply":
                        case "overVoltage":
                        case "daliVoltage":
                        case "lineVoltage":
                            DataInfo di1 = new DataInfo();
                            di1.TypeInfo = DataType.Controller;
                            AddEventMsg(di1, DataInfo.Events.ControllerState);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Timerevent for sending DALI-Commands in a well defined interval
        /// </summary>
        private static void TimerProc(Object state)
        {
            // The unlocked pre-check avoids taking the lock on every 30 ms tick when nothing is
            // waiting. The test is repeated under the lock because ValueChanged can replace or
            // clear the entry in between.
            if (lastNotSendEntry != null)
            {
                lock (data.daliSndQueueLocker)
                {
                    if (lastNotSendEntry != null)
                    {
                        DateTime dt = DateTime.Now;
                        // Example: a level sent at t = 0 and a newer one held at t = 50 ms is
                        // queued by the first tick after 120 ms (1,200,000 ticks), and
                        // lastSendDaliCmd moves to that tick.
                        if (dt.Ticks - lastSendDaliCmd.Ticks > lastSendDaliCmdInterval)
                        {
                            data.daliSndQueue.Enqueue(lastNotSendEntry);
                            data.lastSendDaliCmd = dt;
                            lastNotSendEntry = null;

                            // signal the queue processing thread
                            System.Threading.Monitor.PulseAll(data.daliSndQueueLocker);
                        }
                    }
                }
            }
        }

        #region clear and remove elements
        /// <summary>
        /// Empties the project for the given type and forgets its file name. With parMessage it
        /// posts, in this order, ClearLayout, DocumentChanged false (marking the project as
        /// unmodified) and NewConfiguration.
        /// </summary>
        public static void Clear(bool parMessage, Configuration.ConfigType parConfigType)
        {
            cfg.Clear(parConfigType);
            CurrentfileNameConfig = string.Empty;
            if (parMessage)
            {
                AddEventMsg(DataInfo.Events.ClearLayout);
                AddEventMsg(DataInfo.Events.DocumentChanged, false);
                AddEventMsg(DataInfo.Events.NewConfiguration);
            }
        }
        /// <summary>
        /// Recalculates the DALI resources of the project and posts DaliResourceChanged so views
        /// can update their counts.
        /// </summary>
        public static void CalcDaliResource()
        {
            cfg.CalcDaliResource();
            data.AddEventMsg(DataInfo.Events.DaliResourceChanged);

        }
        /// <summary>
        /// With a null room nothing is removed and no event is posted, but currentRoom is still
        /// reset when the room list is empty.
        /// </summary>
        public static void RoomRemove(Room parRoom, bool parMessage)
        {
            bool change = false;

            if (parRoom != null)
            {
                // remove references - otherwise no remove possible windows crash !!!
                Cfg.RoomRemoveFromActionMapping(Cfg, parRoom);
                Cfg.RoomRemoveFromRoomGroups(parRoom);
                Cfg.RoomRemoveFromScenes(parRoom);
                Cfg.RoomRemoveFromConditions(parRoom);

                Cfg.RoomList.Remove(parRoom);
                change = true;
            }
            if (Cfg.RoomList.Count == 0)
            {
                currentRoom = null;
            }
            if (change && parMessage)
            {
                DataInfo di1 = new DataInfo();
                di1.TypeInfo = DataType.Room;
                di1.Room = parRoom;
                AddEventMsg(di1, DataInfo.Events.Removed);
            }
        }
        /// <summary>
        /// Scans backwards so that removals do not shift indexes still to be visited. Each match is
        /// removed through Cfg.ActionMappingRemove, and a mapping that is not in the list changes
        /// nothing.
        /// </summary>
        public static void ActionMappingRemove(ActionMapping parAm, bool parMessage)
        {
            int tmpIndex;
            bool change = false;

            for (tmpIndex = Cfg.AmList.Count - 1; tmpIndex >= 0; tmpIndex--)
            {
                if (Cfg.AmList[tmpIndex] == parAm)
                {
                    Cfg.ActionMappingRemove(parAm);
                    change = true;
                }
            }
            if (change && parMessage)
            {
                DataInfo di1 = new DataInfo();
                di1.ActionMapping = parAm;
                di1.TypeInfo = DataType.ActionMapping;
                AddEventMsg(di1, DataInfo.Events.Removed);
            }
        }
        #endregion

        #region add elements
        /// <summary>
        /// For every mapping that uses the unit, unless the unit is a light sensor, adds an action
        /// for each event the description allows that the mapping does not have yet. Each new
        /// action comes from Cfg.ActionAdd, and existing actions stay. An Added event for the
        /// current room is always posted, even when nothing was added.
        /// </summary>
        public static void CheckFunctionEvents(Unit parUnit)
        {
            // collect events
            List<int> tmpEvent = new List<int>();
            foreach (ActionMapping am in Cfg.AmList)
            {
                if (am.isCouplerUsed(parUnit) == true)  // used in this mapping
                {
                    if (parUnit.IsLightSensor() == false) // no sensor action mapping
                    {
                        tmpEvent = Common.Global.data.Descr.GetPossibleEvents(parUnit.type, parUnit.featureId, parUnit.GTIN, false);
                        foreach (int e1 in tmpEvent)
                        {
                            descriptionEvent e2 = Common.Global.data.Descr.Events[e1];
                            if (am.ActionEventIndexGet(e2.coupEvent) == -1)
                            {
                                UnitInRoomAction a = new UnitInRoomAction();
                                a.usedAction = Cfg.ActionAdd("", e2.coupEvent);
                                a.coupEvent = e2.coupEvent;
                                am.Actions.Add(a);
                            }
                        }
                    }
                }
            }
            DataInfo di1 = new DataInfo();
            di1.Unit = parUnit;
            di1.Room = currentRoom;
            di1.TypeInfo = DataType.Room;
            AddEventMsg(di1, DataInfo.Events.Added);
        }
        /// <summary>
        /// Linear search that returns the index of the first description unit of the given type, or
        /// -1.
        /// </summary>
        public static int DescriptionUnitIndexGet(DataType parUnitType)
        {
            int ret = -1;

            for (int i = 0; i < Common.Global.data.Descr.Units.Count; i++)
            {
                if (Common.Global.data.Descr.Units[i].unitType == parUnitType)
                {
                    ret = i; break;
                }
            }
            return ret;
        }
        /// <summary>
        /// When message is true, parUnit must not be null, because its type goes into the event.
        /// </summary>
        public static void UnitRemove(Unit parUnit, bool message)
        {
            Cfg.UnitRemove(parUnit);
            if (message == true)
            {
                DataInfo di1 = new DataInfo();
                di1.Unit = parUnit;
                di1.TypeInfo = parUnit.type;
                AddEventMsg(di1, DataInfo.Events.Removed);
            }
        }
        /// <summary>
        /// Adds the unit only when Cfg.UnitIndexGet does not find it, so a duplicate is ignored.
        /// With parMessage the Added event is still posted in both cases.
        /// </summary>
        public static void UnitAdd(Unit parUnit, bool parMessage)
        {
            int tmpIndex = Cfg.UnitIndexGet(parUnit);
            if (tmpIndex == -1)
            {
                Cfg.UnitList.Units.Add(parUnit);
            }
            if (parMessage == true)
            {
                DataInfo di1 = new DataInfo();
                di1.Unit = parUnit;
                di1.TypeInfo = parUnit.type;
                AddEventMsg(di1, DataInfo.Events.Added);
            }
        }
        /// <summary>
        /// Copies the room parCnt times through the configuration. Refresh is posted only when at
        /// least one copy comes back, and a null result is returned unchanged.
        /// </summary>
        public static List<Room> RoomCopy(Room parRoom2Copy, int parCnt, bool message)
        {
            List<Room> roomList = Cfg.RoomCopy(parRoom2Copy, parCnt, Cfg);
            if ((roomList != null) && (roomList.Count > 0) && message)
            {
                AddEventMsg(DataInfo.Events.Refresh);
            }
            return roomList;
        }
        /// <summary>
        /// Cfg.RoomAdd creates the room under parParent, with an empty string as its last argument.
        /// With message set, an Added event carrying the new room follows.
        /// </summary>
        public static Room RoomAdd(string parRoomName, Room parParent, bool message)
        {
            Room room = Cfg.RoomAdd(parRoomName, parParent, "");
            if (message == true)
            {
                DataInfo di1 = new DataInfo();
                di1.Room = room;
                di1.TypeInfo = DataType.Room;
                AddEventMsg(di1, DataInfo.Events.Added);
            }
            return room;
        }
        /// <summary>
        /// Add a ballast onto a group.
        /// </summary>
        public static void BallastAdd2Group(Unit parBallast, Group parGroup, bool message)
        {
            // Does nothing when the group or its room is null. Otherwise the unit is first placed
            // in the room at position 0,0 with size 0.05 by 0.05 and then added to the group. am
            // receives any mapping the placement returns and is not used further.
            ActionMapping am = null;

            if (parGroup != null)
            {
                if (parGroup.room != null)
                {
                    Cfg.UnitAdd2Room(ref am, parBallast, parGroup.room, 0f, 0f, 0.05f, 0.05f);
                    Cfg.UnitAdd2Group(parGroup, parBallast);
                    if (message == true)
                    {
                        DataInfo di1 = new DataInfo();
                        di1.Room = parGroup.room;
                        di1.Group = parGroup;
                        di1.Unit = parBallast;
                        di1.TypeInfo = DataType.Group;
                        AddEventMsg(di1, DataInfo.Events.AssigmentChanging);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the text from Cfg.UnitAdd2Room, or an empty string when the room or the unit is
        /// null. parActionMapping is passed through by reference.
        /// </summary>
        public static string CouplerAdd2Room(ref ActionMapping parActionMapping, Unit parCoupler, Room parRoom, bool message)
        {
            string tmpText = string.Empty;
            if ((parRoom != null) && (parCoupler != null))
            {
                tmpText = Cfg.UnitAdd2Room(ref parActionMapping, parCoupler, parRoom, 0f, 0f, 0.05f, 0.05f);
                if (message == true)
                {
                    DataInfo di1 = new DataInfo();
                    di1.Room = parRoom;
                    di1.Unit = parCoupler;
                    AddEventMsg(di1, DataInfo.Events.AssigmentChanging);
                }
            }
            return tmpText;
        }
        /// <summary>
        /// Creates a group with parMode OR-ed into its flags, names it automatically when the name
        /// is empty, registers it and can place a ballast in it. The inner BallastAdd2Group call
        /// posts nothing, so at most one AssigmentChanging event results.
        /// </summary>
        public static Group GroupAdd2Room(string parGroupName, Room parRoom, Modes parMode, Unit parBallast, bool message)
        {
            Group newGroup = new Group();

            newGroup.Name = parGroupName;
            newGroup.room = parRoom;
            newGroup.flag |= parMode;
            if (newGroup.Name.Length == 0)
            {
                newGroup.Name = Cfg.NameCreate(DataType.Group, "");
            }
            Cfg.GroupAdd2Room(newGroup, true);

            if (parBallast != null)
            {
                BallastAdd2Group(parBallast, newGroup, false);
            }
            if (message == true)
            {
                DataInfo di1 = new DataInfo();
                di1.Room = newGroup.room;
                di1.Group = newGroup;
                di1.TypeInfo = DataType.Group;
                AddEventMsg(di1, DataInfo.Events.AssigmentChanging);
            }
            return newGroup;
        }
        /// <summary>
        /// Tells whether the group is the first (parFirst) or the last of its room's groups in
        /// GroupList order. It is false when the group is not found with that room. Example:
        /// [A(r1), B(r2), C(r1)] gives false for C as first, true for C as last and true for A as
        /// first.
        /// </summary>
        public static bool IsGroupPosition(Group parGroup, Room parRoom, bool parFirst) // no check of coupler position
        {
            bool ok = false;
            int tmpIndex = 0;
            int tmpIndex2 = -1;

            for (tmpIndex = 0; tmpIndex < Cfg.GroupList.Count; tmpIndex++)
            {
                if ((Cfg.GroupList[tmpIndex].room == parRoom) && (Cfg.GroupList[tmpIndex] == parGroup))
                {
                    tmpIndex2 = tmpIndex;
                    break;
                }
            }
            if (tmpIndex2 != -1)
            {
                ok = true;
                if (parFirst)
                {
                    // After the break tmpIndex equals the found index, so a group at index 0 skips
                    // the scan and counts as first.
                    if (tmpIndex > 0)
                    {
                        for (tmpIndex = tmpIndex2 - 1; tmpIndex >= 0; tmpIndex--)
                        {
                            if (Cfg.GroupList[tmpIndex].room == parRoom)
                            {
                                ok = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (tmpIndex2 < Cfg.GroupList.Count - 1)
                    {
                        for (tmpIndex = tmpIndex2 + 1; tmpIndex < Cfg.GroupList.Count; tmpIndex++)
                        {
                            if (Cfg.GroupList[tmpIndex].room == parRoom)
                            {
                                ok = false;
                                break;
                            }
                        }
                    }
                }
            }
            return ok;
        }
        /// <summary>
        /// Same test for mappings in AmList. A null room returns false. Only the rooms of the other
        /// mappings are compared, not the room of the mapping being tested.
        /// </summary>
        public static bool IsActionMappingPosition(ActionMapping parActionMapping, Room parRoom, bool parFirst)
        {
            bool ok = false;
            ActionMapping tmpActionMapping = null;
            int tmpIndex = 0;
            int tmpIndex2 = -1;

            if (parRoom != null)
            {
                for (tmpIndex = 0; tmpIndex < Cfg.AmList.Count; tmpIndex++)
                {
                    if (Cfg.AmList[tmpIndex] == parActionMapping)
                    {
                        tmpIndex2 = tmpIndex;
                        tmpActionMapping = Cfg.AmList[tmpIndex];
                        break;
                    }
                }
                if (tmpIndex2 != -1)
                {
                    ok = true;
                    if (parFirst)
                    {
                        if (tmpIndex > 0)
                        {
                            for (tmpIndex = tmpIndex2 - 1; tmpIndex >= 0; tmpIndex--)
                            {
                                if (Cfg.AmList[tmpIndex].room == parRoom)
                                {
                                    ok = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (tmpIndex2 < Cfg.AmList.Count - 1)
                        {
                            for (tmpIndex = tmpIndex2 + 1; tmpIndex < Cfg.AmList.Count; tmpIndex++)
                            {
                                if (Cfg.AmList[tmpIndex].room == parRoom)
                                {
                                    ok = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return ok;
        }
        /// <summary>
        /// Moves the mapping one step among the mappings of parRoom, skipping entries of other
        /// rooms and entries with no room. Moving up, it takes the neighbour's index and pushes the
        /// neighbour down. Moving down, RemoveAt shifts the neighbour one index lower, so inserting
        /// at the neighbour's old index puts the mapping just after it. Example: [X, M, Y(r), Z]
        /// moving M down gives [X, Y, M, Z].
        /// </summary>
        public static bool ActionMappingPositionChange(ActionMapping parActionMapping, Room parRoom, bool parMoveUp, bool parMessage)
        {
            int tmpIndex = 0;
            int tmpIndex2 = -1;
            bool ret = false;
            ActionMapping tmpActionMapping = null;

            for (tmpIndex = 0; tmpIndex < Cfg.AmList.Count; tmpIndex++)
            {
                if (Cfg.AmList[tmpIndex] == parActionMapping)
                {
                    tmpIndex2 = tmpIndex;
                    break;
                }
            }
            if (tmpIndex2 != -1)
            {
                if (parMoveUp)
                {
                    if (tmpIndex2 > 0)
                    {
                        for (tmpIndex = tmpIndex2 - 1; tmpIndex >= 0; tmpIndex--)
                        {
                            if (Cfg.AmList[tmpIndex].room != null)
                            {
                                if (Cfg.AmList[tmpIndex].room == parRoom)
                                {
                                    tmpActionMapping = Cfg.AmList[tmpIndex2];
                                    Cfg.AmList.RemoveAt(tmpIndex2);
                                    Cfg.AmList.Insert(tmpIndex, tmpActionMapping);
                                    ret = true;
                                    break;

                                }
                            }
                        }
                    }
                }
                else
                {
                    if (tmpIndex2 < Cfg.AmList.Count - 1)
                    {
                        for (tmpIndex = tmpIndex2 + 1; tmpIndex < Cfg.AmList.Count; tmpIndex++)
                        {
                            if (Cfg.AmList[tmpIndex].room != null)
                            {
                                if (Cfg.AmList[tmpIndex].room == parRoom)
                                {
                                    tmpActionMapping = Cfg.AmList[tmpIndex2];
                                    Cfg.AmList.RemoveAt(tmpIndex2);
                                    // When the neighbour was last, its old index equals Count
                                    // after the removal, and the mapping is appended.
                                    if (tmpIndex < Cfg.AmList.Count)
                                    {
                                        Cfg.AmList.Insert(tmpIndex, tmpActionMapping);
                                    }
                                    else
                                    {
                                        Cfg.AmList.Add(tmpActionMapping);
                                    }
                                    ret = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Only an actual move posts DocumentChanged true.
            if (ret && parMessage)
            {
                data.AddEventMsg(DataInfo.Events.DocumentChanged, true);
            }
            return ret;
        }
        /// <summary>
        /// Same move for groups. The group must be found with parRoom as its room, and neighbours
        /// match by room equality alone, so with a null parRoom it moves among groups that have no
        /// room.
        /// </summary>
        public static bool GroupPositionChange(Group parGroup, Room parRoom, bool parMoveUp, bool parMessage)
        {
            int tmpIndex = 0;
            int tmpIndex2 = -1;
            bool ret = false;
            Group tmpGroup = null;

            for (tmpIndex = 0; tmpIndex < Cfg.GroupList.Count; tmpIndex++)
            {
                if ((Cfg.GroupList[tmpIndex].room == parRoom) && (Cfg.GroupList[tmpIndex] == parGroup))
                {
                    tmpIndex2 = tmpIndex;
                    break;
                }
            }
            if (tmpIndex2 != -1)
            {
                if (parMoveUp)
                {
                    if (tmpIndex2 > 0)
                    {
                        for (tmpIndex = tmpIndex2 - 1; tmpIndex >= 0; tmpIndex--)
                        {
                            if (Cfg.GroupList[tmpIndex].room == parRoom)
                            {
                                tmpGroup = Cfg.GroupList[tmpIndex2];
                                Cfg.GroupList.RemoveAt(tmpIndex2);
                                Cfg.GroupList.Insert(tmpIndex, tmpGroup);
                                ret = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (tmpIndex2 < Cfg.GroupList.Count - 1)
                    {
                        for (tmpIndex = tmpIndex2 + 1; tmpIndex < Cfg.GroupList.Count; tmpIndex++)
                        {
                            if (Cfg.GroupList[tmpIndex].room == parRoom)
                            {
                                tmpGroup = Cfg.GroupList[tmpIndex2];
                                Cfg.GroupList.RemoveAt(tmpIndex2);
                                if (tmpIndex < Cfg.GroupList.Count)
                                {
                                    Cfg.GroupList.Insert(tmpIndex, tmpGroup);
                                }
                                else
                                {
                                    Cfg.GroupList.Add(tmpGroup);
                                }
                                ret = true;
                                break;
                            }
                        }
                    }
                }
            }
            if (ret && parMessage)
            {
                data.AddEventMsg(DataInfo.Events.DocumentChanged, true);
            }
            return ret;
        }
        #endregion

        #region remove elements
        /// <summary>
        /// Removes every occurrence of the unit from the group, removes the group once it has no
        /// ballasts, and tidies the room's unit list. If the unit was removed and no other group of
        /// the same room still holds it, it is also taken out of that room's scenes and out of the
        /// room. Any removal posts AssigmentChanging.
        /// </summary>
        public static void UnitRemoveFromGroup(Group parGroup, Unit parUnit, bool parMessage)
        {
            bool change = false;
            int tmpIndex;
            Room room = null;
            bool enableRemoveCoupler = false;

            // is ballast part in this group?
            if (parGroup != null)
            {
                tmpIndex = parGroup.Ballasts.Count - 1;
                while (tmpIndex >= 0)
                {
                    if (parGroup.Ballasts[tmpIndex] == parUnit)
                    {
                        room = parGroup.room;
                        // remove coupler
                        parGroup.Ballasts.RemoveAt(tmpIndex);
                        change = true;
                    }
                    tmpIndex--;
                }
                // GroupRemove is called here with parMessage false.
                if (parGroup.Ballasts.Count == 0)
                {
                    GroupRemove(parGroup, false);
                }
                Cfg.CleanUpRoomUnit(room);
            }
            if (change)
            {
                enableRemoveCoupler = true;
                // The scan runs after the removal. The first group of the same room that still
                // contains the unit keeps the unit in the room.
                foreach (Group g in Cfg.GroupList)
                {
                    if (g.room == room)
                    {
                        foreach (Unit u in g.Ballasts)
                        {
                            if (u == parUnit)
                            {
                                enableRemoveCoupler = false;
                                break;
                            }
                        }
                    }
                    if (!enableRemoveCoupler)
                    {
                        break;
                    }
                }
                if (enableRemoveCoupler == true)
                {
                    Cfg.UnitRemoveFromScene(room, parUnit);
                    Cfg.CouplerRemoveFromRoom(parUnit, room);
                }
            }
            if (change)
            {
                DataInfo di1 = new DataInfo();
                di1.Room = room;
                di1.Group = parGroup;
                di1.Unit = parUnit;
                data.AddEventMsg(di1, DataInfo.Events.AssigmentChanging);
            }
        }
        /// <summary>
        /// Collects all groups and mappings linked through the mappings' group references. Each
        /// mapping adds its groups, and each group adds every mapping in Cfg.AmList that uses it,
        /// until a round finds nothing new. Both output lists are cleared first. Example: M1 uses
        /// G1, and M2 uses G1 and G2; starting from G1 gives the groups G1 and G2 and the mappings
        /// M1 and M2.
        /// </summary>
        public static void GetDependingElements(Group parGroup, ActionMapping parActionMapping, List<Group> parGrpListFnd, List<ActionMapping> parAmListFnd)
        {
            List<Group> grpList = new List<Group>();
            List<ActionMapping> amList = new List<ActionMapping>();

            parGrpListFnd.Clear();
            parAmListFnd.Clear();
            if (parGroup != null)
            {
                grpList.Add(parGroup);
            }
            if (parActionMapping != null)
            {
                amList.Add(parActionMapping);
            }
            while ((amList.Count != 0) || (grpList.Count != 0))
            {
                foreach (ActionMapping am in amList)
                {
                    foreach (UnitInRoomGroup g in am.Groups)
                    {
                        if (g.grp != null)
                        {
                            // Checking both the working list and the result list keeps elements
                            // from being visited again, which is what makes the loop end.
                            if ((!grpList.Contains(g.grp)) && (!parGrpListFnd.Contains(g.grp)))
                            {
                                grpList.Add(g.grp);
                            }
                        }
                    }
                    if (!parAmListFnd.Contains(am))
                    {
                        parAmListFnd.Add(am);
                    }
                }
                amList.Clear();
                foreach (ActionMapping am in Cfg.AmList)
                {
                    foreach (UnitInRoomGroup g in am.Groups)
                    {
                        if (g.grp != null)
                        {
                            if (grpList.Contains(g.grp) && (!amList.Contains(am)) && (!parAmListFnd.Contains(am)))
                            {
                                amList.Add(am);
                            }
                        }
                    }
                }
                foreach (Group g in grpList)
                {
                    if (!parGrpListFnd.Contains(g))
                    {
                        parGrpListFnd.Add(g);
                    }
                }
                grpList.Clear();
            }
        }
        /// <summary>
        /// Moves groups and mappings to parNewRoom together with the room units they use. The
        /// source room is the first non-null room among the groups, then among the mappings;
        /// without one nothing moves. Ballasts of the groups and couplers of the mappings are
        /// collected once each. Their RoomUnit entries from the source room are added to the new
        /// room, the rooms are reassigned and both rooms are tidied.
        /// </summary>
        public static void MoveElements2Room(Room parNewRoom, List<Group> parGrpList, List<ActionMapping> parAmList, bool parMessage)
        {
            List<Unit> coupList = new List<Unit>();
            RoomUnit ru = null;
            Room room = null;

            foreach (Group g in parGrpList)
            {
                if (room == null)
                {
                    room = g.room;
                }
                foreach (Unit u in g.Ballasts)
                {
                    if ((u != null) && (!coupList.Contains(u)))
                    {
                        coupList.Add(u);
                    }
                }
            }
            foreach (ActionMapping a in parAmList)
            {
                if (room == null)
                {
                    room = a.room;
                }
                foreach (UnitInRoomCoupler r in a.Couplers)
                {
                    if ((r != null) && (r.coupler != null) && (!coupList.Contains(r.coupler)))
                    {
                        coupList.Add(r.coupler);
                    }
                }
            }

            if (room != null)
            {
                foreach (Unit u in coupList)
                {
                    ru = room.getUnit(u);
                    if (ru != null)
                    {
                        cfg.UnitAdd2Room(ru, parNewRoom);
                    }
                }
                foreach (Group g in parGrpList)
                {
                    g.room = parNewRoom;
                }
                foreach (ActionMapping a in parAmList)
                {
                    a.room = parNewRoom;
                }
                Cfg.CleanUpRoomUnit(parNewRoom);
                Cfg.CleanUpRoomUnit(room);

                if (parMessage)
                {
                    DataInfo di1 = new DataInfo();
                    di1.TypeInfo = DataType.ActionMapping;
                    di1.Room = room;
                    AddEventMsg(di1, DataInfo.Events.AssigmentChanging);
                }
            }
        }
        /// <summary>
        /// Removes every reference to the group from the given mapping, scanning backwards, and
        /// then lets the mapping recheck its reference ballast. Mappings are matched by reference,
        /// so a mapping that is not in Cfg.AmList is left alone.
        /// </summary>
        public static void GroupRemoveFromActionMapping(Group parGroup, ActionMapping parActionMapping, bool parMessage)
        {
            bool change = false;
            int tmpIndex;
            Room room = null;

            foreach (ActionMapping am in Cfg.AmList)
            {
                if (am == parActionMapping)
                {
                    tmpIndex = am.Groups.Count - 1;
                    while (tmpIndex >= 0)
                    {
                        if (am.Groups[tmpIndex].grp == parGroup)
                        {
                            am.Groups.RemoveAt(tmpIndex);
                            change = true;
                            room = am.room;
                        }
                        tmpIndex--;
                    }
                    if (change)
                    {
                        am.CheckReferenceBallast(Cfg, null);
                    }
                }
            }
            if (change)
            {
                DataInfo di1 = new DataInfo();
                di1.ActionMapping = parActionMapping;
                di1.Room = room;
                di1.Group = parGroup;
                di1.TypeInfo = DataType.Group;
                data.AddEventMsg(di1, DataInfo.Events.AssigmentChanging);
            }
        }
        /// <summary>
        /// Removed is posted only when the configuration actually removed the group.
        /// </summary>
        public static void GroupRemove(Group parGroup, bool parMessage)
        {
            bool ok = false;

            if (Cfg.GroupRemove(parGroup))
            {
                parMessage = true;
                ok = true;
            }
            if (ok)
            {
                DataInfo di1 = new DataInfo();
                di1.Group = parGroup;
                di1.TypeInfo = DataType.Group;
                data.AddEventMsg(di1, DataInfo.Events.Removed);
            }
        }
        /// <summary>
        /// Returns the result from the configuration. The event uses the mapping's room, so
        /// parActionMapping must not be null when a message is sent.
        /// </summary>
        public static bool UnitRemoveFromActionMapping(Unit parUnit, ActionMapping parActionMapping, bool parMessage)
        {
            bool ret = false;

            ret = Cfg.UnitRemoveFromActionMapping(parUnit, parActionMapping);
            if (ret && parMessage)
            {
                DataInfo di1 = new DataInfo();
                di1.Unit = parUnit;
                di1.ActionMapping = parActionMapping;
                di1.TypeInfo = parUnit.type;
                di1.Room = parActionMapping.room;
                AddEventMsg(di1, DataInfo.Events.AssigmentChanging);
            }
            return ret;
        }
        #endregion



        #region file admin
        /// <summary>
        /// Writes the settings as attributes of the current element, then the nested Directory
        /// element. XmlWriter requires attributes before any child element, so this order matters.
        /// Booleans use bool.ToString and come out as True or False.
        /// </summary>
        public static void WriteSettingFile(XmlTextWriterEx writer)
        {
            try
            {
                formUtil.WriteWindowSizeXML(writer);
                writer.WriteAttributeString("LoadLastProjectAtStartup", loadLastProjectAtStartup.ToString());
                writer.WriteAttributeString("LevelUnit", Cfg.LevelUnit.ToString());
                writer.WriteAttributeString("SetLastLevelAtStartup", Cfg.SetLastLevelAtStartup.ToString());
                writer.WriteAttributeString("LastProject", currentfileNameConfig);
                writer.WriteAttributeString("LastUnitType", lastUnitType);
                writer.WriteAttributeString("Language", languageSelection.CurrentLanguage);
                writer.WriteAttributeString("IpAddressLast", IpAddressLast.ToString());
                WriteDirectoryXML(writer);
            }
            catch { }
        }
        /// <summary>
        /// Writes the same content through the item writer and adds the most-recently-used list.
        /// The ReadSettingFile overload that takes an item reads the MRU element back.
        /// </summary>
        public static void WriteSettingFileNew(XmlWriter writer, XmlFileItemWrite parInfo)
        {
            try
            {
                formUtil.WriteWindowSizeXML(writer.Xml);
                writer.Xml.WriteAttributeString("LoadLastProjectAtStartup", loadLastProjectAtStartup.ToString());
                writer.Xml.WriteAttributeString("LevelUnit", Cfg.LevelUnit.ToString());
                writer.Xml.WriteAttributeString("SetLastLevelAtStartup", Cfg.SetLastLevelAtStartup.ToString());
                writer.Xml.WriteAttributeString("LastProject", currentfileNameConfig);
                writer.Xml.WriteAttributeString("LastUnitType", lastUnitType);
                writer.Xml.WriteAttributeString("Language", languageSelection.CurrentLanguage);
                writer.Xml.WriteAttributeString("IpAddressLast", IpAddressLast.ToString());
                WriteDirectoryXML(writer.Xml);
                mruMenu.WriteXml(writer);
            }
            catch { }
        }
        /// <summary>
        /// Produces a Directory element with empty Bin, Ofw, Dcf and Xml children, each carrying a
        /// Dir attribute. ReadDirectoryXML expects this layout.
        /// </summary>
        public static void WriteDirectoryXML(XmlTextWriterEx writer)
        {
            writer.WriteStartElement("Directory");
            WriteDirectoryEntryXML(writer, "Bin", DirectoryBin);
            WriteDirectoryEntryXML(writer, "Ofw", DirectoryOfw);
            WriteDirectoryEntryXML(writer, "Dcf", DirectoryDcf);
            WriteDirectoryEntryXML(writer, "Xml", DirectoryXml);
            writer.WriteEndElement();
        }
        public static void WriteDirectoryEntryXML(XmlTextWriterEx writer, string entry, string dir)
        {
            writer.WriteStartElement(entry);
            writer.WriteAttributeString("Dir", dir);
            writer.WriteEndElement();
        }
        /// <summary>
        /// Reads the attributes first, each keeping its current value when missing, then walks the
        /// child nodes and hands Directory and MRU elements to their readers. It stops at the end
        /// of input or when the reader reports the item's end. An error on one node is logged and
        /// reading goes on.
        /// </summary>
        public static void ReadSettingFile(XmlReader reader, XmlFileItemRead parItemRead)
        {
            bool ready = false;
            string tmpText;

            try
            {
                if (parItemRead != null)
                {
                    formUtil.ReadWindowSizeXML(reader.Xml);
                    loadLastProjectAtStartup = reader.Xml.ReadAttrBool("LoadLastProjectAtStartup", loadLastProjectAtStartup);
                    Cfg.SetLastLevelAtStartup = reader.Xml.ReadAttrBool("SetLastLevelAtStartup", Cfg.SetLastLevelAtStartup);
                    // The default passed for LevelUnit is PercentAbsolut, not the current value.
                    Cfg.LevelUnit = (Configuration.LevelUnitType)reader.Xml.ReadAttrEnum("LevelUnit", typeof(Configuration.LevelUnitType), (int)Configuration.LevelUnitType.PercentAbsolut);

                    reader.Xml.ReadAttrString("LastProject", ref lastfileNameConfig, lastfileNameConfig);
                    reader.Xml.ReadAttrString("LastUnitType", ref lastUnitType, lastUnitType);

                    // Language is read through a local variable because CurrentLanguage is a
                    // property and cannot be passed by ref.
                    tmpText = languageSelection.CurrentLanguage;
                    reader.Xml.ReadAttrString("Language", ref tmpText, tmpText);
                    languageSelection.CurrentLanguage = tmpText;

                    reader.Xml.ReadAttrIpAddress("IpAddressLast", ref IpAddressLast, IpAddressLast);
                    while (ready == false)
                    {
                        ready = !reader.Xml.Read();
                        if (ready == false)
                        {
                            try
                            {
                                switch (reader.Xml.NodeType)
                                {
                                    case XmlNodeType.Element:
                                        switch (reader.Xml.Name)
                                        {
                                            case "Directory":
                                                ReadDirectoryXML(reader);
                                                break;
                                            case "MRU":
                                                mruMenu.ReadXml(reader);
                                                break;
                                        }
                                        break;
                                }
                                // isItemEnd is tested after every node, so the loop ends at the
                                // closing tag of the item.
                                ready = ready | reader.isItemEnd();
                            }
                            catch (Exception e1)
                            {
                                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, e1);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, e);
            }
        }
        /// <summary>
        /// Variant without MRU support. It stops at the Setting end element instead of asking the
        /// reader for the item's end.
        /// </summary>
        public static void ReadSettingFile(XmlReader reader)
        {
            bool ready = false;
            string tmpText;

            try
            {
                formUtil.ReadWindowSizeXML(reader.Xml);
                loadLastProjectAtStartup = reader.Xml.ReadAttrBool("LoadLastProjectAtStartup", loadLastProjectAtStartup);
                Cfg.SetLastLevelAtStartup = reader.Xml.ReadAttrBool("SetLastLevelAtStartup", Cfg.SetLastLevelAtStartup);
                Cfg.LevelUnit = (Configuration.LevelUnitType)reader.Xml.ReadAttrEnum("LevelUnit", typeof(Configuration.LevelUnitType), (int)Configuration.LevelUnitType.PercentAbsolut);

                reader.Xml.ReadAttrString("LastProject", ref lastfileNameConfig, lastfileNameConfig);
                reader.Xml.ReadAttrString("LastUnitType", ref lastUnitType, lastUnitType);

                tmpText = languageSelection.CurrentLanguage;
                reader.Xml.ReadAttrString("Language", ref tmpText, tmpText);
                languageSelection.CurrentLanguage = tmpText;

                reader.Xml.ReadAttrIpAddress("IpAddressLast", ref IpAddressLast, IpAddressLast);
                while (ready == false)
                {
                    ready = !reader.Xml.Read();
                    if (ready == false)
                    {
                        try
                        {
                            switch (reader.Xml.NodeType)
                            {
                                case XmlNodeType.Element:
                                    switch (reader.Xml.Name)
                                    {
                                        case "Directory":
                                            ReadDirectoryXML(reader);
                                            break;
                                    }
                                    break;
                                case XmlNodeType.EndElement:
                                    if (reader.Xml.Name == "Setting")
                                    {
                                        ready = true;
                                    }
                                    break;
                            }
                        }
                        catch (Exception e1)
                        {
                            ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, e1);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, e);
            }
        }
        /// <summary>
        /// Leaves at once for an empty Directory element. Otherwise each known child sets its
        /// folder, and the first end element ends the loop, which works because the children are
        /// written as empty elements. Setting Dcf also resets DirectoryDcfRunTime.
        /// </summary>
        public static void ReadDirectoryXML(XmlReader reader)
        {
            bool ready = false;

            ready = reader.Xml.IsEmptyElement;
            while (ready == false)
            {
                ready = !reader.Xml.Read();
                if (ready == false)
                {
                    switch (reader.Xml.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (reader.Xml.Name)
                            {
                                case "Bin":
                                    DirectoryBin = ReadDirectoryEntryXML(reader);
                                    break;
                                case "Ofw":
                                    DirectoryOfw = ReadDirectoryEntryXML(reader);
                                    break;
                                case "Dcf":
                                    DirectoryDcf = ReadDirectoryEntryXML(reader);
                                    break;
                                case "Xml":
                                    DirectoryXml = ReadDirectoryEntryXML(reader);
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            ready = true;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// A missing Dir attribute gives an empty string.
        /// </summary>
        public static string ReadDirectoryEntryXML(XmlReader reader)
        {
            string tmpText = string.Empty;
            reader.Xml.ReadAttrString("Dir", ref tmpText);
            return tmpText;
        }




        /// <summary>
        /// Registers Descr.ReadXml for the item tagged DescriptionProfessionalUnits, version 1, and
        /// reads the file. Errors are logged, not thrown.
        /// </summary>
        public static void LoadDescription(string fileName)
        {
            try
            {
                XmlFileSyrovioRead file = new XmlFileSyrovioRead();
                file.AddItem(new XmlFileItemRead(Common.Global.data.Descr.ReadXml, null, "DescriptionProfessionalUnits", 1));
                file.ReadFile(fileName);
            }
            catch (Exception e1)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, e1);
            }
        }
        /// <summary>
        /// Mirror of LoadDescription: registers Descr.WriteXml under the same tag and version and
        /// writes the file. Errors are logged, not thrown.
        /// </summary>
        public static void SaveDescription(string fileName)
        {
            XmlWriter writer = new XmlWriter();
            try
            {
                XmlFileSyrovioWrite file = new XmlFileSyrovioWrite();
                file.AddItem(new XmlFileItemWrite(Common.Global.data.Descr.WriteXml, null, "DescriptionProfessionalUnits", 1));
                file.WriteFile(fileName);
            }
            catch (Exception e1)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, e1);
            }
        }

        /// <summary>
        /// parCrypt adds Crypt, and a null file name with data present adds ByteArray, so (null,
        /// bytes, true) reads the bytes as Crypt | ByteArray. An InvalidDataException is not
        /// logged; other errors log a read error with the file name. On success NewConfiguration is
        /// posted, and DocumentChanged false as well when parMsgSave is set.
        /// </summary>
        public static bool LoadConfiguration_Professional_v1(string fileName, byte[] parData, bool parCrypt, bool parMsgSave)
        {
            bool ok = false;
            XmlMode fileMode = XmlMode.None;

            try
            {
                if (parCrypt == true)
                {
                    fileMode = XmlMode.Crypt;
                }
                if ((fileName == null) && (parData != null))
                {
                    fileMode = fileMode | XmlMode.ByteArray;
                }
                ok = cfg.LoadConfiguration_Professional_v1(fileName, parData, fileMode, Const.ProjectFilePassword, Const.xmlFileVersionRequired);
            }
            catch (Exception e)
            {
                if (e.GetType() != typeof(System.IO.InvalidDataException))
                {
                    ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, Resource.GetString("IDS_E_FileRead"), fileName);
                }
                ok = false;
            }
            finally
            {
                // Because this runs in finally, the events follow only when ok is true, including
                // when an earlier catch ran.
                if (ok)
                {
                    AddEventMsg(DataInfo.Events.NewConfiguration);
                    if (parMsgSave)
                    {
                        AddEventMsg(DataInfo.Events.DocumentChanged, false);
                    }
                }
            }
            return ok;
        }
        /// <summary>
        /// Data converting, because of program updates.
        /// </summary>
        public static void DataConvert()
        {
            bool change = false;
            int tmpIndex = 0;
            int tmpIndex2 = 0;

            // A first item whose delay equals the value tested here has its delay set to zero.
            foreach (action a in Cfg.ActionList)
            {
                if (a.items.Count != 0)
                {
                    if (a.items[0].DelayBeforeAction == 30000)
                    {
                        a.items[0].DelayBeforeAction = 0;
                        change = true;
                    }
                }
            }

            // Mapping entries whose unit is neither a KNX device, a timer, a LAN input nor a
            // coupler are dropped, scanning backwards so indexes stay valid. A mapping left with
            // no couplers, actions or groups is removed as well. Entries with a null unit stay.
            for (tmpIndex = Cfg.AmList.Count - 1; tmpIndex >= 0; tmpIndex--)
            {
                for (tmpIndex2 = Cfg.AmList[tmpIndex].Couplers.Count - 1; tmpIndex2 >= 0; tmpIndex2--)
                {
                    if (Cfg.AmList[tmpIndex].Couplers[tmpIndex2].coupler != null)
                    {
                        if ((Cfg.AmList[tmpIndex].Couplers[tmpIndex2].coupler.IsKnxDevice() == false)
                            && (Cfg.AmList[tmpIndex].Couplers[tmpIndex2].coupler.IsTimer() == false)
                            && (Cfg.AmList[tmpIndex].Couplers[tmpIndex2].coupler.IsLanInput() == false)
                            && (Cfg.AmList[tmpIndex].Couplers[tmpIndex2].coupler.IsCoupler() == false))
                        {
                            Cfg.AmList[tmpIndex].Couplers.RemoveAt(tmpIndex2);
                            change = true;
                        }
                    }
                }
                if ((Cfg.AmList[tmpIndex].Couplers.Count == 0) && (Cfg.AmList[tmpIndex].Actions.Count == 0) && (Cfg.AmList[tmpIndex].Groups.Count == 0))
                {
                    Cfg.AmList.RemoveAt(tmpIndex);
                    change = true;
                }
            }
            foreach (action a in Cfg.ActionList)
            {
                if (a.items.Count != 0)
                {
                    if (a.items[0].DelayBeforeAction == 30000)
                    {
                        a.items[0].DelayBeforeAction = 0;
                        change = true;
                    }
                }
            }
            // Any conversion marks the document as modified.
            if (change)
            {
                AddEventMsg(DataInfo.Events.DocumentChanged, true);
            }
        }
        /// <summary>
        /// A null file name selects ByteArray, and the bytes come back through parData.
        /// DocumentChanged false is posted only when the save reports success and parMsgSaved is
        /// set. Exceptions log a write error with the file name.
        /// </summary>
        public static void SaveConfiguration_Professional_v1(string fileName, ref byte[] parData, bool parCrypt, bool parMsgSaved)
        {
            XmlMode fileMode = XmlMode.None;

            try
            {
                if (parCrypt == true)
                {
                    fileMode = XmlMode.Crypt;
                }
                if (fileName == null)
                {
                    fileMode = fileMode | XmlMode.ByteArray;
                }
                if (cfg.SaveConfiguration_Professional_v1(fileName, ref parData, fileMode, Const.ProjectFilePassword, Const.xmlFileVersionRequired))
                {
                    if (parMsgSaved)
                    {
                        AddEventMsg(DataInfo.Events.DocumentChanged, false);
                    }
                }
            }
            catch (Exception)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, Resource.GetString("IDS_E_FileWrite"), fileName);
            }
        }
        #endregion

        #region communication elements
        /// <summary>
        /// Switches spy mode off and closes the adapter only when the unit is online. It then
        /// resets the firmware flag, calls pdi.Init and reposts Changed so listeners update. The
        /// unit itself stays registered.
        /// </summary>
        public static void DisconnectFromSyrovioProfessional()
        {
            try
            {
                if (DaliUnit != null)
                {
                    if (DaliUnit.IsOnline())
                    {
                        if (DaliUnit.daliUnitProperties != null)
                        {
                            DaliUnit.daliUnitProperties.SpyOff();
                        }
                        DaliUnit.adapter.Close();
                    }
                    firmwareUpdateInvalid = false;
                }
                Common.Global.data.pdi.Init();
                AddEventMsg(DataInfo.Events.DocumentChanged, Changed);
            }
            catch { }
        }
        /// <summary>
        /// Passes the shared ipPort as the port.
        /// </summary>
        public static bool Connect2SyrovioProfessional(ToolWindowManager parTwManager, bool connectViaLan, IPAddress parIp)
        {
            return Connect2SyrovioProfessional(parTwManager, connectViaLan, parIp, data.ipPort);
        }
        /// <summary>
        /// Returns true without any change when the unit is already online. Otherwise it builds a
        /// candidate list, either by scanning for professional adapters or, for LAN, as one entry
        /// made from parIp and the port. With more than one candidate a selection dialog opens; a
        /// single one is taken directly. The old unit is then replaced by a new unit of the chosen
        /// type, and the result is whether the adapter opened.
        /// </summary>
        public static bool Connect2SyrovioProfessional(ToolWindowManager parTwManager, bool connectViaLan, IPAddress parIp, int parIpPort)
        {
            bool ok = false;
            List<Adapter_BaseScan> tmpList = new List<Adapter_BaseScan>();
            Adapter_Base adapter = null;
            int selectedNumber = 0;

            try
            {
                if (DaliUnit.IsOnline())
                {
                    ok = true;
                }
                else
                {
                    if (connectViaLan == false)
                    {
                        tmpList = Adapter_Base.ScanDevices(AdapterDevice.Professional);
                    }
                    else
                    {
                        // With connectViaLan and a null address the list stays empty, so nothing
                        // is replaced and false is returned.
                        if (parIp != null)
                        {
                            Adapter_BaseScan foundProfessional = new Adapter_BaseScan();

                            foundProfessional.connectData = new LanDevice(parIp.ToString(), parIpPort);

                            foundProfessional.name = string.Empty;
                            foundProfessional.serial = string.Empty;
                            foundProfessional.connectionType = "LAN";
                            foundProfessional.adapter = "Adapter_LAN";
                            foundProfessional.unitType = DaliUnit_Base.Unit_Type.Professional;
                            tmpList.Add(foundProfessional);
                        }
                    }


                    if ((tmpList != null) && (tmpList.Count > 0))
                    {
                        if (tmpList.Count > 1)
                        {
                            frmConnect myAdapter = new frmConnect();
                            myAdapter.listOfDevices = tmpList;
                            myAdapter.ShowDialog();
                            selectedNumber = myAdapter.indexList;
                        }

                        // An indexList of -1 from the dialog means no choice was made, and the old
                        // unit stays.
                        if (selectedNumber != -1)
                        {
                            // Teardown order is adapter, unit, registry entry, tool windows and
                            // property listener. The reference is then set to null before the new
                            // unit exists.
                            if (DaliUnit.adapter != null)
                            {
                                DaliUnit.adapter.AdapterTerminate();
                                DaliUnit.adapter = null;
                            }
                            if (DaliUnit != null)
                            {
                                DaliUnit.Terminate();
                            }
                            DaliUnitCenter.RemoveDaliUnit(DaliUnit);
                            if (parTwManager != null)
                            {
                                parTwManager.SetDaliUnit(null);
                            }
                            if ((DaliUnit != null) && (DaliUnit.daliUnitProperties != null))
                            {
                                try
                                {
                                    DaliUnit.daliUnitProperties.RemoveDirectMessageListener(DlgChangeMessageEventHandler_DaliUnitProperty);
                                }
                                catch { }
                            }
                            DaliUnit = null;
                            firmwareUpdateInvalid = false;
                            // The new unit is created from the scanned unitType, and it is
                            // registered and given its listeners before the adapter opens, so its
                            // first property messages are received.
                            DaliUnit = DaliUnit_Helper.CreateDaliUnit(tmpList[selectedNumber].unitType) as DaliUnit_BaseExtended;

                            if ((DaliUnit != null) && (DaliUnit.daliUnitProperties != null))
                            {
                                DaliUnit.daliUnitProperties.AddDirectMessageListener(DlgChangeMessageEventHandler_DaliUnitProperty, TypeMessageFilter.All, null);
                            }

                            DaliUnitCenter.AddDaliUnit(DaliUnit);
                            // A LAN entry gets an Adapter_LAN built from the stored address and
                            // port; any other entry is connected through
                            // Adapter_Base.ConnectToDevice.
                            if (tmpList[selectedNumber].adapter == "Adapter_LAN")
                            {
                                Adapter_LAN a = new Adapter_LAN();
                                LanDevice l = tmpList[selectedNumber].connectData as  LanDevice;
                                if (l != null)
                                {
                                    a.IpAddress = l.ipAddress;
                                    a.Port = l.ipPort;
                                }
                                adapter = a;
                            }
                            else
                            {
                                adapter = Adapter_Base.ConnectToDevice(tmpList[selectedNumber]);
                            }
                            DaliUnit.SetAdapter(adapter);
                            adapter.ReadDeviceTitel(true, tmpList[selectedNumber]);

                            if (parTwManager != null)
                            {
                                parTwManager.SetDaliUnit(DaliUnit);
                            }
                            DaliUnit.changeMessageListener.OnChangeMessage += ChangeEventHandler;
                            if (adapter != null)
                            {
                                // On success, text replies go to OnReceiveTextMessage, and the
                                // code state is queried so DlgCodeStateResult can set
                                // unitIsPasswordProtected. The adapter's XmlName is kept as
                                // lastUnitType for the settings file.
                                ok = adapter.Open(tmpList[selectedNumber], false);

                                if (ok == true)
                                {
                                    // add event
                                    DaliUnit.OnReceiveTextMessage += OnReceiveTextMessage;
                                    if (Cfg.OelData != null)
                                    {
                                        Cfg.OelData.ConfigurationBinary.QueryCodeState(DaliUnit.adapter, DlgCodeStateResult);
                                    }

                                    // the current used unit is the last
                                    lastUnitType = DaliUnit.adapter.XmlName;
                                    Common.Global.data.pdi.Init();
                                }
                            }
                        }
                    }
                }
                // The actualDaliUnit broadcast and the DocumentChanged repost run whether or not a
                // connection was made, unless an exception was swallowed before them.
                BroadcastMessageCenter.Send(null, "actualDaliUnit", DaliUnit, null, null);
                AddEventMsg(DataInfo.Events.DocumentChanged, Changed);
            }
            catch { }
            finally { }
            return ok;
        }
        /// <summary>
        /// Reacts to unit properties. A new serial number is stored and logged, and the password is
        /// forgotten. A valid serial, or valid major and minor versions, queue a FirmwareCheck.
        /// Other properties are ignored.
        /// </summary>
        public static void DlgChangeMessageEventHandler_DaliUnitProperty(ChangeMessage message)
        {
            try
            {
                if (message != null)
                {
                    if (message.type == TypeMessage.ChangeValue)
                    {
                        switch (message.name)
                        {
                            case "serialNumber":
                                if (DaliUnit.daliUnitProperties.serialNumber.Text != unitSerial)
                                {
                                    unitSerial = DaliUnit.daliUnitProperties.serialNumber.Text;
                                    unitPassword = string.Empty;
                                    ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, "Controller serial number", DaliUnit.daliUnitProperties.serialNumber.Text);
                                }
                                if (DaliUnit.daliUnitProperties.serialNumber.Valid)
                                {
                                    AddEventMsg(DataInfo.Events.FirmwareCheck);
                                }
                                break;
                            case "versionMajor":
                            case "versionMinor":
                                if ((DaliUnit.daliUnitProperties.versionMajor.Valid) && (DaliUnit.daliUnitProperties.versionMinor.Valid))
                                {
                                    AddEventMsg(DataInfo.Events.FirmwareCheck);
                                }
                                break;
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Only a successful query updates the flag; a failed one leaves the previous value.
        /// </summary>
        private static void DlgCodeStateResult(bool ok, TypeCodeState codeState, TypeConfigurationError error)
        {
            try
            {
                if (ok == true)
                {
                    unitIsPasswordProtected = (codeState == TypeCodeState.Code);
                }
            }
            catch { }
        }
        /// <summary>
        /// Calls pdi.Init, then reads the info block from the unit's storage and passes it to
        /// pdi.ReadFromXml when data came back. The library's own exceptions are logged with their
        /// user text; others are swallowed.
        /// </summary>
        public static void LoadConfigurationInfoFromController()
        {
            try
            {
                byte[] data = null;
                DiskData tmpDiskData = new DiskData();

                Common.Global.data.pdi.Init();
                data = tmpDiskData.ReadData(DaliUnit, DiskData.DiskDataType.ProfessionalCfgInfo);
                if (data != null)
                {
                    Common.Global.data.pdi.ReadFromXml(data);
                }
            }
            catch (SolrodorExceptions oe)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, oe.UserMessage, oe.AdditionalText);
            }
            catch { }
        }
        /// <summary>
        /// Reads the project only when pdi.isValid() is true, so
        /// LoadConfigurationInfoFromController has to run first. The read reports progress through
        /// DelegateStepFunctionReceive, and the bytes are loaded in Crypt mode. On success the
        /// project takes pdi's FullFileName, Changed is reposted and a success note is logged.
        /// </summary>
        public static void LoadConfigurationFromController()
        {
            try
            {
                byte[] data = null;
                DiskData tmpDiskData = new DiskData();

                if (Common.Global.data.pdi.isValid())
                {
                    tmpDiskData.DelegateStep += DelegateStepFunctionReceive;
                    data = tmpDiskData.ReadData(DaliUnit, DiskData.DiskDataType.ProfessionalCfg);
                    if (data != null)
                    {
                        if (LoadConfiguration_Professional_v1(null, data, true, false))
                        {
                            CurrentfileNameConfig = Common.Global.data.pdi.FullFileName;
                            AddEventMsg(DataInfo.Events.DocumentChanged, Changed);
                            ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, Resource.GetString("IDS_LoadFromControllerDone"), "");
                        }
                    }
                }
            }
            catch (SolrodorExceptions oe)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, oe.UserMessage, oe.AdditionalText);
            }
            catch { }
        }
        /// <summary>
        /// Sends two blocks to the unit in one SendData call: the info block first, then the
        /// encrypted project bytes. Progress goes through DelegateStepFunctionStore. A
        /// ControllerState event is queued at the end in every case.
        /// </summary>
        public static void StoreConfigurationOnController()
        {
            try
            {
                DiskData tmpDiskData = new DiskData();
                bool ok = false;
                byte[] tmpByte = null;
                byte[] tmpByteCfg = null;
                string tmpFileName;

                byte[] tmpByteTmp = null;
                try
                {
                    // A copy is also written to a fixed file name in the temp folder after
                    // deleting any earlier one. Errors there are ignored and do not stop the send.
                    tmpFileName = Path.Combine(Path.GetTempPath(), "EBMJQSP_MBTU");
                    if (File.Exists(tmpFileName))
                    {
                        File.Delete(tmpFileName);
                    }
                    tmpByteTmp = null;
                    SaveConfiguration_Professional_v1(tmpFileName, ref tmpByteTmp, true, false);
                }
                catch { }


                List<DiskData2Send> data = new List<DiskData2Send>();
                // pdi receives the project name without extension, the full path, and the product
                // name with the program version.
                Common.Global.data.pdi.SetData(Path.GetFileNameWithoutExtension(CurrentfileNameConfig), CurrentfileNameConfig, Application.ProductName + " v" + Version.GetProgVersion(true, true));
                tmpByte = Common.Global.data.pdi.Write2Xml();
                SaveConfiguration_Professional_v1(null, ref tmpByteCfg, true, false);
                data.Add(new DiskData2Send(tmpByte, (byte)DiskData.DiskDataType.ProfessionalCfgInfo));
                data.Add(new DiskData2Send(tmpByteCfg, (byte)DiskData.DiskDataType.ProfessionalCfg));
                tmpDiskData.DelegateStep += DelegateStepFunctionStore;
                ok = tmpDiskData.SendData(DaliUnit, data);
            }
            catch (SolrodorExceptions oe)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, oe.UserMessage, oe.AdditionalText);
            }
            catch { }
            finally
            {
                try
                {
                    DataInfo di1 = new DataInfo();
                    di1.TypeInfo = DataType.Controller;
                    AddEventMsg(di1, DataInfo.Events.ControllerState);
                }
                catch { }
            }
        }
        /// <summary>
        /// Turns storage progress into progress events. Start creates, titles and sizes the bar,
        /// with parData as the maximum; Step advances it by parData; Stop closes it. parData must
        /// be a boxed int for Start and Step.
        /// </summary>
        private static void DelegateStepFunctionStore(DiskData.DiskDataProgress parType, object parData)
        {
            try
            {
                switch (parType)
                {
                    case DiskData.DiskDataProgress.Start:
                        AddEventProgress(DataInfo.ProgressMode.Create, 0, null, null);
                        AddEventProgress(DataInfo.ProgressMode.Start, 0, Resource.GetString("IDS_SaveToController"), Resource.GetString("IDS_Send"));
                        AddEventProgress(DataInfo.ProgressMode.Maximum, (int)parData, null, null);
                        break;
                    case DiskData.DiskDataProgress.Step:
                        AddEventProgress(DataInfo.ProgressMode.Step, (int)parData, null, null);
                        break;
                    case DiskData.DiskDataProgress.Stop:
                        AddEventProgress(DataInfo.ProgressMode.Close, 0, null, null);
                        break;
                }
            }
            catch { }
        }
        /// <summary>
        /// Same as the store variant, except that creation arrives as its own Create step and a
        /// Prepare step retitles the bar while the data is prepared.
        /// </summary>
        private static void DelegateStepFunctionReceive(DiskData.DiskDataProgress parType, object parData)
        {
            try
            {
                switch (parType)
                {
                    case DiskData.DiskDataProgress.Create:
                        AddEventProgress(DataInfo.ProgressMode.Create, 0, null, null);
                        break;
                    case DiskData.DiskDataProgress.Start:
                        AddEventProgress(DataInfo.ProgressMode.Start, 0, Resource.GetString("IDS_LoadFromController"), Resource.GetString("IDS_Receive"));
                        AddEventProgress(DataInfo.ProgressMode.Maximum, (int)parData, null, null);
                        break;
                    case DiskData.DiskDataProgress.Step:
                        AddEventProgress(DataInfo.ProgressMode.Step, (int)parData, null, null);
                        break;
                    case DiskData.DiskDataProgress.Prepare:
                        AddEventProgress(DataInfo.ProgressMode.Prepare, 0, Resource.GetString("IDS_LoadFromController"), Resource.GetString("IDS_PrepareData"));
                        break;
                    case DiskData.DiskDataProgress.Stop:
                        AddEventProgress(DataInfo.ProgressMode.Close, 0, null, null);
                        break;
                }
            }
            catch { }
        }
        #endregion

        #region generic data
        /// <summary>
        /// Calls every EventMsg handler synchronously with the DataInfo as sender. Exceptions from
        /// handlers are logged to file, except ThreadAbortException. A handler that throws stops
        /// the ones after it in the invocation list.
        /// </summary>
        public static void FireEventMsg(DataInfo di)
        {
            try
            {
                if (EventMsgHandler != null)
                {
                    EventMsgHandler(di, new EventArgs());
                }
            }
            catch (System.Exception tmpException)
            {
                if (tmpException.GetType() != typeof(System.Threading.ThreadAbortException))
                {
                    ProtocolCenter.Add(RaiseCategory.ERROR, Logging.FILE, tmpException);
                }
            }
        }
        /// <summary>
        /// Same pattern as FireEventMsg, with the ProfessionalCmd as sender.
        /// </summary>
        public static void FireProfessionalCmdInput(ProfessionalCmd pc)
        {
            try
            {
                if (ProfessionalCmdInputHandler != null)
                {
                    ProfessionalCmdInputHandler(pc, new EventArgs());
                }
            }
            catch (System.Exception tmpException)
            {
                if (tmpException.GetType() != typeof(System.Threading.ThreadAbortException))
                {
                    ProtocolCenter.Add(RaiseCategory.ERROR, Logging.FILE, tmpException);
                }
            }
        }
        /// <summary>
        /// Progress updates travel through the same queue as other events: Data1 holds the mode,
        /// Data2 the value, and Data3 and Data4 the titles. Any thread can post, because the queue
        /// is locked.
        /// </summary>
        public static void AddEventProgress(DataInfo.ProgressMode parProgressMode, int parValue, string parTitle1, string parTitle2)
        {
            try
            {
                DataInfo di1 = new DataInfo();
                di1.EventType = DataInfo.Events.Progress;
                di1.Data1 = parProgressMode;
                di1.Data2 = parValue;
                di1.Data3 = parTitle1;
                di1.Data4 = parTitle2;
                lock (data.eventMsgQueueLocker)
                {
                    data.eventMsgQueue.Enqueue(di1);
                    // signal the queue processing thread
                    System.Threading.Monitor.PulseAll(data.eventMsgQueueLocker);
                }
            }
            catch (System.Exception tmpException)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.FILE, tmpException);
            }
        }
        /// <summary>
        /// Passes a null DataInfo with copying on, so the queued entry is a new DataInfo filled by
        /// Set(null).
        /// </summary>
        public static void AddEventMsg(DataInfo.Events ev)
        {
            AddEventMsg(null, ev, true);
        }
        /// <summary>
        /// Creates a new DataInfo with parObj in Data1 and queues it without copying. This is how
        /// DocumentChanged receives its bool through Data1.
        /// </summary>
        public static void AddEventMsg(DataInfo.Events parEv, Object parObj)
        {
            try
            {
                DataInfo e = new DataInfo();
                if (parObj != null)
                {
                    e.Data1 = parObj;
                }
                AddEventMsg(e, parEv, false);
            }
            catch (System.Exception tmpException)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.FILE, tmpException);
            }
        }
        /// <summary>
        /// Copies the given DataInfo into a new one before queuing.
        /// </summary>
        public static void AddEventMsg(DataInfo parDi, DataInfo.Events ev)
        {
            AddEventMsg(parDi, ev, true);
        }
        /// <summary>
        /// With parCreate, a new DataInfo filled by Set is queued. Without it, the caller's object
        /// itself is queued and its EventType is overwritten, so that object must not be reused.
        /// PulseAll wakes ThreadSndEventMsg.
        /// </summary>
        public static void AddEventMsg(DataInfo parDi, DataInfo.Events ev, bool parCreate)
        {
            try
            {
                DataInfo e = parDi;
                if (parCreate)
                {
                    e = new DataInfo();
                    e.Set(parDi);
                }
                e.EventType = ev;
                lock (data.eventMsgQueueLocker)
                {
                    data.eventMsgQueue.Enqueue(e);
                    // signal the queue processing thread
                    System.Threading.Monitor.PulseAll(data.eventMsgQueueLocker);
                }
            }
            catch (System.Exception tmpException)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.FILE, tmpException);
            }
        }
        /// <summary>
        /// Any text reply from the unit releases a synchronous SendProfessional. The text itself is
        /// not kept here.
        /// </summary>
        public static void OnReceiveTextMessage(string text)
        {
            eventProfessionalCmdSend.Set();
        }
        /// <summary>
        /// Queues the command for ThreadSndProfessional. Asynchronous commands then pause 100 ms to
        /// space the sends; synchronous ones wait up to 200 ms for the next text reply. The event
        /// is reset inside the lock before queuing, so a reply received before this call does not
        /// release the wait.
        /// </summary>
        public static void SendProfessional(ProfessionalCommand parCmd)
        {
            lock (data.profSndQueueLocker)
            {
                eventProfessionalCmdSend.Reset();
                data.profSndQueue.Enqueue(parCmd);
                // signal the queue processing thread
                System.Threading.Monitor.PulseAll(data.profSndQueueLocker);
            }
            if (parCmd.sync == false)
            {
                System.Threading.Thread.Sleep(100);
            }
            else
            {
                eventProfessionalCmdSend.WaitOne(200, true);
            }
        }
        /// <summary>
        /// Queues the item for the daliWaitQueue consumer and pulses its locker.
        /// </summary>
        public static void DlgSendCmd(DaliItem parDaliitem)
        {
            lock (data.daliWaitQueueLocker)
            {
                data.daliWaitQueue.Enqueue(parDaliitem);
                // signal the queue processing thread
                System.Threading.Monitor.PulseAll(data.daliWaitQueueLocker);
            }
        }
        #endregion

        /// <summary>
        /// Handles only senders whose runtime type is exactly DataInfo, and acts only on
        /// DocumentChanged.
        /// </summary>
        private static void ProcessEvent(object sender, EventArgs e)
        {
            DataInfo di = null;
            try
            {
                if ((sender != null) && (sender.GetType() == typeof(DataInfo)))
                {
                    di = sender as DataInfo;
                    switch (di.EventType)
                    {
                        case DataInfo.Events.DocumentChanged:
                            DocumentChanged(di, e);
                            break;
                    }
                }
            }
            catch (System.Exception tmpException)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.FILE, tmpException);
            }
        }
        /// <summary>
        /// Changed follows Data1 only when Data1 is a boxed bool; any other payload leaves it
        /// unchanged.
        /// </summary>
        public static void DocumentChanged(DataInfo parDi, EventArgs e)
        {
            if (parDi.Data1 != null)
            {
                if (parDi.Data1.GetType() == typeof(bool))
                {
                    Changed = (bool)parDi.Data1;
                }
            }
        }
        /// <summary>
        /// Turns a Level change into a direct arc power command for the unit's address and port.
        /// The percentage is converted by Percent2Value and cast to byte. A bool false in Data1
        /// suppresses sending, and address 255 is never sent. Commands closer together than the
        /// interval wait in lastNotSendEntry, where only the newest is kept, for TimerProc to send.
        /// ForceSend bypasses the throttle.
        /// </summary>
        public static void ValueChanged(DataInfo parDi, EventArgs e)
        {
            double tmpValue = 0;
            int tmpInt;
            bool tmpDirect = true;

            if (parDi.Element == "Level")
            {
                if (parDi.Data1.GetType() == typeof(bool))
                {
                    tmpDirect = (bool)parDi.Data1;
                }
                if (parDi.Unit != null)
                {
                    tmpValue = parDi.DataDouble;
                    tmpValue = Common.Global.data.Percent2Value(tmpValue, parDi.Unit);
                    tmpInt = parDi.Unit.Address;
                    // The byte casts truncate, so a converted value of 254.7 becomes 254.
                    daliCmdEntry cmd = new daliCmdEntry((byte)tmpInt, (byte)tmpValue, SendMode.DirectArcPowerCmd | SendMode.Send2Address, (byte)parDi.Unit.Port);
                    cmd.port = (byte)parDi.Unit.Port;
                    if ((tmpInt != 255) && (tmpDirect == true))
                    {
                        DateTime dt = DateTime.Now;
                        if (parDi.ForceSend || (dt.Ticks - lastSendDaliCmd.Ticks > lastSendDaliCmdInterval))
                        {
                            lock (data.daliSndQueueLocker)
                            {
                                data.daliSndQueue.Enqueue(cmd);
                                data.lastSendDaliCmd = dt;
                                lastNotSendEntry = null;
                                // signal the queue processing thread
                                System.Threading.Monitor.PulseAll(data.daliSndQueueLocker);
                            }
                        }
                        else
                        {
                            lock (data.daliSndQueueLocker)
                            {
                                lastNotSendEntry = cmd;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Starts one ThreadEx per queue. Until this runs, posted events, commands and uploads only
        /// pile up in their queues.
        /// </summary>
        public static void StartWorkerAll()
        {
            ThreadEx.StartThread(ref thread_SndEventMsg, ThreadSndEventMsg);
            ThreadEx.StartThread(ref thread_SndDali, ThreadSndDali);
            ThreadEx.StartThread(ref thread_SndProfessional, ThreadSndProfessional);
            ThreadEx.StartThread(ref thread_SendConfiguration, ThreadSendConfiguration);
            ThreadEx.StartThread(ref thread_CmdListExecute, ThreadExecuteCmdList);
            ThreadEx.StartThread(ref thread_CheckLampFailure, ThreadCheckLampFailure);
            ThreadEx.StartThread(ref thread_FlashData, ThreadFlashData);
        }
        /// <summary>
        /// Stops each thread, passing the locker that its method waits on.
        /// </summary>
        public static void StopWorkerAll()
        {
            ThreadEx.StopThread(ref thread_SndEventMsg, eventMsgQueueLocker);
            ThreadEx.StopThread(ref thread_SndDali, daliSndQueueLocker);
            ThreadEx.StopThread(ref thread_SndProfessional, profSndQueueLocker);
            ThreadEx.StopThread(ref thread_SendConfiguration, sendConfQueueLocker);
            ThreadEx.StopThread(ref thread_CmdListExecute, executeCmdListLocker);
            ThreadEx.StopThread(ref thread_CheckLampFailure, checkConfigurationQueueLocker);
            ThreadEx.StopThread(ref thread_FlashData, flashDataQueueLocker);
        }
        /// <summary>
        /// One pass: waits until an event is queued or Terminate is set, takes one entry and raises
        /// it outside the lock. Producers are therefore not blocked while handlers run. Exceptions
        /// are swallowed.
        /// </summary>
        private static void ThreadSndEventMsg(object sender)
        {

            try
            {
                ThreadEx tmpThread = (ThreadEx)sender;
                DataInfo tmpEntry = null;

                lock (eventMsgQueueLocker)
                {
                    while ((eventMsgQueue.Count == 0) && (tmpThread.Terminate == false))
                    {
                        System.Threading.Monitor.Wait(eventMsgQueueLocker);
                    }
                    if (eventMsgQueue.Count != 0)
                    {
                        tmpEntry = (DataInfo)eventMsgQueue.Dequeue();
                    }
                }
                if ((tmpEntry != null) && (tmpThread.Terminate == false))
                {
                    FireEventMsg(tmpEntry);
                }
            }
            catch { }
        }
        /// <summary>
        /// One pass: sends one command as a one-element list on the command's own port, with false
        /// as the third argument.
        /// </summary>
        private static void ThreadSndDali(object sender)
        {
            try
            {
                ThreadEx tmpThread = (ThreadEx)sender;
                daliCmdEntry tmpEntry = null;
                List<daliCmdEntry> tmpEntry2;

                lock (daliSndQueueLocker)
                {
                    while ((daliSndQueue.Count == 0) && (tmpThread.Terminate == false))
                    {
                        System.Threading.Monitor.Wait(daliSndQueueLocker);
                    }
                    if (daliSndQueue.Count != 0)
                    {
                        tmpEntry = (daliCmdEntry)daliSndQueue.Dequeue();
                    }
                }
                if ((tmpEntry != null) && (tmpThread.Terminate == false))
                {
                    tmpEntry2 = new List<daliCmdEntry>();
                    tmpEntry2.Add(tmpEntry);
                    Common.Global.data.SendDaliCmdLst(tmpEntry2, tmpEntry.port, false, daliUnit);
                }
            }
            catch { }
        }
        /// <summary>
        /// Long transfers can call this to abort with CancelException once stopTransfer is set.
        /// </summary>
        public static void CheckCancelTransfer()
        {
            if (stopTransfer == true)
            {
                throw new CancelException();
            }
        }
        /// <summary>
        /// Not locked. The list is read by ThreadExecuteCmdList during a transfer, so fill it
        /// before calling ExecuteCmdList.
        /// </summary>
        public static void AddCmd2Execute(object parCmd2Execute)
        {
            cmd2ExecuteList.Add(parCmd2Execute);
        }
        public static void ClearCmdData()
        {
            cmd2ExecuteList.Clear();
        }
        /// <summary>
        /// One pass: attaches CheckCompileLoadDelegation, waits for a token, and transfers
        /// cmd2ExecuteList through DaliProject when the list has items or the token is not empty.
        /// The transfer runs while executeCmdListLocker is held, so ExecuteCmdList and
        /// ThreadSendConfiguration's inner lock wait for it. A cancel empties the list. finally
        /// detaches the delegation and sets eventCmdListSend.
        /// </summary>
        private static void ThreadExecuteCmdList(object sender)
        {
            ThreadEx tmpThread = (ThreadEx)sender;
            string tmpPassword = string.Empty;

            try
            {
                lock (executeCmdListLocker)
                {
                    DaliProject.CheckDelegation += CheckCompileLoadDelegation;
                    try
                    {
                        while ((executeCmdList.Count == 0) && (tmpThread.Terminate == false))
                        {
                            System.Threading.Monitor.Wait(executeCmdListLocker);
                        }
                        if (executeCmdList.Count != 0)
                        {
                            tmpPassword = (string)executeCmdList.Dequeue();
                        }
                        if (((cmd2ExecuteList.Count != 0) || (tmpPassword.Length != 0)) && (tmpThread.Terminate == false))
                        {
                            DaliProject.Transfer(cmd2ExecuteList, DaliUnit);
                        }
                    }
                    catch (CancelException)
                    {
                        ClearCmdData();
                    }
                }
            }
            catch (Exception e1)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, errorOut.ToString(e1), "");
            }
            finally
            {
                DaliProject.CheckDelegation -= CheckCompileLoadDelegation;
                eventCmdListSend.Set();
            }
        }
        /// <summary>
        /// Queues a Close progress event.
        /// </summary>
        public static void ProgressClose()
        {
            AddEventProgress(DataInfo.ProgressMode.Close, 0, null, null);
        }
        /// <summary>
        /// Stores the status texts for CheckCompileLoadDelegation. With a progress bar it creates
        /// the bar, where value 1 asks for a cancel button and 0 for none, and starts it with the
        /// two titles.
        /// </summary>
        public static void SetExecuteListData(String parStatusStart, String parStatusSuccess, String parStatusCancel, bool parShowProgressBar, bool parShowCancelButton, string parTitleProgressBar, string parTextProgressBar)
        {
            statusStart = parStatusStart;
            statusSuccess = parStatusSuccess;
            statusCancel = parStatusCancel;
            showProgressBar = parShowProgressBar;
            if (showProgressBar)
            {
                AddEventProgress(DataInfo.ProgressMode.Create, parShowCancelButton ? 1 : 0, null, null);
                AddEventProgress(DataInfo.ProgressMode.Start, 0, parTitleProgressBar, parTextProgressBar);
            }
        }
        /// <summary>
        /// With an empty list and a visible progress bar it only closes the bar. Otherwise it
        /// resets eventCmdListSend and queues an empty token that wakes ThreadExecuteCmdList. An
        /// empty list without a bar still queues a token, and the worker then skips the transfer.
        /// </summary>
        public static void ExecuteCmdList(bool parWait)
        {
            lock (executeCmdListLocker)
            {
                if ((cmd2ExecuteList.Count == 0) && (showProgressBar))
                {
                    AddEventProgress(DataInfo.ProgressMode.Close, 0, null, null);
                }
                else
                {
                    eventCmdListSend.Reset();
                    executeCmdList.Enqueue("");
                    // signal the queue processing thread
                    System.Threading.Monitor.PulseAll(executeCmdListLocker);
                }
            }
        }
        /// <summary>
        /// Dispatches on the exact runtime type, so subclasses match nothing. daliCmdEntry sends a
        /// command, TypeDaliEventType switches spy mode, ProfessionalCommand sends text, and int
        /// sleeps that many milliseconds. Other types are ignored, and a null argument throws at
        /// GetType.
        /// </summary>
        internal static void ExecuteSingleCmd(object parData2Execute)
        {
            daliCmdEntry de = null;
            TypeDaliEventType sw;
            ProfessionalCommand tmpProfCmd = null;

            if (parData2Execute.GetType() == typeof(daliCmdEntry))
            {
                int dbl;
                List<daliCmdEntry> tmpListDC = new List<daliCmdEntry>();
                de = (daliCmdEntry)parData2Execute;
                // twice doubles the entry: a 16-bit command with twice set sends two identical
                // two-byte entries in one list. Other sizes also carry the third byte.
                dbl = de.twice ? 2 : 1;
                for (int i = 0; i < dbl; i++)
                {
                    if (de.bitSize == 16)
                    {
                        tmpListDC.Add(new daliCmdEntry(de.highByte, de.lowByte, de.sendMode, de.port));
                    }
                    else
                    {
                        tmpListDC.Add(new daliCmdEntry(de.highByte, de.lowByte, de.thirdByte, de.sendMode, de.port));
                    }
                }
                Common.Global.data.SendDaliCmdLst(tmpListDC, de.port, true, daliUnit);
            }
            if (parData2Execute.GetType() == typeof(TypeDaliEventType))
            {
                sw = (TypeDaliEventType)parData2Execute;

                if (daliUnit.daliUnitProperties != null)
                {
                    switch (sw)
                    {
                        case DaliCommunication.TypeDaliEventType.SpyOnlySignal:
                            DaliUnit.daliUnitProperties.SpyOnlySignal();
                            break;
                        case DaliCommunication.TypeDaliEventType.SpyOn:
                            DaliUnit.daliUnitProperties.SpyOn();
                            break;
                        case DaliCommunication.TypeDaliEventType.SpyOff:
                            DaliUnit.daliUnitProperties.SpyOff();
                            break;
                    }
                }
            }
            if (parData2Execute.GetType() == typeof(ProfessionalCommand))
            {
                tmpProfCmd = (ProfessionalCommand)parData2Execute;
                SendProfessional(tmpProfCmd);
            }
            if (parData2Execute.GetType() == typeof(int))
            {
                System.Threading.Thread.Sleep((int)parData2Execute);
            }
        }
        /// <summary>
        /// One pass per queued request. It first sends command byte 146 to address byte 254 on each
        /// port and keeps the ports that answer with a nonzero value. It then queries every address
        /// on those ports. Known units gain or lose the Failure state, with a Status ValueChanged
        /// event, and answering addresses without a unit are listed per port. One summary is logged
        /// at the end.
        /// </summary>
        private static void ThreadCheckLampFailure(object sender)
        {
            ThreadEx thread = (ThreadEx)sender;
            List<int> addressList = new List<int>();
            ValidUInt16 validWert = new ValidUInt16();
            Object parData = null;
            bool error = false;
            string message = string.Empty;
            string message2 = string.Empty;
            string message3 = string.Empty;

            validWert.ValidWert = 0;
            try
            {
                lock (checkConfigurationQueueLocker)
                {
                    while ((checkConfigurationQueue.Count == 0) && (thread.Terminate == false))
                    {
                        System.Threading.Monitor.Wait(checkConfigurationQueueLocker);
                    }
                }
                if (checkConfigurationQueue.Count != 0)
                {
                    parData = checkConfigurationQueue.Dequeue();
                }
                if ((parData != null) && (thread.Terminate == false))
                {
                    // Offline units are not queried, and the request is simply consumed.
                    if (daliUnit.IsOnline())
                    {
                        List<daliCmdEntry> listDc = new List<daliCmdEntry>();

                        // find used lines
                        for (int i = 0; i < Const.Port_Amount; i++)
                        {
                            validWert.Wert = 0;
                            listDc.Clear();
                            listDc.Add(new daliCmdEntry(254, 146, SendMode.Send2Address, (byte)i, Common.Global.data.DlgValueSet, validWert));
                            Common.Global.data.SendDaliCmdLst(listDc, i, true, daliUnit);
                            if (validWert.Wert != 0)
                            {
                                addressList.Add(i);
                            }
                        }
                        // read failures
                        message = string.Empty;
                        error = false;
                        message2 = string.Empty;
                        for (int port = 0; port < Const.Port_Amount; port++)
                        {
                            message3 = string.Empty;
                            // Address_Max is inclusive. Ports that gave no answer are not queried,
                            // so validWert stays 0 there and a stored Failure on units of those
                            // ports is cleared.
                            for (int i = 0; i <= Const.Address_Max; i++)
                            {
                                listDc.Clear();
                                validWert.Wert = 0;
                                Unit u = cfg.BallastGetByAddress(i, port);
                                if (addressList.Contains(port))
                                {
                                    listDc.Add(new daliCmdEntry((byte)i, 146, SendMode.Send2Address, (byte)port, Common.Global.data.DlgValueSet, validWert));
                                    Common.Global.data.SendDaliCmdLst(listDc, port, true, daliUnit);
                                }
                                if (u != null)
                                {
                                    // found
                                    DataInfo di1 = new DataInfo();
                                    di1.TypeInfo = u.type;
                                    di1.Element = "Status";
                                    di1.Unit = u;
                                    // Clearing a failure counts as a change (error is set) but
                                    // adds no name. A pass that only clears failures therefore
                                    // ends with the resolved message.
                                    if (((u.state & Unit.unitState.Failure) == Unit.unitState.Failure) && (validWert.Wert == 0))
                                    {
                                        u.state = u.state & ~Unit.unitState.Failure;
                                        AddEventMsg(di1, DataInfo.Events.ValueChanged);
                                        error = true;
                                    }
                                    else
                                    {
                                        if (validWert.Wert != 0)
                                        {
                                            u.state |= Unit.unitState.Failure;
                                            AddEventMsg(di1, DataInfo.Events.ValueChanged);
                                            if (message.Length != 0) message += ", ";
                                            message += u.Name;
                                            error = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // not found
                                    if (validWert.Wert != 0)
                                    {
                                        error = true;
                                        if (message3.Length == 0)
                                        {
                                            message3 = Resource.GetString("IDS_Port");
                                            message3 += " ";
                                            message3 += Unit.PortName(port);
                                            message3 += "  ";
                                            message3 += Resource.GetString("IDS_Address");
                                            message3 += " ";
                                        }
                                        else
                                        {
                                            message3 += ", ";
                                        }
                                        message3 += Unit.AddressName(i);
                                    }
                                }
                            }
                            if (message2.Length != 0)
                            {
                                message2 += ", ";
                            }
                            message2 += message3;
                        }
                        // Names of failing units come first, then the per-port lists of unknown
                        // addresses, separated by "  - ". With error set but no text at all, the
                        // resolved message is logged instead of an error.
                        if (message.Length != 0 && message2.Length != 0)
                        {
                            message += "  - ";
                        }
                        message += message2;

                        if (error)
                        {
                            if (message.Length != 0)
                            {
                                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, Resource.GetString("IDS_E_LampFailure"), message);
                            }
                            else
                            {
                                ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, Resource.GetString("IDS_LampFailureResolved"), message);
                            }
                        }
                    }
                }
            }
            catch { }
            finally { }
        }
        /// <summary>
        /// First step of the upload chain, called when the stop request finishes. It sets the
        /// progress maximum to 1000. On a stop error it stores the matching exception, where a
        /// wrong password also empties unitPassword, and releases the waiting thread. Otherwise it
        /// sends all data with a new ProgressUpload and ConfigurationSent as the next callback; if
        /// the send cannot start, it stores a stop error instead.
        /// </summary>
        private static void ConfigurationStopped(bool ok, TypeConfigurationError error)
        {
            solrodorException = null;

            if (CheckCompileLoadDelegation(CheckCompileAndLoad.DaliProject.DelegateType.InitProgress, 1000) == ResultType.Cancel)
            {
                CheckCompileAndLoad.DaliProject.CheckDelegation -= CheckCompileLoadDelegation;
                uploadCancelled = true;
                uploadFinished.Set();
                throw new CancelException();
            }
            // Every failure branch detaches CheckCompileLoadDelegation before signalling. The
            // success path leaves it attached for the later steps.
            if (error != DaliCommunication.TypeConfigurationError.NoError)
            {
                string errorOptional;
                string errorStd;

                CheckCompileAndLoad.DaliProject.CheckDelegation -= CheckCompileLoadDelegation;
                errorOptional = string.Empty;
                errorStd = string.Empty;
                switch (error)
                {
                    case DaliCommunication.TypeConfigurationError.StopWrongPasswort:
                        errorOptional = Resource.GetString("IDS_PasswordControllerInvalid");
                        unitPassword = string.Empty;
                        break;
                    default:
                        errorOptional = Resource.GetString("IDS_E_ControllerStop");
                        errorStd = error.ToString();
                        break;
                }
                solrodorException = new SolrodorExceptions(errorOptional, errorOptional, errorStd, "IDS_Error");
                uploadFinished.Set();
            }
            else
            {
                progress = new ProgressUpload();
                if (!ok || !Cfg.OelData.SendAllData_2(DaliUnit, progress, ConfigurationSent))
                {
                    CheckCompileAndLoad.DaliProject.CheckDelegation -= CheckCompileLoadDelegation;
                    string errorMessage;
                    string errorOptional;

                    errorMessage = Resource.GetString("IDS_E_ControllerStop");
                    errorOptional = Resource.GetString("IDS_SwitchOffDevice2");
                    solrodorException = new SolrodorExceptions(errorMessage, errorMessage, errorOptional, "IDS_Error");
                    uploadFinished.Set();
                }
            }
        }
        /// <summary>
        /// Second step: after sending, asks the unit to read and start the configuration with
        /// ConfigurationStarted as the callback. A failed send or a refused request stores a
        /// not-sent error and signals.
        /// </summary>
        private static void ConfigurationSent(bool ok, TypeConfigurationError error)
        {
            if (!ok || !Cfg.OelData.ReadAndStart(DaliUnit.adapter, ConfigurationStarted))
            {
                CheckCompileAndLoad.DaliProject.CheckDelegation -= CheckCompileLoadDelegation;
                string errorMessage;
                string errorOptional;

                errorMessage = Resource.GetString("IDS_E_ConfigurationNotSend");
                errorOptional = Resource.GetString("IDS_SwitchOffDevice2");
                solrodorException = new SolrodorExceptions(errorMessage, errorMessage, errorOptional, "IDS_Error");
                uploadFinished.Set();
            }
        }
        private static void ConfigurationStarted(bool ok, TypeConfigurationError error)
        {
            // ConfigurationStarted is the last step of the chain. It always sets uploadFinished,
            // whether or not the start succeeded, and logs the success text when it did.
            if (CheckCompileLoadDelegation(CheckCompileAndLoad.DaliProject.DelegateType.StopProgress, 0) == ResultType.Cancel)
            {
                CheckCompileAndLoad.DaliProject.CheckDelegation -= CheckCompileLoadDelegation;
                uploadCancelled = true;
                uploadFinished.Set();
                throw new CancelException();
            }
            CheckCompileAndLoad.DaliProject.CheckDelegation -= CheckCompileLoadDelegation;
            if (!ok)
            {
                string errorMessage;
                string errorOptional;

                errorMessage = Resource.GetString("IDS_E_ControllerStart");
                errorOptional = Resource.GetString("IDS_SwitchOffDevice2");
                solrodorException = new SolrodorExceptions(errorMessage, errorMessage, errorOptional, "IDS_Error");
            }
            else
            {
                // EventInfoSuccess logs the statusSuccess text that SetExecuteListData stored.
                CheckCompileLoadDelegation(CheckCompileAndLoad.DaliProject.DelegateType.EventInfoSuccess, null);
            }
            uploadFinished.Set();
        }
        /// <summary>
        /// One pass: takes one command number. 1 stores the project on the controller, 2 loads it
        /// back, and 0 or any other value does nothing. ThreadSendConfiguration queues 1 after a
        /// successful upload.
        /// </summary>
        private static void ThreadFlashData(object sender)
        {
            try
            {
                ThreadEx tmpThread = (ThreadEx)sender;
                int tmpCmd = 0;

                lock (flashDataQueueLocker)
                {
                    while ((flashDataQueue.Count == 0) && (tmpThread.Terminate == false))
                    {
                        System.Threading.Monitor.Wait(flashDataQueueLocker);
                    }
                    if (flashDataQueue.Count != 0)
                    {
                        tmpCmd = (int)flashDataQueue.Dequeue();
                    }
                }
                if ((tmpCmd != 0) && (tmpThread.Terminate == false))
                {
                    switch (tmpCmd)
                    {
                        case 1:
                            StoreConfigurationOnController();
                            break;
                        case 2:
                            LoadConfigurationFromController();
                            break;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// One pass per queued string. Holding sendConfQueueLocker and then executeCmdListLocker,
        /// it prepares the progress bar, checks and compiles the project (or clears the event list
        /// for a non-empty string), sends persistent variable values and starts the stop-send-start
        /// chain. It waits on uploadFinished, rethrows any stored error and on success queues a
        /// flash store. A cancel tries to resend the device configuration; finally closes the bar
        /// and restores spy mode.
        /// </summary>
        private static void ThreadSendConfiguration(object sender)
        {
            ThreadEx tmpThread = (ThreadEx)sender;
            string tmpPassword = string.Empty;
            bool powerSupplyOk = false;
            ValidByte tmpParByte = new ValidByte();
            AnaylzeResult oelConfigurationResult = new AnaylzeResult();

            try
            {
                lock (sendConfQueueLocker)
                {
                    CheckCompileAndLoad.DaliProject.CheckDelegation += CheckCompileLoadDelegation;
                    try
                    {
                        while ((sendConfQueue.Count == 0) && (tmpThread.Terminate == false))
                        {
                            System.Threading.Monitor.Wait(sendConfQueueLocker);
                        }
                        if (tmpThread.Terminate == false)
                        {
                            if (sendConfQueue.Count != 0)
                            {
                                tmpPassword = (string)sendConfQueue.Dequeue();
                            }
                            lock (executeCmdListLocker)
                            {
                                // The configuration binary is cleared at the start of every
                                // upload, before DataCheck runs.
                                cfg.OelData.Clear();
                                Cfg.DataCheck(Configuration.ConfigType.Professional_v1);
                                // powerSupplyOk only records whether the unit is online. It also
                                // gates the spy restore in finally.
                                powerSupplyOk = DaliUnit.IsOnline();
                                SetExecuteListData(Resource.GetString("IDS_SendProjectTo") + " " + Application.ProductName, Resource.GetString("IDS_UploadFinishedSuccessful"), Resource.GetString("IDS_UploadCanceled"), true, true, Resource.GetString("IDS_UploadProject"), Resource.GetString("IDS_Send"));
                                if (powerSupplyOk == true)
                                {
                                    // Spy mode is saved only when valid, and finally restores it
                                    // only in that case.
                                    if (DaliUnit.daliUnitProperties.spy.Valid)
                                    {
                                        tmpParByte.ValidWert = DaliUnit.daliUnitProperties.spy.Wert;
                                    }

                                    List<SyrovioProjectError> errorCheckList = new List<SyrovioProjectError>();

                                    // An earlier cancel request is cleared so that this upload can
                                    // run.
                                    stopTransfer = false;

                                    if (tmpPassword.Length == 0)
                                    {
                                        DaliProject.Prepare(DaliUnit, Cfg);
                                        ConfigGenerator oelData;
                                        oelData = DaliProject.Check(DaliUnit, errorCheckList);

                                        if (null != oelData)
                                        {
                                            // The project is compiled only when the error list is
                                            // empty. Otherwise the first error is thrown with its
                                            // help id.
                                            if (0 == errorCheckList.Count)
                                            {
                                                if (!DaliProject.Compile(oelData, DaliUnit, out oelConfigurationResult))
                                                {
                                                    throw new Exception(Resource.GetString("IDS_CompileError"));
                                                }
                                                // send textcommands to set/or reset persistent variables
                                                for (int i = 0; i < Cfg.OelData.persistentVariablesConfigContainer.Count; i++)
                                                {
                                                    Oel.PersistentVariablesConfig tmp = (Cfg.OelData.persistentVariablesConfigContainer.GetElement(i) as Oel.PersistentVariablesConfig);
                                                    if (tmp != null)
                                                    {
                                                        // Each entry becomes one text command; for example
                                                        // address 5 with value 1 gives "V 5 Set 1".
                                                        string text = "V " + tmp.address.Wert.ToString() + " Set " + tmp.wert.Wert.ToString();
                                                        DaliUnit.adapter.SendTextMessage(text);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                throw new SolrodorExceptions(errorCheckList[0].Txt, errorCheckList[0].Txt, errorCheckList[0].TxtAdditional, errorCheckList[0].HelpId);
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception(Resource.GetString("IDS_CompileError"));
                                        }
                                    }
                                    else
                                    {
                                        DaliProject.ClearEventList();
                                    }
                                }
                                else
                                {
                                    throw new Exception(Resource.GetString("IDS_NotConnectedTo"));
                                }
                                // Reset before the chain starts, so a leftover signal cannot end
                                // the wait early.
                                uploadFinished.Reset();
                                uploadCancelled = false;
                                // Stop starts an asynchronous chain: ConfigurationStopped sends
                                // all data, ConfigurationSent reads back and starts, and
                                // ConfigurationStarted ends it. Each failure step stores
                                // solrodorException and sets uploadFinished.
                                if (!cfg.OelData.Stop(DaliUnit.adapter, unitPassword, ConfigurationStopped))
                                {
                                    throw new Exception(Resource.GetString("IDS_E_StartingProcess"));
                                }
                                else
                                {
                                    // WaitOne has no timeout, so the thread waits until a step of
                                    // the chain sets the event.
                                    uploadFinished.WaitOne();
                                    if (uploadCancelled)
                                    {
                                        throw new CancelException();
                                    }
                                    if (solrodorException != null)
                                    {
                                        throw solrodorException;
                                    }
                                    // The store on the controller is handed to ThreadFlashData
                                    // instead of running on this thread.
                                    lock (flashDataQueueLocker)
                                    {
                                        flashDataQueue.Enqueue(1);
                                        System.Threading.Monitor.PulseAll(flashDataQueueLocker);
                                    }
                                }
                            }
                        }
                    }
                    catch (CancelException)
                    {
                        // try to stop
                        if (cfg.OelData != null)
                        {
                            // With a unit, an adapter and ports available, sends the device
                            // configuration with a progress size of 1, reusing the progress object
                            // when there is one.
                            if ((DaliUnit != null) && (DaliUnit.adapter != null) && (DaliUnit.daliPortContainer != null))
                            {
                                if (null == progress)
                                {
                                    progress = new ProgressUpload();
                                }
                                else
                                {
                                    progress.Size = 1;
                                }
                                cfg.OelData.SendDeviceConfiguration(DaliUnit.daliPortContainer, progress, 1, null);
                            }
                        }
                        ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, Resource.GetString("IDS_UploadCanceled"), "");
                    }
                    catch (CheckCompileAndLoad.DaliProject.CompileException ce)
                    {
                        // ComplexConfig marks a project too large to compile and gets its own
                        // message; other compile failures get the general one.
                        if (ce.ComplexConfig)
                        {
                            ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, Resource.GetString("IDS_ConfigurationTooComplex"), Resource.GetString("IDS_ReduceConfiguration"));
                        }
                        else
                        {
                            ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, Resource.GetString("IDS_CompileError"), Resource.GetString("IDS_ContactService"));
                        }
                    }
                    catch (SolrodorExceptions oe)
                    {
                        ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, oe.UserMessage, oe.AdditionalText);
                        AddEventProgress(DataInfo.ProgressMode.Close, 0, null, null);
                    }
                    catch (Exception e1)
                    {
                        ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, errorOut.ToString(e1), "");
                        AddEventProgress(DataInfo.ProgressMode.Close, 0, null, null);
                    }
                }
            }
            catch (CheckCompileAndLoad.DaliProject.CompileException ce)
            {
                if (ce.ComplexConfig)
                {
                    ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, Resource.GetString("IDS_ConfigurationTooComplex"), Resource.GetString("IDS_ReduceConfiguration"));
                }
                else
                {
                    ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, Resource.GetString("IDS_CompileError"), Resource.GetString("IDS_ContactService"));
                }
            }
            catch (Exception e1)
            {
                ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, errorOut.ToString(e1), "");
            }
            finally
            {
                // Runs after every pass, including a Terminate wake-up with nothing queued, and
                // sets progress to null so the next upload builds its own.
                AddEventProgress(DataInfo.ProgressMode.Close, 0, null, null);
                progress = null;

                // restore spy mode
                if (powerSupplyOk && tmpParByte.Valid)
                {
                    try
                    {
                        if (powerSupplyOk && tmpParByte.Valid)
                        {
                            DaliUnit.daliUnitProperties.SetSpyMode(tmpParByte);
                        }
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Callback used by DaliProject and by the upload chain. Only CheckForCancel can return
        /// Cancel, mirroring stopTransfer. The other types log status texts or drive progress
        /// events and return Continue. InitProgress and UpdateProgress expect a boxed int and act
        /// only when a progress bar was requested; StopProgress closes the bar in every case.
        /// </summary>
        private static ResultType CheckCompileLoadDelegation(CheckCompileAndLoad.DaliProject.DelegateType type, object data)
        {
            ResultType result = ResultType.Continue;
            switch (type)
            {
                case CheckCompileAndLoad.DaliProject.DelegateType.CheckForCancel:
                    result = stopTransfer ? ResultType.Cancel : ResultType.Continue;
                    break;
                case CheckCompileAndLoad.DaliProject.DelegateType.CompileDiagnostic:
                    break;
                case CheckCompileAndLoad.DaliProject.DelegateType.EventInfoStart:
                    if (statusStart.Length != 0)
                    {
                        ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, statusStart, "");
                    }
                    break;
                case CheckCompileAndLoad.DaliProject.DelegateType.EventInfoSuccess:
                    if (statusSuccess.Length != 0)
                    {
                        ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, statusSuccess, "");
                    }
                    break;
                case CheckCompileAndLoad.DaliProject.DelegateType.EventInfoCancel:
                    if (statusCancel.Length != 0)
                    {
                        ProtocolCenter.Add(RaiseCategory.INFO, Logging.ALL, statusCancel, "");
                    }
                    break;
                case CheckCompileAndLoad.DaliProject.DelegateType.EventInfoError:
                    ProtocolCenter.Add(RaiseCategory.ERROR, Logging.ALL, data as string, "");
                    break;
                case CheckCompileAndLoad.DaliProject.DelegateType.InitProgress:
                    if (showProgressBar)
                    {
                        AddEventProgress(DataInfo.ProgressMode.Maximum, (int)data, null, null);
                    }
                    break;
                case CheckCompileAndLoad.DaliProject.DelegateType.UpdateProgress:
                    if (showProgressBar)
                    {
                        AddEventProgress(DataInfo.ProgressMode.Step, (int)data, null, null);
                    }
                    break;
                case CheckCompileAndLoad.DaliProject.DelegateType.StopProgress:
                    AddEventProgress(DataInfo.ProgressMode.Close, 0, null, null);
                    break;
            }
            return result;
        }
        /// <summary>
        /// One pass: sends one non-empty command text through the adapter when the unit is online;
        /// otherwise the command is dropped.
        /// </summary>
        private static void ThreadSndProfessional(object sender)
        {
            try
            {
                ThreadEx tmpThread = (ThreadEx)sender;
                ProfessionalCommand cmd = null;

                lock (profSndQueueLocker)
                {
                    while ((profSndQueue.Count == 0) && (tmpThread.Terminate == false))
                    {
                        System.Threading.Monitor.Wait(profSndQueueLocker);
                    }
                    if (profSndQueue.Count != 0)
                    {
                        cmd = (ProfessionalCommand)profSndQueue.Dequeue();
                    }
                }
                if ((cmd != null) && (cmd.cmd.Length != 0) && (tmpThread.Terminate == false))
                {
                    if (DaliUnit.IsOnline())
                    {
                        DaliUnit.adapter.SendTextMessage(cmd.cmd);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Counter behind GetNextObjectID; it starts at 0.
        /// </summary>
        static private uint nextObjectID = 0;
        /// <summary>
        /// Returns the current value and then increments it, so successive calls give 0, 1, 2 and
        /// so on. In an unchecked context it wraps to 0 after uint.MaxValue.
        /// </summary>
        public static uint GetNextObjectID()
        {
            return nextObjectID++;
        }
    }
}

/*
 * Gathers shared helpers: a two-point light-regulation calculation, a keyed registry of resource
 * managers with an English text fallback, access-right flag checks for controls, a looping worker
 * thread that can be paused and stopped, a Windows logon check, and string parsing and formatting
 * for percent, seconds, kelvin, lux, hex, IP addresses and hex dumps. It also holds
 * case-insensitive string containers and keyboard filters. Most types stand alone:
 * RightManagementChecker hands its checks to RightManagementBase, ThreadEx.StopThread hands over
 * to ThreadExUtil.Stop, and the unit parsers in StringUtil all go through StringToDouble. Resource
 * state is static and shared, and the first id given to Connect becomes the default for the
 * overloads that take no id, so Connect must run before any lookup. ThreadEx.Run holds a named
 * mutex while its loop runs, and ThreadExUtil.Stop waits on that mutex to learn that the thread
 * has ended.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Globalization;

namespace Common
{
    /// <summary>
    /// Takes two measurements, one at low light and one at the set point, each a sensor reading
    /// with the arc power that produced it. From them it derives a corrected sensor target and arc
    /// power. Feed both measurements first, then call Calculate and read the public result fields.
    /// </summary>
    public class RegulationSetPoint
    {
        /// <summary>
        /// Holds the constructor argument divided by 16. Calculate divides the ambient share by
        /// this value.
        /// </summary>
        private double geometriefaktor; // verhältnis sensor <=> Ad
        private ushort lowLight_Sensor = 0; // kleiner Punkt Sensor
        private byte lowLight_ArcPower = 0; // kleiner Punkt ADx
        private ushort setPoint_Sensor = 0; // grose Punkt Sensor
        private byte setPoint_ArcPower = 0; // grose Punkt ADX
        /// <summary>
        /// Written only when Calculate gets as far as the formulas. Before that, and after any
        /// early return, they keep their previous values, starting at 0.
        /// </summary>
        public ushort result_Sensor = 0; // ergebniss Sensor
        public ushort result_ArcPower255Prozent = 0; // ergebniss ADX

        public RegulationSetPoint(short geometriefaktor16)
        {
            // For example, an argument of 45 gives 45 / 16 = 2.8125, which equals geometryDefault.
            geometriefaktor = geometriefaktor16 / 16.0;
        }

        /// <summary>
        /// Zero in either argument counts as "not measured", and Calculate then returns false.
        /// </summary>
        public void LowLightMeasurement(ushort sensor, byte arcPower)
        {
            lowLight_Sensor = sensor;
            lowLight_ArcPower = arcPower;
        }

        public void SetPointMeasurement(ushort sensor, byte arcPower)
        {
            setPoint_Sensor = sensor;
            setPoint_ArcPower = arcPower;
        }

        /// <summary>
        /// Returns false when a measurement is missing or at arc power 255, and in both cases the
        /// results stay untouched. It returns true both when new results were computed and when the
        /// measurements are not rising, and in the second case the results are also left as they
        /// were.
        /// </summary>
        public bool Calculate()
        {
            if (lowLight_Sensor == 0 || lowLight_ArcPower == 0 || setPoint_Sensor == 0 || setPoint_ArcPower == 0)
            {
                return false;
            }

            if (lowLight_ArcPower == 255 || setPoint_ArcPower == 255)
            {
                // at this point there will be problems in the use of the parameters that are calculated
                return false;
            }

            // The low-light point must be strictly below the set point in both sensor value and
            // arc power. Otherwise the slope below would be zero, negative or divide by zero, so
            // the method stops here without writing results.
            if (lowLight_Sensor >= setPoint_Sensor || lowLight_ArcPower >= setPoint_ArcPower)
            {
                // end of the valid mesurement
                return true;
            }

            // Calculate the setPoint kurve parameters

            double ambientIntensity;
            // Both arc powers go through the same DaliUtil curve, so the straight line through
            // (power, sensor) is fitted in that mapped scale. The ambient value is where that line
            // meets power 0, which is the sensor share not caused by the lamp.
            double setPoint_ArcPower255Prozent = DaliUtil.DimmkurveDaliTo255Percent(setPoint_ArcPower);
            // Worked example: sensors 200 and 600 with mapped powers 40 and 140 give ambient = 200
            // - 40*400/100 = 40. With geometriefaktor 2, result_Sensor = 600 - 40 + 20 = 580, and
            // result_ArcPower255Prozent = round(140*580/560) = 145.
            double lowLight_ArcPower255Prozent = DaliUtil.DimmkurveDaliTo255Percent(lowLight_ArcPower);

            // Intensity overlaping from ambient
            ambientIntensity = lowLight_Sensor - lowLight_ArcPower255Prozent * (setPoint_Sensor - lowLight_Sensor) / (setPoint_ArcPower255Prozent - lowLight_ArcPower255Prozent);

            // Parameter A for setPoint
            result_Sensor = (ushort)(setPoint_Sensor - ambientIntensity + ambientIntensity / geometriefaktor);

            // Parameter  for setPoint
            result_ArcPower255Prozent = (ushort)(Math.Round(setPoint_ArcPower255Prozent * result_Sensor / (setPoint_Sensor - ambientIntensity), 0));

            return true;
        }

        /// <summary>
        /// Works out how strongly the sensor sees its own light, from a high and a low reading
        /// paired with reference values. Example: references 500 and 100 with sensors 1000 and 300
        /// give 100/400 = 0.25, then 0.25*700 = 175, then round(300/175, 1) = 1.7.
        /// </summary>
        public static double CalculateGeometriefaktor(double messwert_G_High, ushort sensor_G_High, double messwert_G_Low, ushort sensor_G_Low)
        {
            // A zero low reference or low sensor value means no usable measurement, so the neutral
            // factor 1.0 is returned.
            if (messwert_G_Low == 0 || sensor_G_Low == 0)
            {
                return 1.0;
            }
            double sensorEinfluss_G_Low_Luks = messwert_G_Low / (messwert_G_High - messwert_G_Low);   // Eigenstrahlung
            double sensorEinfluss_G_Low_Sensor = sensorEinfluss_G_Low_Luks * (sensor_G_High - sensor_G_Low); // Eigenstrahlung in Sensorwerte
            double geofactor = Math.Round((sensor_G_Low / sensorEinfluss_G_Low_Sensor), 1); // Geometriefaktor

            // A negative result falls back to 1.0, not to 0, while values from 0 up to 1 pass
            // through unchanged. Anything above 10 is capped at 10.
            if (geofactor < 0)
            {
                geofactor = 1.0;
            }
            if (geofactor > 10.0)
            {
                geofactor = 10.0;
            }
            return geofactor;
        }

        /// <summary>
        /// Equals 45/16. It is public, static and writable, so a change here affects every reader.
        /// </summary>
        public static double geometryDefault = 2.8125;
    }

    public class ReportData
    {
        /// <summary>
        /// Stays null until the first Add creates the list, so readers must check for null when
        /// nothing was added.
        /// </summary>
        public List<string> daten = null;
        public void Add(string s)
        {
            if (daten == null)
            {
                daten = new List<string>();
            }
            daten.Add(s);
        }
    }

    // *******************************************************************************
    // *******************************************************************************

    static public class Resource
    {
        /// <summary>
        /// Maps each id passed to Connect to its manager. It is static, so all callers in the
        /// process share it.
        /// </summary>
        private static Dictionary<string, ResourceManager> resManList = new Dictionary<string, ResourceManager>();
        /// <summary>
        /// Stays empty until the first successful Connect. Until then, the overloads that take no
        /// id look up an id that is normally not registered and return the "E: (...)" text.
        /// </summary>
        private static string defaultName = "";
        /// <summary>
        /// Culture used for the retry when a text is missing or empty in the requested language.
        /// </summary>
        private static CultureInfo english = new CultureInfo("en-us");

        /// <summary>
        /// If the id is already registered, the call does nothing, so the first registration of an
        /// id wins. An empty root namespace is replaced by the executing assembly's name, and the
        /// base name becomes "root.resource". Any exception is swallowed, so a failed Connect
        /// leaves nothing registered and reports nothing.
        /// </summary>
        public static void Connect(string parRootNameSpace, string parResourceName, string parId)
        {
            try
            {
                if (!resManList.ContainsKey(parId))
                {
                    ResourceManager resMan = null;
                    string resName = "";
                    if (parRootNameSpace.Length == 0)
                    {
                        Assembly a = Assembly.GetExecutingAssembly();
                        parRootNameSpace = a.GetName().Name;
                    }
                    resName = parRootNameSpace + "." + parResourceName;
                    resMan = new ResourceManager(resName, Assembly.GetExecutingAssembly(), parId);
                    if (resMan != null)
                    {
                        resManList.Add(parId, resMan);
                        // Only the very first entry in the dictionary becomes the default id, and
                        // later Connect calls never change it.
                        if (resManList.Count == 1)
                        {
                            defaultName = parId;
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Returns null for an unknown id, and every lookup below relies on that to skip the
        /// manager call.
        /// </summary>
        private static ResourceManager GetResourceManager(string parName)
        {
            ResourceManager manager = null;
            try
            {
                if (resManList.ContainsKey(parName))
                {
                    manager = resManList[parName];
                }
            }
            catch (Exception)
            {
            }
            return manager;
        }

        public static String GetString(string parName)
        {
            return GetString(parName, defaultName);
        }

        public static String GetString(string parName, CultureInfo culture)
        {
            return GetString(parName, defaultName, culture);
        }

        /// <summary>
        /// Turns a raw lookup result into display text. A string that is empty or equal to its own
        /// key, or a null result, triggers one retry with the English culture. If that retry is
        /// also null, the result is "E: (key)", for example "E: (Title)". A retry that yields an
        /// empty string or the key itself is returned as it is.
        /// </summary>
        private static string CheckText(object o, string parName, string parId)
        {
            string help = string.Empty;

            if (o is string)
            {
                string text = o as string;
                if ((text == parName) || (string.IsNullOrEmpty(text)))
                {
                    // empty text 
                    o = GetObject(parName, parId, english);
                }
            }
            else
            {
                if (o == null) // no text in this  language
                {
                    o = GetObject(parName, parId, english);
                }
            }

            if (o == null)
            {
                help = string.Format("E: ({0})", parName);
            }
            else
            {
                help = (string)o;
            }

            return help;
        }

        /// <summary>
        /// Looks the key up without a culture argument, then applies the English fallback and error
        /// text from CheckText.
        /// </summary>
        public static String GetString(string parName, string parId)
        {
            String s = "";
            object o = null;

            o = GetObject(parName, parId);
            s = CheckText(o, parName, parId);

            return s;
        }

        public static String GetString(string parName, string parId, CultureInfo culture)
        {
            String s = "";
            object o = null;

            o = GetObject(parName, parId, culture);
            s = CheckText(o, parName, parId);
            return s;
        }

        public static String GetStringFromText(string parName)
        {
            return GetStringFromText(parName, defaultName);
        }

        /// <summary>
        /// Unlike GetString, this has no English retry. Only a null result is replaced by the "E:
        /// (key)" text.
        /// </summary>
        public static String GetStringFromText(string parName, string parId)
        {
            String s = "";
            object o = null;

            o = GetObjectFromText(parName, parId);
            if (o == null)
            {
                s = string.Format("E: ({0})", parName);
            }
            else
            {
                s = (string)o;
            }
            return s;
        }

        /// <summary>
        /// Exceptions from the manager are swallowed here and reported as null, while the culture
        /// overload below lets them propagate, including from the English retry in CheckText.
        /// </summary>
        private static object GetObject(string parName, string parId)
        {
            object o = null;
            try
            {
                ResourceManager manager = null;
                manager = GetResourceManager(parId);
                if (manager != null)
                {
                    o = manager.GetObject(parName);
                }
            }
            catch
            {
            }
            return o;
        }

        private static object GetObject(string parName, string parId, CultureInfo culture)
        {
            object o = null;
            ResourceManager manager = null;
            manager = GetResourceManager(parId);
            if (manager != null)
            {
                o = manager.GetObject(parName, culture);
            }
            return o;
        }

        private static object GetObjectFromText(string parName, string parId)
        {
            object o = null;
            ResourceManager manager = null;
            manager = GetResourceManager(parId);
            if (manager != null)
            {
                o = manager.GetObjectFromText(parName);
            }
            return o;
        }

        /// <summary>
        /// A missing entry gives null. An entry that is not a Bitmap makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public static Bitmap GetBitmap(string parName)
        {
            return (Bitmap)GetObject(parName, defaultName);
        }

        public static Bitmap GetBitmap(string parName, string parId)
        {
            return (Bitmap)GetObject(parName, parId);
        }
    }

    // *******************************************************************************
    // *******************************************************************************
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class HelperIAccessRight
    {
        /// <summary>
        /// The list is what the designer edits, and accessRightValid is all its entries OR-ed
        /// together, which is the value checks use.
        /// </summary>
        List<AccessRight> accessRightValidList = new List<AccessRight>();
        AccessRight accessRightValid = AccessRight.None;

        // set by RightManagement
        AccessRight accessRightCurrent = AccessRight.None;
        /// <summary>
        /// Decides whether a control without the right is hidden or only disabled, and starts as
        /// disabled.
        /// </summary>
        AccessDisplayMode accessDisplayMode = AccessDisplayMode.Disable; // Hide or Disable

        public HelperIAccessRight()
        {
        }

        /// <summary>
        /// Shows the combined flags, which is what an expandable property row displays as its
        /// summary.
        /// </summary>
        public override string ToString()
        {
            return accessRightValid.ToString();
        }

        [System.ComponentModel.Description("Valid access right for the control. AccessRight.None -> always active")]
        [System.ComponentModel.Browsable(true)]
        public List<AccessRight> AccessRightValidList
        {
            get
            {
                return accessRightValidList;
            }

            set
            {
                // Resets first, so a null or empty list leaves AccessRight.None. A list [A, B]
                // gives A | B.
                accessRightValid = AccessRight.None;
                accessRightValidList = value;
                if ((accessRightValidList != null) && (accessRightValidList.Count > 0))
                {
                    foreach (AccessRight ar in accessRightValidList)
                    {
                        accessRightValid = (accessRightValid | ar);
                    }
                }
            }
        }

        [System.ComponentModel.Description("Valid access right for the control. AccessRight.None -> always active")]
        [System.ComponentModel.Browsable(false)]
        public AccessRight AccessRightValid
        {
            get
            {
                return accessRightValid;
            }

            set
            {
                // Sets the combined value directly and does not touch the list, so afterwards the
                // two can disagree.
                accessRightValid = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Current, active access right")]
        public AccessRight AccessRightCurrent
        {
            set
            {
                accessRightCurrent = value;
            }
        }

        public AccessDisplayMode AccessDisplayMode
        {
            get
            {
                return accessDisplayMode;
            }
            set
            {
                accessDisplayMode = value;
            }
        }
    }

    // *******************************************************************************
    // *******************************************************************************

    public class RightManagementBase
    {
        /// <summary>
        /// Current access rights as flags, combined with &amp; in Check.
        /// </summary>
        AccessRight val = AccessRight.None;

        public RightManagementBase()
        {
        }

        public AccessRight Val
        {
            get
            {
                return val;
            }

            set
            { 
                val = value;
            }
        }

        /// <summary>
        /// Uses the any-bit rule, that is, checkAll = false.
        /// </summary>
        public bool Check(AccessRight right)
        {
            return Check(right, false);
        }

        /// <summary>
        /// Check for valid access level
        /// </summary>
        /// <param name="right">required access level</param>
        /// <param name="checkAll">true -> every single access bit of "right" must be set in the current "val"</param>
        /// <returns></returns>
        public bool Check(AccessRight right, bool checkAll)
        {
            // A required value of None always passes, whatever val holds.
            bool rb = (right == AccessRight.None);
            if (!rb)
            {
                if (checkAll)
                {
                    // This is an exact equality test: with val = A | B and right = A, the check
                    // gives false.
                    rb = (val == right);
                }
                else
                {
                    // Any shared bit is enough: val = A and right = A | B gives true.
                    rb = ((val & right) != 0);
                }
            }
            return rb;
        }
    }

    /// <summary>
    /// Pairs a required access level with a current one held in its own RightManagementBase, and
    /// tests them with the any-bit rule.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class RightManagementChecker
    {
        AccessDisplayMode accessMode = AccessDisplayMode.Disable; // Hide or Disable

        RightManagementBase currentAccessLevel = new RightManagementBase();
        AccessRight requiredAccessLevel = AccessRight.None;

        public RightManagementChecker()
        {
        }  

        [System.ComponentModel.Browsable(true)]
        public AccessDisplayMode AccessMode
        {
            get
            {
                return accessMode;
            }
            set
            {
                accessMode = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public AccessRight CurrentAccessLevel
        {
            get
            {
                return currentAccessLevel.Val;
            }
            set
            {
                // Goes through to the owned RightManagementBase, so isValid always sees the latest
                // value.
                currentAccessLevel.Val = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public AccessRight RequiredAccessLevel
        {
            get
            {
                return requiredAccessLevel;
            }

            set
            {
                requiredAccessLevel = value;
            }
        }

        /// <summary>
        /// A required level of None always passes, as Check returns true for it.
        /// </summary>
        public bool isValid()
        {
            return currentAccessLevel.Check(requiredAccessLevel);
        }

        /// <summary>
        /// for a single task acces right check
        /// </summary>
        /// <param name="parAccessLevel"></param>
        /// <returns></returns>
        public bool isValid(AccessRight parAccessLevel)
        {
            return currentAccessLevel.Check(parAccessLevel);
        }

        public override string ToString()
        {
            // Returns empty text, so an expandable property row shows no summary for this object.
            return "";
        }
    }

    // *******************************************************************************
    // *******************************************************************************

    public class ThreadEx
    {
        /// <summary>
        /// The worker receives the ThreadEx itself, so it can read Data and Terminate on each call.
        /// </summary>
        public delegate void ThreadStartEx(object sender);

        // Server Thread
        protected bool terminate = false;
        /// <summary>
        /// Replaced by a new Thread on every successful Start, and null until the first one.
        /// </summary>
        protected Thread _Thread = null;
        protected ThreadStartEx _ThreadFct = null;
        /// <summary>
        /// Created anew on each Start. Run holds it while the loop runs, and ThreadExUtil.Stop
        /// opens it by name to wait for the end.
        /// </summary>
        private Mutex mutexRunning;
        private string mutexName;
        /// <summary>
        /// Starts signalled, so the loop runs at once. Suspend resets it and Resume sets it.
        /// </summary>
        private ManualResetEvent wait = new ManualResetEvent(true);
        private object data = null;

        // default true
        // for threads that need the cpu power, set the flag to false:
        private bool doSleep = true;
        /// <summary>
        /// Write-only. Set it to false to drop the 1 ms sleep after each call, so the loop calls
        /// the worker back to back.
        /// </summary>
        public bool DoSleep
        {
            set
            {
                doSleep = value;
            }
        }

        public ThreadEx(ThreadStartEx start)
        {
            _ThreadFct = start;
            terminate = false;
        }

        /// <summary>
        /// Starts a new thread only when none exists or the previous one has ended, and otherwise
        /// does nothing. Each new thread gets a fresh mutex name and a cleared terminate flag.
        /// </summary>
        public void Start()
        {
            if (_Thread == null || (_Thread != null && !_Thread.IsAlive))
            {
                DateTime dt = DateTime.Now;
                // The name joins the delegate's method text with the start time to seven
                // fractional digits, giving each start its own named mutex, which is exposed
                // through MutexName.
                mutexName = _ThreadFct.Method.ToString() + dt.ToString(" yyyy.MM.dd HH.mm.ss.FFFFFFF");
                mutexRunning = new Mutex(false, mutexName);
                terminate = false;
                _Thread = new Thread(new ThreadStart(Run));
                _Thread.Start();
            }
        }

        /// <summary>
        /// Reads _Thread directly, so it can be used only after Start.
        /// </summary>
        public string Name
        {
            get
            {
                return _Thread.Name;
            }
            set
            {
                _Thread.Name = value;
            }
        }

        public string MutexName
        {
            get
            {
                return mutexName;
            }
        }

        /// <summary>
        /// Takes effect before the next worker call, and a call already running finishes first.
        /// </summary>
        public void Resume()
        {
            wait.Set();
        }

        public void Suspend()
        {
            wait.Reset();
        }

        public Thread GetThread
        {
            get
            {
                return _Thread;
            }
        }

        /// <summary>
        /// The setter stores true whatever value is assigned. Only Start clears the flag again.
        /// </summary>
        public bool Terminate
        {
            get
            {
                return terminate;
            }
            set
            {
                terminate = true;
            }
        }

        /// <summary>
        /// Reports Unstarted before the first Start.
        /// </summary>
        public System.Threading.ThreadState State
        {
            get
            {
                if (_Thread != null)
                {
                    return _Thread.ThreadState;
                }
                return System.Threading.ThreadState.Unstarted;
            }
        }

        /// <summary>
        /// Before Start the getter returns Normal, and the setter does nothing because no thread
        /// exists yet.
        /// </summary>
        public System.Threading.ThreadPriority Priority
        {
            get
            {
                if (_Thread != null)
                {
                    return _Thread.Priority;
                }
                return ThreadPriority.Normal;
            }
            set
            {
                if (_Thread != null)
                {
                    _Thread.Priority = value;
                }
            }
        }

        /// <summary>
        /// Filled only by StartThread and otherwise null.
        /// </summary>
        public object Data
        {
            get
            {
                return data;
            }
        }

        protected void Run()
        {
            // Waits without a timeout. The mutex is new for each Start, so normally it is taken at
            // once and held until the finally block.
            mutexRunning.WaitOne(-1, true);

            try
            {
                try
                {
                    // The flag is checked once per iteration, before the wait. A Terminate that
                    // arrives while the thread is suspended still allows one more worker call
                    // after Resume.
                    while (!terminate)
                    {
                        try
                        {
                            if (_ThreadFct != null)
                            {
                                wait.WaitOne();
                                // Exceptions from the worker are swallowed by the catches below,
                                // so a failing call does not end the loop.
                                _ThreadFct(this);
                                if (doSleep)
                                {
                                    Thread.Sleep(1);
                                }
                            }
                        }
                        catch (ThreadAbortException)
                        { 
                        }
                        catch
                        {
                        }
                    }
                }
                catch (ThreadAbortException)
                { 
                }
                catch
                {
                }
            }
            finally
            {
                // Also reached after an abort, because ThreadAbortException is raised again at the
                // end of each catch. Releasing the mutex here is what lets ThreadExUtil.Stop see
                // that the thread has ended.
                mutexRunning.ReleaseMutex();
            }
        }

        // *******************************************************************************
        // *******************************************************************************

        public static void StartThread(ref ThreadEx parThread, ThreadStartEx parStart)
        {
            StartThread(ref parThread, parStart, null, ThreadPriority.Normal);
        }

        public static void StartThread(ref ThreadEx parThread, ThreadStartEx parStart, object data)
        {
            StartThread(ref parThread, parStart, data, ThreadPriority.Normal);
        }

        public static void StartThread(ref ThreadEx parThread, ThreadStartEx parStart, ThreadPriority priority)
        {
            StartThread(ref parThread, parStart, null, priority);
        }

        /// <summary>
        /// Always creates a new ThreadEx and overwrites the caller's reference without stopping the
        /// old one, so call StopThread first. Exceptions are swallowed, which can leave parThread
        /// assigned but not running.
        /// </summary>
        public static void StartThread(ref ThreadEx parThread, ThreadStartEx parStart, object data, ThreadPriority priority)
        {
            try
            {
                parThread = new ThreadEx(parStart);
                parThread.Priority = priority;
                parThread.data = data;
                parThread.Start();
            }
            catch (Exception)
            {
            }
        }

        public static void StopThread (ref ThreadEx parThread, object parLocker)
        {
            try
            {
                if (parThread != null)
                {

                    // Setting the flag under the caller's lock and pulsing wakes any worker
                    // waiting in Monitor.Wait on the same object, so it can see Terminate and
                    // leave.
                    lock (parLocker)
                    {
                        // concert risk!!! 
                        if (parThread != null)
                        {
                            parThread.Terminate = true;
                        }
                        Monitor.PulseAll(parLocker);
                    }

                    if (parThread != null)
                    {
                        // Gives the thread 200 ms to end on its own, then aborts it and waits up
                        // to another 200 ms.
                        ThreadExUtil.Stop(parThread, 200);
                    }
                    // Clears the caller's variable even when stopping failed.
                    parThread = null;
                }
            }
            catch
            {
            }
        }
    }
    // *******************************************************************************

    // helper class from THread and ThreadEx
    public static class ThreadExUtil
    {
        /// <summary>
        /// Opens the thread's running mutex by name and sets Terminate. If the mutex can be taken
        /// within the timeout, Run has left and released it. Otherwise the thread is aborted and
        /// the wait repeats, so the whole call can take up to twice the timeout.
        /// </summary>
        public static void Stop(ThreadEx thread, int timeout)
        {
            try
            {
                if (thread != null)
                {
                    // Terminate it softly
                    Mutex mutexRunning = new Mutex(false, thread.MutexName);
                    thread.Terminate = true;
                    if (mutexRunning.WaitOne(timeout, false))
                    {
                        // Released at once, because the mutex was taken only as a signal that the
                        // thread has ended.
                        mutexRunning.ReleaseMutex();
                    }
                    else
                    {
                        // Abort it
                        thread.GetThread.Abort();
                        // This second wait succeeds once the abort has carried Run into its
                        // finally block.
                        if (mutexRunning.WaitOne(timeout, false))
                        {
                            mutexRunning.ReleaseMutex();
                        }
                        else
                        {
                            //abortProblem
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }

    // *******************************************************************************
    // *******************************************************************************

    class UserManagement
    {
        /// <summary>
        /// Win32 logon call. On success it returns true and writes a logon handle into phToken.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ADVAPI32.DLL")]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        /// <summary>
        /// Returns true only when the Windows logon call accepts the credentials. Logon type 2 and
        /// provider 0 are passed as fixed numbers, the token is not used further, and any exception
        /// counts as failure.
        /// </summary>
        public static bool Check(string user, string domain, string password)
        {
            IntPtr token = new IntPtr(0);
            // An empty domain means the current user's domain. A null domain is passed through
            // unchanged.
            if (domain == "")
            {
                domain = Environment.UserDomainName;
            }

            try
            {
                return LogonUser(user, domain, password, 2, 0, out token);
            }
            catch
            {
                return false;
            }
        }
    }

    // *******************************************************************************
    // *******************************************************************************

    public class GraphUtil
    {
        /// <summary>
        /// Win32 call that fills the point with the cursor position in screen coordinates and
        /// returns false on failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
            public static extern bool GetCursorPos(ref System.Drawing.Point lpPoint);
    }

    // *******************************************************************************
    // *******************************************************************************
    public class StringUtil
    {
        /// <summary>
        /// Returns 0 for a null input, an input that is not Valid, or text that double.Parse
        /// rejects. double.Parse uses the current culture, unlike StringToDouble.
        /// </summary>
        public static double ValidStringToDoubleSimple(ValidString s)
        {
            double x = 0;

            if (s != null)
            {
                if (s.Valid)
                {
                    try
                    {
                        x = double.Parse(s.Text);
                    }
                    catch
                    {
                    }
                }
            }
            return x;
        }

        /// <summary>
        /// Hand-written parser that ignores culture. Both '.' and ',' start the fraction, and
        /// characters it does not recognise, such as spaces or units, are skipped. Example:
        /// "-1,5e2" sets the sign, builds 1.5, reads exponent 2 and returns -150. An empty string
        /// gives 0, and a null string throws.
        /// </summary>
        public static double StringToDouble(string s)
        {
            char[] text = s.ToCharArray();
            bool floatFlag = false;
            double floatMaster = 0.1;
            bool parsed = false;
            bool minusMantissa = false;
            bool expFlag = false;
            bool expMinus = false;
            double exp = 0;
            double erg = 0;

            for (int i = 0; i < text.Length; i++)
            {
                parsed = false;
                if (Char.IsNumber(text[i]))
                {
                    if (!expFlag)
                    {
                        if (floatFlag)
                        {
                            // Every digit after a separator, even one after a second separator,
                            // gets the next smaller weight, so "1.2.3" gives 1.23.
                            erg += Char.GetNumericValue(text[i]) * floatMaster;
                            floatMaster *= 0.1;
                        }
                        else
                        {
                            erg *= 10.0;
                            erg += Char.GetNumericValue(text[i]);
                        }
                    }
                    else
                    {
                        exp *= 10.0;
                        exp += Char.GetNumericValue(text[i]);
                    }
                    parsed = true;
                }

                if (!parsed)
                    if (text[i] == '.' || text[i] == ',')
                    {
                        floatFlag = true;
                        parsed = true;
                    }

                if (!parsed)
                    if (text[i] == '-')
                    {
                        if (!expFlag)
                        {
                            // A '-' counts only while the value read so far is still 0, so "5-3"
                            // gives 53, while "0-5" gives -5.
                            if (erg == 0)
                                minusMantissa = true;
                        }
                        else
                        {
                            if (exp == 0)
                                expMinus = true;
                        }

                        parsed = true;
                    }

                if (!parsed)
                    if (text[i] == 'e' || text[i] == 'E')
                    {
                        expFlag = true;
                        parsed = true;
                    }
            }

            // Exponents above 99 are ignored and leave the mantissa unscaled, so "1e120" gives 1.
            if (expFlag)
                if (exp >= 0 && exp <= 99.0)
                {
                    if (expMinus)
                        exp = -exp;
                    erg *= Math.Pow(10.0, exp);
                }

            if (minusMantissa)
                return -erg;

             return erg;
        }

        /// <summary>
        /// Builds an identifier-like name: letters, digits, '_' and '$' are kept, space, '-' and
        /// '.' become '_', and everything else is dropped. Example: "a b.c-d!" gives "a_b_c_d".
        /// Null gives "".
        /// </summary>
        public static string Cleanup (string parStr)
        {
            StringBuilder sb = new StringBuilder("");
            if (parStr != null)
            {
                foreach(char c in parStr)
                {
                    if (Char.IsLetterOrDigit(c) || c == '_' || c == '$')
                    {
                        sb.Append(c);
                    }
                    else switch (c) 
                    {
                        case ' ':
                        case '-':
                        case '.':
                            sb.Append('_');
                            break;
                        }
                    }
             }
            return sb.ToString();
        }

        public static double ProzentStringToDouble(string text, bool flagLimit)
        {
            string str = "%";
            // Trim removes '%' from both ends only. Spaces are left in place, and StringToDouble
            // skips them.
            string replaced = text.Trim(str.ToCharArray());
            double erg;
            try
            {
                erg = StringToDouble(replaced);

                // With the limit on, the value is clamped to 0 to 100, so "150 %" gives 100.
                if (flagLimit && erg < 0)
                    erg = 0;

                if (flagLimit && erg > 100)
                    erg = 100;

                return erg;
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// The "0x" prefix is optional and ignores case. Each later character shifts the result
        /// left by 4 bits, so "0x1A" gives 26. A non-hex character still shifts and adds 0, so "1G"
        /// gives 16, and past eight digits the high digits are shifted out.
        /// </summary>
        public static uint HexStringToUInt32(string s)
        {
            uint erg = 0;

            // searh 0x
            int start = 0;

            if (s.StartsWith("0x",StringComparison.OrdinalIgnoreCase))
            {
                start = 2;
            }

            erg = 0;
            for (int i = start; i < s.Length; i++)
            {   
                erg <<= 4;
                if (s[i] >= '0' && s[i] <= '9')
                    // 0 is 48 in ascii
                    erg +=(byte)(s[i] - '0'); // = 48;

                else if (s[i] >= 'a' && s[i] <='f')
                    // a is 10 in hex, not 97
                {
                    erg += (byte)(s[i] - 97);
                    erg += 10;
                }
                else
                {
                    if (s[i] >= 'A' && s[i] <= 'F')
                    {
                        erg += (byte)(s[i] - 65);
                        erg += 10;
                    }
                }
             }
            return erg;
        }

        public static string DoubleToProzentString(double d, byte decimals)
        {
            // Math.Round rounds halves to the nearest even value, and the number is formatted in
            // the current culture, so 12.345 with 1 decimal gives "12.3 %" or "12,3 %".
            return (Math.Round(d, decimals) + " %");
        }

        public static double TimeDelayStringToDouble(string text)
        {
            string str = "s";
            // Only a lowercase 's' is trimmed. An uppercase 'S' is then skipped by StringToDouble,
            // so "5 S" still gives 5.
            string replaced = text.Trim(str.ToCharArray());
            double erg;
            try
            {
                erg = StringToDouble(replaced);

                return erg;
            }
            catch
            {
            }
            return 0;
        }

        public static string DoubleToTimeDelayString(double d)
        {
            // Halves round to even, so 2.5 gives "2 s".
            return (Math.Round(d, 0) + " s");
        }

        /// <summary>
        /// Only an uppercase 'K' is trimmed. With the limit on, the value is clamped to 15 to
        /// 1,000,000, and 5000 is the fallback when parsing throws.
        /// </summary>
        public static double ColourTemperaturStringToDouble(string text, bool flagLimit)
        {
            string str = "K";
            string replaced = text.Trim(str.ToCharArray());
            double erg;
            try
            {
                erg = StringToDouble(replaced);

                if (flagLimit && erg < 15.0) erg = 15.0;
                if (flagLimit && erg > 1000000.0) erg = 1000000.0;

                return erg;
            }
            catch
            {
            }
            return 5000.0;
        }

        public static string DoubleToColourTemperaturString(double d)
        {
            return (Math.Round(d, 0) + " K");
        }

        /// <summary>
        /// Converts mired to kelvin as 1,000,000 / mirek, so 250 gives "4000 K".
        /// </summary>
        public static string DoubleMirekToColourTemperaturString(double mirek)
        {
            double d = Math.Round(1000000.0 / mirek, 0);
            return (Math.Round(d, 0) + " K");
        }

        public static double IntensityStringToDouble(string text)
        {
            string str = "luxLUX";
            // Each of the characters l, u, x, L, U and X is trimmed from both ends, so "350 Lux"
            // gives 350. Negative results give 0.
            string replaced = text.Trim(str.ToCharArray());
            double erg;
            try
            {
                erg = StringToDouble(replaced);

                if (erg >= 0)
                {
                    return erg;
                }

            }
            catch
            {
            }
            return 0;
        }

        public static string DoubleToIntensityString(double d)
        {
            return (Math.Round(d, 0) + " lux");
        }

        public static int StringToInt(string s)
        {
            // Halves round to even, so "2.5" gives 2 and "3.5" gives 4.
            return (int)Math.Round(StringToDouble(s), 0);
        }

        public static byte StringToByte (string s)
        {
            // Clamps to 0 to 255 before rounding: "300" gives 255, "-4" gives 0 and "254.6" gives
            // 255.
            double erg = StringToDouble (s);
            if (erg > 255.0)
                erg = 255;

            if (erg < 0.0)
                erg = 0;

            return (byte)Math.Round(erg, 0);
        }

        /// <summary>
        /// Writes value only when every character is a digit. "12.5" and "-1" are refused, while an
        /// empty string passes and writes 0.
        /// </summary>
        public static bool StringToByte(string s, ref byte value)
        {
            if (IfStringNumericNumber(s))
            {
                value = StringToByte(s);
                return true;
            }
            return false;
        }

        public static bool IfStringNumericNumber (string s)
        {
            char[] text = s.ToCharArray();
            for (int i = 0; i < text.Length; i++)
            {
                // A '\0' character ends the check early, and anything after it is not examined.
                if (text[i] == 0) // end of string
                {
                    break;
                }
                if (!Char.IsNumber(text[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public static string RemoveSpace(string s)
        {
            // Replaces each space with '_' in place, so the length never changes. Other whitespace
            // is kept.
            char[] erg = s.ToCharArray();
            int fp = 0;
            foreach (char c in erg)
            {
                if (c == ' ') erg[fp] = '_';
                fp++;
            }

            return new string(erg);
        }

        /// <summary>
        /// Strips leading whitespace, returns the text up to the first space, and leaves in s what
        /// follows that one space without trimming it. Example: "  ab  cd" returns "ab" and leaves
        /// " cd". Text with no space is returned whole, and s becomes "".
        /// </summary>
        public static string StringSpaceCutNoTrim(ref string s)
        {
            s = s.TrimStart();
            int index = s.IndexOf(' ');
            string r;
            if (index > 0)
            {
                r = s.Substring(0, index);
                if (index < s.Length - 1)
                {
                    s = s.Substring(index + 1);
                }
                else s = "";
            }
            else
            {
                r = s;
                s = "";
            }
            return r;
        }

        public static string StringSpaceCut(ref string s)
        {
            // Same split as StringSpaceCutNoTrim, but the remainder is trimmed at the start too,
            // so "  ab  cd" leaves "cd". Tabs do not split a word.
            s = s.TrimStart();
            int index = s.IndexOf(' ');
            string r;
            if (index > 0)
            {
                r = s.Substring(0, index);
                if (index < s.Length - 1)
                {
                    s = s.Substring(index + 1);
                    s = s.TrimStart();
                }
                else s = "";
            }
            else
            {
                r = s;
                s = "";
            }
            return r;
        }

        /// <summary>
        /// Writes uppercase hex without padding, each value followed by ", ", the last one
        /// included: {0x0A, 0xFF} gives "A, FF, ".
        /// </summary>
        public static string ByteArrayToString(byte[] byteArray, int startIndex)
        {
            StringBuilder s = new StringBuilder();
            byte b;
            for (int i = startIndex; i < byteArray.Length; i++)
            {
                b = byteArray[i];
                s.Append(b.ToString("X"));
                s.Append(", ");
            }
            return s.ToString();
        }

        /// <summary>
        /// Builds a hex dump of 16 values per line, each line followed by its character column. The
        /// first header always reads 0x0000, and later headers show the absolute index.
        /// </summary>
        public static string ByteArrayToStringDump(byte[] byteArray, int startIndex)
        {
            StringBuilder s = new StringBuilder();
            StringBuilder s2 = new StringBuilder();
            byte b;
            char cr = '\r';
            char nl = '\n';

            s.Append("0x0000: ");
            for (int i = startIndex; i < byteArray.Length; i++)
            {
                b = byteArray[i];
                s.Append(b.ToString("X2"));
                // Bytes above decimal 20 are shown as their character, and all others as '.'.
                if (b > 20)
                {
                    s2.Append((char)(b));
                }
                else
                {
                    s2.Append('.');
                }

                // Lines break on the absolute index, at i = 15, 31 and so on, so a startIndex that
                // is not a multiple of 16 gives a short first line.
                if ((i & 0x0f) == 0x0f)
                {
                    s.Append("     ");
                    s.Append(s2.ToString());
                    s2 = new StringBuilder();
                    s.Append(cr);
                    s.Append(nl);

                    if (byteArray.Length > i+1)
                    {
                        s.Append("0x");
                        s.Append((i + 1).ToString("X4"));
                        s.Append(": ");
                    }
                }
                else
                {
                    s.Append(", ");
                }
            }

            if (s2.Length > 0)
            {
                // Pads a partial last line so its character column lines up, adding four spaces
                // for each missing value.
                for (byte i = 0; i < 15 - s2.Length; i++)
                {
                    s.Append("    ");
                }
                s.Append("      ");
                s.Append(s2.ToString());
            }

            return s.ToString();
        }

        public static bool StringToIpAddress(string s, ref byte[] ip)
        {
            string[] sIp = s.Split('.');
            if (sIp == null || sIp.Length != 4)
            {
                return false;
            }

            ip = new byte[4];
            for (byte i = 0; i < 4; i++)
            {
                try
                {
                    ip[i] = byte.Parse(sIp[i]);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        public static uint StringToIpAddressNumber(string s)
        {
            byte[] ip = new byte[4];
            if (StringToIpAddress(s, ref ip))
            {
                uint ergNumber = ip[3];
                ergNumber |= ((uint)ip[2]) << 8;
                ergNumber |= ((uint)ip[1]) << 16;
                ergNumber |= ((uint)ip[0]) << 24;
                return ergNumber;
            }
            return 0;
        }

        public static bool StringToIpAddressInvert(string s, ref byte[] ip)
        {
            string[] sIp = s.Split('.');
            if (sIp == null || sIp.Length != 4)
            {
                return false;
            }

            ip = new byte[4];
            for (byte i = 0; i < 4; i++)
            {
                try
                {
                    ip[i] = byte.Parse(sIp[3 - i]);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        public static string NumberToIpAddressString(uint parIpNumber)
        {
            byte[] ip = new byte[4];

            for (int i = 3; i >= 0; i--)
            {
                ip[i] = (byte)(0xff & parIpNumber);
                parIpNumber >>= 8;
            }

            return ip[0].ToString() + "." + ip[1].ToString() + "." + ip[2].ToString() + "." + ip[3].ToString();
        }

        public static string MakeSpace(byte count)
        {
            StringBuilder s = new StringBuilder();

            for (byte i = 0; i < count; i++)
            {
                s.Append(" ");
            }
            return s.ToString();
        }

        /// <summary>
        /// Accepts only "text_number" with exactly one '_', text matched ignoring case, and a
        /// number from 0 to 255. "DI_12" with "di" gives 12, while "DI_300" or "DI_1_2" give false.
        /// On failure index is left unchanged.
        /// </summary>
        public static bool AnalyseConstDI(string name, string text, ref byte index)
        {
            string[] parts = name.Split('_');
            if (parts.Length != 2) return false;
            if (String.Compare(parts[0], text, true) != 0) return false;
            try
            {
                index = byte.Parse(parts[1]);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }



    /// <summary>
    /// Keeps strings that are unique ignoring case, using a linear search on each Add. The list is
    /// public, so adding to it directly skips that check.
    /// </summary>
    public class StringContainer
    {
        public List<string> data = new List<string>();


        public int Count
        {
            get
            {
                return data.Count;
            }
        }

        public bool Add(string s)
        {
            // Returns false for null and for duplicates such as "Abc" after "abc".
            if (Exist(s) == false)
            {
                data.Add(s);
                return true;
            }
            return false;
        }

        /// <summary>
        /// true -> null string or already contained
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public bool Exist(string s)
        {
            if (s == null)
            {
                return true;
            }

            foreach (string ns in data)
            {
                if (String.Compare(ns, s, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// List of id/text pairs with ids that are unique ignoring case. Null ids are refused, and text
    /// may be null.
    /// </summary>
    public class DoubleStringContainer
    {
        private List<DoubleString> data = new List<DoubleString>();

        public int Count
        {
            get
            {
                return data.Count;
            }
        }

        public bool Add(string id, string text)
        {
            if (Exist(id) == false)
            {
                data.Add(new DoubleString(id, text));
                return true;
            }
            return false;
        }

        /// <summary>
        /// true -> null id or already contained
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public bool Exist(string s)
        {
            if (s == null)
            {
                return true;
            }

            foreach (DoubleString ds in data)
            {
                if (String.Compare(ds.id, s, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public bool GetItem(int index, ref string id, ref string text)
        {
            // Only the upper bound is tested before indexing.
            if (index < data.Count)
            {
                DoubleString ds = data[index];
                id = ds.id;
                text = ds.text;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Returns "" for an unknown id, which cannot be told apart from an entry stored with empty
        /// text.
        /// </summary>
        public string GetItem(string id)
        {

            foreach (DoubleString ds in data)
            {
                if (String.Compare(ds.id, id, true) == 0)
                {
                    return ds.text;
                }
            }
            return "";
        }

        public void Clear()
        {
            data.Clear();
        }

        /// <summary>
        /// Plain pair of public fields, with no checks or copying.
        /// </summary>
        public class DoubleString
        {
            public string id;
            public string text;

            public DoubleString(string id, string text)
            {
                this.id = id;
                this.text = text;
            }
        }

    }

    // *******************************************************************************
    // *******************************************************************************

    public class KeyUtil
    {
        /// <summary>
        /// Lets through top-row digits, keypad digits, Back and Delete, but only without Alt or
        /// Ctrl. Shift is not checked, so Shift+1 also passes.
        /// </summary>
        public static bool UtilCheckNumeric(System.Windows.Forms.KeyEventArgs e)
        {
            if ((((e.KeyCode >= System.Windows.Forms.Keys.D0) && (e.KeyCode <= System.Windows.Forms.Keys.D9)) || ((e.KeyCode >= System.Windows.Forms.Keys.NumPad0) && (e.KeyCode <= System.Windows.Forms.Keys.NumPad9)) || (e.KeyCode == System.Windows.Forms.Keys.Back) || (e.KeyCode == System.Windows.Forms.Keys.Delete)) && (e.Alt == false) && (e.Control == false))
                return true;

            return false;
        }

        /// <summary>
        /// Same as UtilCheckNumeric, plus the letter keys A to F, with or without Shift.
        /// </summary>
        public static bool UtilCheckHex(System.Windows.Forms.KeyEventArgs e)
        {
            if ((((e.KeyCode >= System.Windows.Forms.Keys.D0) && (e.KeyCode <= System.Windows.Forms.Keys.D9)) || ((e.KeyCode >= System.Windows.Forms.Keys.NumPad0) && (e.KeyCode <= System.Windows.Forms.Keys.NumPad9)) || ((e.KeyCode >= System.Windows.Forms.Keys.A) && (e.KeyCode <= System.Windows.Forms.Keys.F)) || (e.KeyCode == System.Windows.Forms.Keys.Back) || (e.KeyCode == System.Windows.Forms.Keys.Delete)) && (e.Alt == false) && (e.Control == false))
                return true;

            return false;
        }
    }
}

/*
 * Acts as a static hub that sends each protocol item to a CSV log file and to in-memory
 * containers. Add first writes to the logbook, which is created on the first loggable item. It
 * then stores separately built copies in protocolContainer and, when set, protocolMirror. The
 * DaliUnit overloads store an item in the unit's own container instead when the unit is
 * registered.
 */
using System;
using Common;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using static Common.Interfaces.LogbookTypes;
using DaliCommunication;

namespace Common
{
	public class ProtocolCenter
	{
		#region Properties

		/// <summary>
		/// Set by the static constructor; assigning LogFile disposes the open logbook, so the next
		/// logged item opens a logbook on the new path.
		/// </summary>
		private static string logFile = "";
		public static string LogFile
		{
			get { return logFile; }
			set 
			{
				if (logbook != null)
				{
					logbook.Dispose();
					logbook = null;
				}
				logFile = value;
			}
		}

		#endregion

		//---------------------------------------------
		public static ProtocolContainer protocolContainer = new ProtocolContainer();
		/// <summary>
		/// Optional second container that gets its own copy of every item passed through the
		/// central Add.
		/// </summary>
		public static ProtocolContainer protocolMirror = null;

		private static AppLogbook logbook = null;

		//---------------------------------------------
		static ProtocolCenter()
		{
			// Places the log in the temp folder, named after the product and the start time in
			// yyyy_MM_dd-HH_mm_ss form.
			logFile = Path.Combine(Path.GetTempPath(), String.Format("{0}_{1}_Log.csv", Application.ProductName, DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss")));
		}

		//---------------------------------------------
		// Public Methods
		//---------------------------------------------
		// Base
		//---------------------------------------------
		public static void Terminate()
		{
			// Disposal errors are swallowed so that shutdown continues.
			try
			{
				if (ProtocolCenter.logbook != null)
				{
					ProtocolCenter.logbook.Dispose();
				}
			}
			catch (Exception) { }
		}

		//---------------------------------------------
		public static void Add(ProtocolItem pi)
		{
			// Logging uses the caller's item, while each container gets a separate copy from the
			// copy constructor, which resolves the texts through Resource.GetString.
			AddLog(pi);

			protocolContainer.Add(new ProtocolItem(pi));
			if (null != protocolMirror)
			{
				protocolMirror.Add(new ProtocolItem(pi));
			}
		}

		//---------------------------------------------
		public static void Add(RaiseCategory parType, Logging parLogging, string parTxt, EventHandler quitNotification)
		{
			Add(parType, parLogging, parTxt, String.Empty, quitNotification);
		}

		public static void Add(RaiseCategory parType, Logging parLogging, string parTxt, string parTxtAdditional, EventHandler quitNotification)
		{
			// Only ERROR and WARNING keep the quit notification; other categories drop it.
			List<RaiseCategory> ec = new List<RaiseCategory>(new RaiseCategory[] { RaiseCategory.ERROR, RaiseCategory.WARNING });
			if (ec.Contains(parType))
			{
				ProtocolItem pi = new ProtocolItem(parType, parLogging, null, parTxt, parTxtAdditional, quitNotification);
				ProtocolCenter.Add(pi);
			}
			else
			{
				ProtocolItem pi = new ProtocolItem(parType, parLogging, null, parTxt, parTxtAdditional);
				ProtocolCenter.Add(pi);
			}
		}

		public static void Add(RaiseCategory parType, Logging parLogging, string parTxt)
		{
			ProtocolItem pi = new ProtocolItem(parType, parLogging, null, parTxt);
			ProtocolCenter.Add(pi);
		}

		public static void Add(RaiseCategory parType, Logging parLogging, string parTxt, string parTxtAdditional)
		{
			ProtocolItem pi = new ProtocolItem(parType, parLogging, null, parTxt, parTxtAdditional);
			ProtocolCenter.Add(pi);
		}

		public static void Add(RaiseCategory parType, Logging parLogging, string source, string parTxt, string parTxtAdditional)
		{
			ProtocolItem pi = new ProtocolItem(parType, parLogging, source, parTxt, parTxtAdditional);
			ProtocolCenter.Add(pi);
		}

		public static void Add(RaiseCategory parType, Logging parLogging, System.Exception parException)
		{
			// Only the exception's Message is kept as the text.
			ProtocolItem pi = new ProtocolItem(parType, parLogging, null, parException.Message);
			ProtocolCenter.Add(pi);
		}

		public static void Add(RaiseCategory parType, Logging parLogging, System.Exception parException, string parTxtAdditional)
		{
			ProtocolItem pi = new ProtocolItem(parType, parLogging, null, parException.Message, parTxtAdditional);
			ProtocolCenter.Add(pi);
		}

		// Methods / Logging
		//---------------------------------------------
		private static void AddLog(ProtocolItem pi)
		{
			bool doLog = true;
			try
			{

				if (pi != null)
				{
					// The FILE flag must be set in loggingType, and DEBUG items are skipped
					// whatever their flags.
					if ((pi.loggingType & Logging.FILE) != Logging.FILE)
					{
						doLog = false;
					}
					if (pi.protocolType == RaiseCategory.DEBUG)
					{
						doLog = false;
					}
					if (doLog == true)
					{
						if (ProtocolCenter.logbook == null)
						{
							// Creates the log folder if needed before the logbook is first
							// initialized.
							string strLogPath = System.IO.Path.GetDirectoryName(logFile);
							if (!System.IO.Directory.Exists(strLogPath))
							{
								System.IO.Directory.CreateDirectory(strLogPath);
							}

							ProtocolCenter.logbook = new AppLogbook();
							ProtocolCenter.logbook.Initialize(logFile);
						}
						// The additional text is appended after " - " only when it is non-empty.
						if (pi.textAdditional != null && pi.textAdditional.Length > 0)
						{
							ProtocolCenter.logbook.Log(pi.text + " - " + pi.textAdditional, pi.timeStamp, pi.protocolType, Logging.FILE);
						}
						else
						{
							ProtocolCenter.logbook.Log(pi.text, pi.timeStamp, pi.protocolType, Logging.FILE);
						}
					}
				}
				
			}
			catch (Exception)
			{
			}
		}

		// Methods with daliUnit: put the protocol item into the protocol container of the DaliUnit.
		//---------------------------------------------
		public static void Add(DaliUnit_Base daliUnit, RaiseCategory parType, Logging parLogging, string parSource, string parTxt)
		{
			Add(daliUnit, parType, parLogging, parSource, parTxt, null);
		}

		//---------------------------------------------
		public static void Add(DaliUnit_Base daliUnit, RaiseCategory parType, Logging parLogging, string parSource, string parTxt, string parTxtAdditional)
		{
			// A unit found by reference in DaliUnitCenter.daliUnitContainer takes the item into
			// its own container without file logging or resource lookup, and the method returns.
			// If that unit is not a DaliUnit_BaseExtended, the item is stored nowhere. A null or
			// unregistered unit sends the item to the central Add.
			ProtocolItem pi = new ProtocolItem(parType, parLogging, parSource, parTxt, parTxtAdditional);
			if (daliUnit != null)
			{
				foreach (DaliUnit_Base item in DaliUnitCenter.daliUnitContainer)
				{
					if ((object)item == (object)daliUnit)
					{
						DaliUnit_BaseExtended ebe = daliUnit as DaliUnit_BaseExtended;
						if (ebe != null)
						{
							ebe.protocolContainer.Add(pi);
						}
						return;
					}
				}
			}

			Add(pi);
		}
	}
}

using System;
using System.IO;
using System.Threading;
using DaliCommunication.Adapter;
using Common;
using DaliUnit;
using DaliUnit.Magic;
using DaliUnit.Professional;

namespace DaliCommunication
{
	/// <summary>
	/// Basic class of the DaliDisplayUnit
	/// </summary>
	public class DaliUnit_Base : Element
	{
		/// <summary>
		/// enumaration
		/// </summary>
		public enum Unit_Type {None=0, CnDaliMagic=0x0001, Magic=0x0049,
			/// <summary>
			/// The values are fixed unit type numbers; they are not flags and not a sequence, so
			/// new members need their own number.
			/// </summary>
			CnDaliProCont4Solrodor=0x0002,CnDaliProCont4Rtc=0x0003,
			ProfessionalMini=0x4001, Professional=0x0048,
		}

		/// <summary>
		/// the event generate the adapter after any receive of the text messages see the protocol of adapter
		/// </summary>
		private TextMessageReceiveEventHandler		onReceiveTextMessage;

		/// <summary>
		/// the communication adapter of the unit
		/// </summary>
		public DaliCommunication.Adapter.Adapter_Base adapter
		{
			get {return adapter_;} 
			set {adapter_ = value;}
		}
		/// <summary>
		/// the member implementation
		/// </summary>
		public Adapter.Adapter_Base adapter_ = null;

		/// <summary>
		/// number of ports of the unit
		/// </summary>
		public virtual byte	 PortSize
		{
			get {return 0;}
		}

		/// <summary>
		/// number of relays of the unit
		/// </summary>
		public virtual byte	 RelaySize
		{
			get {return 0;}
		}



		/// <summary>
		/// These stay null until BaseInit creates them; daliPortContainer is not created in this
		/// class, so every use checks it for null.
		/// </summary>
		public DaliPortContainer   daliPortContainer = null;
		public DaliItemContainer	daliItemContainer = null;
		public DaliUnitProperties	daliUnitProperties = null;
		public DataChangeLog		dataChangeLog = null;
		public OptionData optionData = null;
		
		/// <summary>
		/// Returns an empty ValidString before BaseInit so that callers such as Equals never get
		/// null.
		/// </summary>
		public ValidString DaliUnitSerialNumber
		{
			get
			{
				if(null != daliUnitProperties)
				{
					return daliUnitProperties.serialNumber;
				}
				else
				{
					return new ValidString();
				}
			}
		}

		/// <summary>
		/// start the event list player
		/// </summary>
		/// <returns>true started</returns>
		public virtual bool StartEventListPlayer()
		{
			return true;
		}
		/// <summary>
		/// stop the event list player
		/// </summary>
		/// <param name="parPassword">password for stopping</param>
		/// <param name="parPasswordRequired">true a password is required</param>
		/// <returns>true stopped</returns>
		public virtual bool StopEventListPlayer(string parPassword, ref bool parPasswordRequired)
		{
			parPasswordRequired = false;
			return true;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public DaliUnit_Base()
		{
			xmlName = "DaliUnit_Base";
			name    = "DaliUnit_Base";
		}
		/// <summary>
		/// Set by propertiesRead and Terminate and reset by Open before each wait.
		/// </summary>
		private ManualResetEvent eventFinishOpen = new ManualResetEvent(false);
		/// <summary>
		/// handler for sign all messages are readed
		/// </summary>
		private void propertiesRead()
		{
			// ended call the unsubscribe the method
			daliUnitProperties.daliUnitPropertiesReadFinishHandler -= propertiesRead;
			// signal the wait condition
			eventFinishOpen.Set();
		}
		/// <summary>
		/// open the communication adapter
		/// </summary>
		/// <returns>true open successfull</returns>
		public bool Open()
		{
			return Open(false);
		}
		/// <summary>
		/// timeout at opening
		/// </summary>
		private const int TIMEOUT = 10000;
		/// <summary>
		/// open the communication adapter
		/// </summary>
		/// <param name="wait">wait for read all property until the open function end, else the address found event can generate before read all properties</param>
		/// <returns>true open successfull</returns>
		public bool Open(bool wait)
		{
			bool back = true;
			if(null != adapter)
			{
				// Without wait the method returns as soon as the adapter opens, so events may
				// arrive before all properties are read.
				back = adapter.Open();
				if(wait)
				{
					// The handler is subscribed only after the adapter opened; a read that
					// finishes before this line is not seen and the wait ends by timeout.
					if(back && null != daliUnitProperties)
					{
						// clear an earlier signal before waiting again
						eventFinishOpen.Reset();
						// subscribe the signal for all properties are readed
						daliUnitProperties.daliUnitPropertiesReadFinishHandler += propertiesRead;
						// wait for finish of setting or 10s tiomeout
						back = (WaitHandle.WaitAny(new WaitHandle[]{eventFinishOpen},TIMEOUT) != WaitHandle.WaitTimeout);
					}
				}
			}
			return back;
		}

		public virtual void BaseInit()
		{
			// The derived type picks the properties class; the Magic check comes first so that
			// test decides when a type matches more than one.
			daliUnitProperties = this is DaliUnit.Magic.DaliUnit_Magic ? new DaliMagicProperties(this) :
				this is DaliUnit.Professional.DaliUnit_Professional_4P_4R ? new DaliProfessional_4P_4RProperties(this) : new DaliUnitProperties(this);

			// add the container of unit properties
			Add(daliUnitProperties);

			// create fix container for some connections of the unit
			daliItemContainer = new DaliItemContainer();
			// add the items container, only change element by the item with ammount shall be shown
			Add(daliItemContainer,TypeMessageFilter.Nothing);

			// add the changeLog
			dataChangeLog = new DataChangeLog();
			Add(dataChangeLog);

			// option data
			optionData = new OptionData(this);
			Add(optionData);

			generateToStringMessageWithCountChange = true;
		}

		/// <summary>
		/// inializations for DataItemDescriptorList for fast use dynamic lists
		/// </summary>
		public static void InitClass()
		{
			// Builds the shared list once; the static field is shared by all instances and the
			// check is not guarded by a lock.
			if(null == dataItemList)
			{
				// need of initialations
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor(ConstDI.ToString	,350));
				dataItemList.list.Add(new DataItemDiscriptor(ConstDI.Titel		,150));
			}
		}

		protected static DataItemDiscriptorList dataItemList = null;
		
		/// <summary>
		/// create a data item discrition list about data, that shall(can) be shown 
		/// </summary>
		/// <param name="list"> the result list</param>
		/// <param name="onlyDefault"> only the normal default items shall be shown</param>
		/// <param name="deep">the maximum shall be shown</param>
		/// <param name="deepMax">the maximum deep</param>
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list,bool onlyDefault, int deep, int deepMax)
		{
			// Adds items only for a depth from 1 up to deepMax; 0 or less adds nothing.
			if(deep <= deepMax && deep > 0)
			{
				if(null == dataItemList)
				{
					InitClass();
				}
				list.AddList(dataItemList);
			}
		}
		/// <summary>
		/// get the list of data items for a column os ListView
		/// </summary>
		/// <param name="discriptor">description of the item</param>
		/// <returns>stringobject for showing</returns>
		public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			string iD  = discriptor.Name;
			switch(iD)
			{
				case "adapter" :
					if(null != adapter)
					{
						return new StringObject(adapter.Name);
					}
					return new StringObject("-");
			}
			return base.GetDataItemStringObject(discriptor);
		}
		/// <summary>
		/// dummy
		/// </summary>
		/// <returns>string message who's need</returns>
		public override string ToString()
		{
			return "Nur eine leere Basisklasse";
		}
		/// <summary>
		/// the unit is connected by an online adapter
		/// </summary>
		/// <returns>true online</returns>
		public bool IsOnline()
		{
			bool back = false;
			if(null != adapter)
			{
				// Online only if the flag is both valid and true, so an unknown state counts as
				// offline.
				back = adapter.isOnline.Valid && adapter.isOnline.Wert;
			}
			return back;
		}
		/// <summary>
		/// make a test about version soe the unit hardware and firmware is the right
		/// </summary>
		/// <param name="parErrorTxtId">id of the resource string shown in the error message container</param>
		/// <param name="parVersion">formated version string on error</param>
		/// <returns>false unknown versions</returns>
		public bool isRequiredVersion(ref string parErrorTxtId, ref string parVersion)
		{
			// When offline or without properties the check passes and the error id stays empty.
			bool vers = true;
			parErrorTxtId = "";
			if(this.IsOnline())
			{
				if(this.daliUnitProperties != null)
				{
					vers = this.daliUnitProperties.isRequiredVersion(ref parErrorTxtId, ref parVersion);
				}
			}
			return vers;
		}
		/// <summary>
		/// setting a adapter
		/// </summary>
		/// <param name="adapter">new adapter</param>
		public virtual void SetAdapter(Adapter.Adapter_Base adapter)
		{
			// first remove the old adapter
			if(null != this.adapter)
			{
				// The old adapter is closed and terminated before the new one is added.
				RemoveAdapter();
			}
			
			// set the new adapter
			if(null != adapter)
			{
				// add the adapter in the element tree
				Add(adapter,TypeMessageFilter.OnlyChangeElement);
				// set the parent of the adapter
				adapter.SetDaliUnit(this);
				// set adapter into containers
				if(null != daliPortContainer)
				{
					daliPortContainer.SetAdapter(adapter);
				}
				if(adapter.titel.Valid)
				{
					// The unit takes the adapter title, or clears its own when the adapter has
					// none.
					this.titel.ValidText = adapter.titel.Text;
				}else
				{
					this.titel.Clear();
				}
			}
			// save the reference
			this.adapter = adapter;
		}
		/// <summary>
		/// remove the communination adapter in the unit
		/// </summary>
		public virtual void RemoveAdapter()
		{
			if(null != adapter)
			{
				// closing the connection
				adapter.Close();

				// remove from the element tree
				Delete(adapter);
				// Terminated after it leaves the element tree.
				adapter.AdapterTerminate();

				// delete adapter from containers
				if(null != daliPortContainer)
				{
					daliPortContainer.SetAdapter(null);
				}

				// delete adapter reference
				adapter = null;
			}
		}
		/// <summary>
		/// the event generate the adapter after reception of an message see the protocol of adapter
		/// </summary>
		public event TextMessageReceiveEventHandler	OnReceiveTextMessage
		{
			add {onReceiveTextMessage += value;}
			remove {onReceiveTextMessage -= value;}
		}
		/// <summary>
		/// the message from the adapter connected with the unit
		/// </summary>
		/// <param name="text"></param>
		public virtual void ReceiveTextMessage(string text)
		{
			if(null != this.onReceiveTextMessage)
			{
				onReceiveTextMessage(text);
			}
		}
		/// <summary>
		/// the unit is now online and can be communicated with
		/// </summary>
		public virtual void GoOnline()
		{
			if(daliPortContainer != null)
			{
				daliPortContainer.GoOnline();
			}

			// minimun time between test connections
			Thread.Sleep(10);

			if(daliUnitProperties != null)
			{
				daliUnitProperties.GoOnline();
			}
		}
		/// <summary>
		/// the unit is now offline, only start the procedure of detection again
		/// </summary>
		public virtual void GoOffline()
		{
			if(this.daliUnitProperties != null)
			{
				this.daliUnitProperties.GoOffline();
			}
			
			if(this.daliPortContainer != null)
			{
				this.daliPortContainer.GoOffline();
			}

			// The unit is taken out of its container last, after properties and ports went
			// offline.
			DaliUnitContainer unitContainer = UserGetElementByXmlName("DaliUnitContainer") as DaliUnitContainer;

			if(unitContainer != null)
			{
				unitContainer.GoOffline(this);
			}
		}

		/// <summary>
		/// a dummy
		/// </summary>
		public virtual void ClearCommunication()
		{
		}
		/// <summary>
		/// prepare an terminating of operation
		/// </summary>
		public virtual void Terminate()
		{
			// Sets the event so that a thread waiting in Open returns at once.
			eventFinishOpen.Set();
			// close the adapter connection
			if(adapter != null)
			{
				adapter.Close();
			}
			if(optionData != null)
			{
				optionData.Terminate();
			}
		}

		//-----------------------------------------------
		// general DA-LIGHT-BUS values 
		//-----------------------------------------------
		public virtual int VolatileVariableCount
		{
			get {return 200;}
		}
		public virtual int PersitentVariableCount
		{
			get {return 100;}
		}
		public virtual int EventListCount
		{
			get {return 200;}
		}
		public virtual int StepCount
		{
			get {return 3000;}
		}
		//----------------------------------------
		/// <summary>
		/// write a xml document out of class
		/// </summary>
		/// <param name="writer">produced result</param>
		public override void WriteXml(XmlWriter writer)
		{
			// Without an adapter nothing is written, not even the element.
			if(adapter == null)
			{
				// ignore any production
				return;
			}
			writer.Xml.WriteStartElement(xmlName);
			daliUnitProperties.WriteXml(writer);
			writer.Xml.WriteEndElement();
		}
		/// <summary>
		/// the basic compare check if the compared type is the same and the name and serialnumber are the same
		/// </summary>
		/// <param name="obj">other object</param>
		/// <returns>true as same class and instance</returns>
		public override bool Equals(object obj)
		{
			if(obj is DaliUnit_Base)
			{
				DaliUnit_Base other = obj as DaliUnit_Base;
				// Two units are equal when name and serial text match; GetHashCode does not use
				// these fields, so equal units can have different hash codes.
				return other.name == name && other.DaliUnitSerialNumber.Text == DaliUnitSerialNumber.Text;
			}
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public void WriteDiagnosticFile(string fileName)
		{
			try
			{
				// Errors while removing an old or read-only file are ignored; File.CreateText
				// below then throws if the file can't be written.
				if(File.Exists(fileName))
				{
					File.SetAttributes(fileName,FileAttributes.Normal);
					File.Delete(fileName);
				}
			}
			catch
			{
			}
			
			using(TextWriter diagnostic = File.CreateText(fileName))
			{
				string status;
				if(this.daliUnitProperties != null)
				{
					status = "";
					if(this.daliUnitProperties.gtin.Valid)
					{
						status = this.daliUnitProperties.gtin.Text;
					}
					// Every line falls back to "?" when the value is not valid or empty, so the
					// report always has the same rows.
					diagnostic.WriteLine("GTIN               : {0}", status != null && status.Length > 0 ? status : "?");

					status = "";
					if(this.daliUnitProperties.serialNumber.Valid)
					{
						status = this.daliUnitProperties.serialNumber.Text;
					}
					diagnostic.WriteLine("Serial             : {0}", status != null && status.Length > 0 ? status : "?");
					
					status = "";
					if(this.daliUnitProperties.versionMajor.Valid && this.daliUnitProperties.versionMinor.Valid)
					{
						status =
							this.daliUnitProperties.versionMajor.Wert.ToString() + "." +
							this.daliUnitProperties.versionMinor.Wert.ToString();
					}
					diagnostic.WriteLine("Firmware version   : {0}", status != null && status.Length > 0 ? status : "?");
					
					status = "";
					if(this.daliUnitProperties.hardwareId.Valid)
					{
						status = this.daliUnitProperties.hardwareId.Wert.ToString();
					}
					diagnostic.WriteLine("Hardware Id        : {0}", status != null && status.Length > 0 ? status : "?");
					
					status = "";
					if(this.daliUnitProperties.productId.Valid)
					{
						status = this.daliUnitProperties.productId.Wert.ToString();
					}
					diagnostic.WriteLine("Product Id         : {0}", status != null && status.Length > 0 ? status : "?");

					status = "";
					if(this.daliUnitProperties.lineVoltage.Valid)
					{
						status = this.daliUnitProperties.lineVoltage.ToString();
					}
					diagnostic.WriteLine("Line voltage       : {0}", status != null && status.Length > 0 ? status : "?");
					
					status = "";
					if(this.daliUnitProperties.spy.Valid)
					{
						#region format spy
						// Spy values 0, 1 and 2 have names; any other valid value shows "?".
						switch(this.daliUnitProperties.spy.Wert)
						{
							case 0:
								status = "off";
								break;
							case 1:
								status = "only signal";
								break;
							case 2:
								status = "on";
								break;
							default:
								status = "?";
								break;
						}
						#endregion
					}
					diagnostic.WriteLine("Spy                : {0}", status != null && status.Length > 0 ? status : "?");

					// The connection line is only written while online, and only for the LAN and
					// USB adapter names.
					if(this.IsOnline())
					{
						#region connection
						switch(this.adapter.XmlName)
						{
							case "Adapter_LAN" :
								// Tests the global unit's adapter, not this unit's adapter, before
								// the cast.
								if(Common.Global.data.DaliUnit.adapter is Adapter_LAN)
								{
									diagnostic.WriteLine("Connection         : LAN {0}",((Adapter_LAN)this.adapter).IpAddress);
								}
								break;
							case "Adapter_USB" :
								diagnostic.WriteLine("Connection         : USB");
								break;
						}
						#endregion
					}
				}
			}
		}
	}
}

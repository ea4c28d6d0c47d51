/*
 * Holds a set of boolean and byte options and keeps registered WinForms controls in step with two
 * of them. OptionData builds its items from a lazily created static descriptor list. A tagged
 * instance answers from its own item when that item is valid, and otherwise falls back to the
 * static Options lookup. OptionControlHelper wraps each control in a ControlItem, reads
 * sendCommandsAllowed and sendConfigurationCommandsAllowed through its OptionData, and gates both
 * by enableCommunication. Once SetOptionData connects the listener, change messages reach
 * UpdateOption, which reapplies control states or raises the startWithOne and byteControlLevelShow
 * events.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Common
{
	public class OptionData : ElementDataItems
	{
		public ValidBool	sendCommandsAllowed;
		public ValidBool	sendConfigurationCommandsAllowed;
		public ValidBool	broadcastDevice;
		public ValidBool	simulateBehavior;
		public ValidBool	analyseStatusByte;
		public ValidBool	highByteSensitive16Bit;
		public ValidBool	startWithOne;
		public ValidBool	deleteChannelWithoutPlugPlayType;
		public ValidBool	generateAutoTitel;
		public ValidBool	useLan;
		public ValidBool	useProtocol;
		public ValidBool	autoResetReplayAnalyse;
		public ValidByte	defaultLevelPhysMin;
		public ValidByte	byteControlLevelShow;

		public object tag = null;
		/// <summary>
		/// Shared by every instance, filled once by InitClass and read by Init to build each item,
		/// so a name registered there and the string Init looks up must match exactly.
		/// </summary>
		public static DataItemDiscriptorList dataItemList = null;
		/// <summary>
		/// Registers fourteen option descriptors, each with 150, only while the list is still null,
		/// so repeated calls add nothing.
		/// </summary>
		public static void InitClass()
		{
			if (OptionData.dataItemList == null)
			{
				OptionData.dataItemList = new DataItemDiscriptorList();
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("sendCommandsAllowed", 150));
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("sendConfigurationCommandsAllowed", 150));
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("broadcastDevice", 150));
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("simulateBehavior", 150));
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("analyseStatusByte", 150));
				// This descriptor name starts with a capital H while the field does not; Init
				// looks it up by this exact string.
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("HighByteSensitive16Bit", 150));
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("startWithOne", 150));
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("deleteChannelWithoutPlugPlayType", 150));
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("generateAutoTitel", 150));
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("useLan", 150));
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("useProtocol", 150));
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("autoResetReplayAnalyse", 150));
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("defaultLevelPhysMin", 150));
				OptionData.dataItemList.list.Add(new DataItemDiscriptor("byteControlLevelShow", 150));
			}
		}

		// -----------------------------------------
		public void Init()
		{
			// Makes sure the descriptor list exists before GetDataItemByName is called below.
			if (OptionData.dataItemList == null)
			{
				InitClass();
			}

			xmlName = "OptionData";
			name = "OptionData";

			// Each item is created against this instance and appended to dataItems, so the order
			// of these additions is the order of dataItems.
			sendCommandsAllowed = new ValidBool(OptionData.dataItemList.GetDataItemByName("sendCommandsAllowed"), this);
			this.dataItems.Add(sendCommandsAllowed);

			sendConfigurationCommandsAllowed = new ValidBool(OptionData.dataItemList.GetDataItemByName("sendConfigurationCommandsAllowed"), this);
			this.dataItems.Add(sendConfigurationCommandsAllowed);

			broadcastDevice = new ValidBool(OptionData.dataItemList.GetDataItemByName("broadcastDevice"), this);
			this.dataItems.Add(broadcastDevice);

			simulateBehavior = new ValidBool(OptionData.dataItemList.GetDataItemByName("simulateBehavior"), this);
			this.dataItems.Add(simulateBehavior);

			analyseStatusByte = new ValidBool(OptionData.dataItemList.GetDataItemByName("analyseStatusByte"), this);
			this.dataItems.Add(analyseStatusByte);

			highByteSensitive16Bit = new ValidBool(OptionData.dataItemList.GetDataItemByName("HighByteSensitive16Bit"), this);
			this.dataItems.Add(highByteSensitive16Bit);

			startWithOne = new ValidBool(OptionData.dataItemList.GetDataItemByName("startWithOne"), this);
			this.dataItems.Add(startWithOne);

			deleteChannelWithoutPlugPlayType = new ValidBool(OptionData.dataItemList.GetDataItemByName("deleteChannelWithoutPlugPlayType"), this);
			this.dataItems.Add(deleteChannelWithoutPlugPlayType);

			generateAutoTitel = new ValidBool(OptionData.dataItemList.GetDataItemByName("generateAutoTitel"), this);
			this.dataItems.Add(generateAutoTitel);

			useLan = new ValidBool(OptionData.dataItemList.GetDataItemByName("useLan"), this);
			this.dataItems.Add(useLan);

			useProtocol = new ValidBool(OptionData.dataItemList.GetDataItemByName("useProtocol"), this);
			this.dataItems.Add(useProtocol);

			autoResetReplayAnalyse = new ValidBool(OptionData.dataItemList.GetDataItemByName("autoResetReplayAnalyse"), this);
			this.dataItems.Add(autoResetReplayAnalyse);

			defaultLevelPhysMin = new ValidByte(OptionData.dataItemList.GetDataItemByName("defaultLevelPhysMin"), this);
			this.dataItems.Add(defaultLevelPhysMin);

			byteControlLevelShow = new ValidByte(OptionData.dataItemList.GetDataItemByName("byteControlLevelShow"), this);
			this.dataItems.Add(byteControlLevelShow);
		}

		//---------------------------------------------
		public OptionData()
		{
			// Builds the items and then assigns fixed defaults, for example defaultLevelPhysMin
			// 85; byteControlLevelShow gets no value here and stays as Init built it.
			Init();
			sendCommandsAllowed.ValidWert = true;
			sendConfigurationCommandsAllowed.ValidWert = true;
			broadcastDevice.ValidWert = true;
			simulateBehavior.ValidWert = true;
			analyseStatusByte.ValidWert = true;
			highByteSensitive16Bit.ValidWert = true;
			startWithOne.ValidWert = false;
			deleteChannelWithoutPlugPlayType.ValidWert = false;
			generateAutoTitel.ValidWert = true;

			useLan.ValidWert = false; 
			useProtocol.ValidWert = false;
			autoResetReplayAnalyse.ValidWert = false;
			defaultLevelPhysMin.ValidWert = (byte)85;
		}


		//---------------------------------------------
		public OptionData(object tag)
		{
			// The tag is stored before Init; no defaults are assigned, and a non-null tag makes
			// GetOptionBool and GetOptionByte fall back to Options for items that are not valid.
			this.tag = tag;
			Init();
			if (tag != null)
			{
				// Protocol: nachdem Options.optionData angelegt wurde
				Add(Options.optionData);
			}
		}

		//---------------------------------------------
		public void Terminate()
		{
			// Protocol: bevor Options.optionData deaktiviert wurde
			if (tag != null)
			{
				Options.optionData.Delete(this);
			}
		}

		//---------------------------------------------
		public bool GetOptionBool(string name)
		{
			// Resolves the name to a ValidBool item, so an unknown name or one that names a byte
			// item returns false. On a tagged instance an invalid item defers to
			// Options.GetOptionBool, so only items holding a valid value override it.
			ValidBool vb = GetParameterByName(name) as ValidBool;
			if ( vb != null )
			{
				if (!vb.Valid && tag != null)
				{
					return Options.GetOptionBool(name);
				}
				else
				{
					return vb.Wert;
				}
			}
			return false;
		}


		//---------------------------------------------
		public byte GetOptionByte(string name)
		{
			// Byte counterpart of GetOptionBool: unknown or non-byte names give 0, and an invalid
			// item on a tagged instance defers to Options.GetOptionByte.
			ValidByte vb = GetParameterByName(name) as ValidByte;
			if (vb != null)
			{
				if (!vb.Valid && tag != null)
				{
					return Options.GetOptionByte(name);
				}
				else
				{
					return vb.Wert;
				}
			}
			return 0;
		}
	}

	//
	// OptionControlHelper
	//
	public class OptionControlHelper
	{
		/// <summary>
		/// The control passed to the constructor; it is also handed to the MessageListenerHelper.
		/// </summary>
		protected Control userControl;
		/// <summary>
		/// Null until SetOptionData is called; while null, UpdateOption does nothing and every
		/// newly added control is switched to its off state.
		/// </summary>
		protected OptionData optionData = null;

		/// <summary>
		/// Reapplies both command control lists only when the value actually changes, so setting
		/// the same value twice causes no control updates.
		/// </summary>
		public bool	EnableCommunication
		{
			set
			{
				if (enableCommunication != value)
				{
					enableCommunication = value;
					UpdateOption("sendCommandsAllowed");
					UpdateOption("sendConfigurationCommandsAllowed");
				}
			}
			get
			{
				return enableCommunication;
			}
		}

		/// <summary>
		/// Sets the flag without touching any control; control states catch up only on the next
		/// UpdateOption call or EnableCommunication change.
		/// </summary>
		public bool	EnableCommunicationIntern
		{
			get
			{
				return enableCommunication;
			}
			set
			{
				enableCommunication = value;
			}
		}

		// --------------------------------------
		private List<ControlItem>	sendCommandControlList = new List<ControlItem>();
		/// <summary>
		/// Controls governed by sendConfigurationCommandsAllowed; the list above is governed by
		/// sendCommandsAllowed.
		/// </summary>
		private List<ControlItem>	sendConfigurationCommandControlList = new List<ControlItem>();

		public MessageListenerHelper	messageListener = null;

		/// <summary>
		/// Master switch: when false, both command lists receive false regardless of the option
		/// values.
		/// </summary>
		protected bool	enableCommunication = true;

		// --------------------------------------
		public OptionControlHelper(Control userControl)
		{
			this.userControl = userControl;
			// DlgChangeMessage is the callback handed to the listener, which SetOptionData later
			// connects to an OptionData.
			messageListener = new MessageListenerHelper(userControl, DlgChangeMessage);
		}

		// --------------------------------------
		public OptionControlHelper(Control userControl, OptionStartWithOneEventHandler optionStartWithOneEventHandler)
			: this(userControl)
		{
			// The handler is not called here; the only place it is invoked is UpdateOption, for
			// example when SetOptionData receives a non-null value.
			ChangeStartWithOne += optionStartWithOneEventHandler;
		}

		// --------------------------------------
		public void Terminate()
		{
			// Only drops the control references; the controls keep whatever state was last applied
			// to them.
			sendCommandControlList.Clear();
			sendConfigurationCommandControlList.Clear();
		}

		// --------------------------------------
		// Methods
		// --------------------------------------
		// Methods / Public
		// --------------------------------------
		public void AddCommandControl(Control control)
		{
			// Defaults to Visible, so the option shows or hides the control.
			AddCommandControl(control, OptionControlBehaviour.Visible);
		}
		public void AddConfigurationCommandControl(Control control)
		{
			AddConfigurationCommandControl(control, OptionControlBehaviour.Visible);
		}

		// --------------------------------------
		public void AddCommandControl(Control control, OptionControlBehaviour behaviour)
		{
			// A control already in the list is ignored and keeps its existing behaviour; only a
			// control added here gets the current state applied.
			foreach (ControlItem ci in sendCommandControlList)
			{
				if (ci.control == control)
				{
					return;
				}
			}
			ControlItem c = new ControlItem(control, behaviour);
			sendCommandControlList.Add(c);

			// Starts false, so with communication disabled or no OptionData yet the new control is
			// switched off, which for Visible means hidden.
			bool flag = false;
			if (enableCommunication)
			{
				if (optionData != null)
				{
					flag = optionData.GetOptionBool("sendCommandsAllowed");
				}
			}
			c.SetOptionState(flag);
		}
		public void AddConfigurationCommandControl(Control control, OptionControlBehaviour behaviour)
		{
			// Duplicates are found through ControlItem.Equals, which compares the wrapped control,
			// so a second call with the same control and any behaviour adds nothing.
			ControlItem ci = new ControlItem(control, behaviour);
			if ( !sendConfigurationCommandControlList.Contains( ci) )
			{
				sendConfigurationCommandControlList.Add(ci);

				bool flag = false;
				if (enableCommunication)
				{
					if (optionData != null)
					{
						flag = optionData.GetOptionBool("sendConfigurationCommandsAllowed");
					}
				}
				ci.SetOptionState(flag);
			}
		}

		// --------------------------------------
		public void SetOptionData(OptionData optionData)
		{
			// Null disconnects the listener and leaves control states as they are; a non-null
			// value connects it and refreshes everything through UpdateOption(null).
			this.optionData = optionData;
			if (optionData != null )
			{
				messageListener.Connect(optionData);
				UpdateOption(null);
			}
			else
			{
				messageListener.Disconnect();
			}
		}

		// --------------------------------------
		public bool GetOptionBool(string name)
		{
			// Without an OptionData the answer is false; the byte variant below returns 0 in the
			// same case.
			if (optionData != null)
			{
				return optionData.GetOptionBool(name);
			}
			return false;
		}

		// --------------------------------------
		public byte GetOptionByte(string name)
		{
			if (optionData != null)
			{
				return optionData.GetOptionByte(name);
			}
			return 0;
		}

		// --------------------------------------
		public void DlgChangeMessage(ChangeMessage message)
		{
			// Only ChangeValue messages matter, and the message name selects which part of
			// UpdateOption runs.
			if (message.type == TypeMessage.ChangeValue)
			{
				UpdateOption(message.name);
			}
		}

		// --------------------------------------
		public void UpdateOption(string name)
		{
			// The name selects one option, and null refreshes all except byteControlLevelShow,
			// which is handled only when named explicitly. For example, UpdateOption(null) sets
			// both control lists and raises ChangeStartWithOne, but not
			// ChangeByteControlLevelShow.
			if (optionData == null)
			{
				return;
			}

			bool flag = false;
			ControlItem ci;

			if (name == null || name == "sendCommandsAllowed")
			{
				// With communication off the lists get false even when the option itself is true.
				if (enableCommunication)
				{
					flag = optionData.GetOptionBool("sendCommandsAllowed");
				}
				else
				{
					flag = false;
				}
				foreach( ControlItem xci in sendCommandControlList )
				{
					ci = xci;
					ci.SetOptionState(flag);
				}
			}

			if (name == null || name == "sendConfigurationCommandsAllowed")
			{
				if (enableCommunication)
				{
					flag = optionData.GetOptionBool("sendConfigurationCommandsAllowed");
				}
				else
				{
					flag = false;
				}
				foreach( ControlItem xci in sendConfigurationCommandControlList )
				{
					ci = xci;
					ci.SetOptionState(flag);
				}
			}

			if (name == null || name == "startWithOne")
			{
				// startWithOne ignores enableCommunication and goes straight to the subscribers;
				// with none subscribed nothing happens.
				flag = optionData.GetOptionBool("startWithOne");
				if (bs != null)
				{
					bs(flag);
				}
			}

			// Not reached for a null name, so the byte event fires only for an explicit
			// byteControlLevelShow change.
			if (name == "byteControlLevelShow")
			{
				if (bt != null)
				{
					bt(optionData.GetOptionByte("byteControlLevelShow"));
				}
			}
		}


		/// <summary>
		/// Backing delegate that UpdateOption invokes; the public event below only forwards add and
		/// remove to it.
		/// </summary>
		private event OptionStartWithOneEventHandler	bs;
		public event OptionStartWithOneEventHandler		ChangeStartWithOne
		{
			add
			{
				bs += value;
			}
			remove
			{
				bs -= value;
			}
		}


		/// <summary>
		/// Backing delegate for ChangeByteControlLevelShow, invoked from UpdateOption with the
		/// current byte value.
		/// </summary>
		private event OptionByteControlLevelShowEventHandler	bt;
		public event OptionByteControlLevelShowEventHandler		ChangeByteControlLevelShow
		{
			add
			{
				bt += value;
			}
			remove
			{
				bt -= value;
			}
		}


		// Helper class to control control @ Option Control State
		protected class ControlItem
		{
			/// <summary>
			/// Pairs a control with the way the option flag is applied to it; a null control makes
			/// SetOptionState do nothing.
			/// </summary>
			public Control				control = null;
			public OptionControlBehaviour	behaviour = OptionControlBehaviour.Visible;

			public ControlItem(Control control, OptionControlBehaviour behaviour)
			{
				this.control = control;
				this.behaviour = behaviour;
			}

			/// <summary>
			/// Maps the flag onto the chosen property and writes only when the value differs.
			/// Visible and Enabled take the flag as is, while ByteControlReadOnly sets ReadOnly to
			/// its inverse, so true means editable. Any other control type under
			/// ByteControlReadOnly is left untouched.
			/// </summary>
			public void SetOptionState(bool flag)
			{
				if ( null != control )
				{
				switch (behaviour)
				{
					case OptionControlBehaviour.Visible:
						if (control.Visible != flag)
						{
							control.Visible = flag;
						}
						break;
					case OptionControlBehaviour.Enabled:
						if (control.Enabled != flag)
						{
							control.Enabled = flag;
						}
						break;
					case OptionControlBehaviour.ByteControlReadOnly:
						Common.Controls.ByteControl byteControl = control as Common.Controls.ByteControl;
						if (null != byteControl)
						{
							if (byteControl.ReadOnly != !flag)
							{
								byteControl.ReadOnly = (!flag);
							}
						}
						else
						{
							Common.Controls.ComboBoxByteDictionaryControl comboByteDictonaryControl = control as Common.Controls.ComboBoxByteDictionaryControl;
							if (null != comboByteDictonaryControl)
							{
								if (comboByteDictonaryControl.ReadOnly != !flag)
								{
									comboByteDictonaryControl.ReadOnly = (!flag);
								}
							}
						}
						break;
					default:
						// Do nothing
						break;
					}
				}
			}
			/// <summary>
			/// Equality follows the wrapped control, so an item equals a Control or another
			/// ControlItem holding the same control reference; List.Contains in
			/// AddConfigurationCommandControl relies on this.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj is Control)
				{
					return control == (obj as Control);
				}
				if (obj is ControlItem)
				{
					return control == (obj as ControlItem).control;
				}
				return base.Equals(obj);
			}
			public override int GetHashCode()
			{
				return base.GetHashCode();
			}

		}
	}
}

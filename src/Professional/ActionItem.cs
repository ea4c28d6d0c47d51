/*
 * Holds one configured action (what to do, its sub-type, level, scenes, relay, timing, colour and
 * regulation hooks) and moves it to and from two XML layouts. Loading happens in two phases.
 * First, ReadXml_Flexcon or ReadXml_Professional_v1 keeps scene and reference-ballast references
 * as plain strings in sceneIdLst and referenceBallastId. Then ReadXmlFinalize must run, once the
 * Configuration holds its scenes and units, to turn those strings into objects. For a regulated
 * item (On or Toggle with sub-type Regulation), the regulation attributes are read into and
 * written from the RegulationSettings of the ActionMapping passed in, which the mapping's items
 * share. ActionItemGetValue turns the current settings into a short display string.
 */
using Common;
using System;
using System.Globalization;
namespace Professional
{
	public class ActionItem
	{
		/// <summary>
		/// The scene arrays and every loop below use the literal 16 rather than this constant, so a
		/// size change must be made in each place.
		/// </summary>
		private const int maxSceneSize = 16;
		private const int indexScene = 0;
		private string id = string.Empty;
		/// <summary>
		/// Scene slots of type UsedScene, with slot 0 backing DaliSceneGoto; the XML methods in
		/// this class neither read nor write them, and ResetDaliScene clears all 16 to null.
		/// </summary>
		private UsedScene[] daliSceneLst = new UsedScene[16];
		/// <summary>
		/// Resolved scene objects, filled by ReadXmlFinalize from sceneIdLst; slot 0 is the one
		/// SceneGoto, StoreScene and GotoScene use.
		/// </summary>
		private SceneInRoom[] sceneLst = new SceneInRoom[16];
		/// <summary>
		/// Raw scene strings from the last XML read, indexed like sceneLst; they may be ids
		/// (Flexcon layout) or names (Professional v1 layout), which is why ReadXmlFinalize tries
		/// both.
		/// </summary>
		private string[] sceneIdLst = new string[16];
		/// <summary>
		/// Kept for items not built through SetDefaultData index 0; that path sets it to 0, and the
		/// Flexcon reader replaces it with WaitTime, or 0 when that attribute is absent.
		/// </summary>
		private int delayBeforeAction = 1200000;
		private action.ActionId itemAction = action.ActionId.None;
		/// <summary>
		/// Sub-type that refines itemAction, e.g. GotoLastLevel, GotoScene or Regulation for On and
		/// Toggle, or LightLevelFix for StoreLightLevel.
		/// </summary>
		private action.ActionId itemActionType = action.ActionId.GotoLastLevel;
		private action.ActionType type = action.ActionType.SingleAction;
		private string oel = string.Empty;
		/// <summary>
		/// Unresolved ballast string held between reading and ReadXmlFinalize; the readers fill it
		/// only for items that are not regulated.
		/// </summary>
		private string referenceBallastId = string.Empty;
		private Unit referenceBallast = null;
		private double lightLevel = 80.0;
		private double colorTemperature = Const.Color_Temperature;
		private double reduction = 50.0;
		private bool limitEcg = false;
		private double limitEcgValue = 20.0;
		private int actionNr = 0;
		private int actionLoop = 5;
		private bool actionEndless = true;
		private int relayNr = 1;
		private action.RelayState relayState = action.RelayState.Off;
		/// <summary>
		/// Both fade times start at -1, and the Flexcon writer stores whatever value is held, so -1
		/// round-trips unchanged.
		/// </summary>
		private int fadeInTime = -1;
		private int fadeOutTime = -1;
		private int colorRed = Const.Color_Red;
		private int colorGreen = Const.Color_Green;
		private int colorBlue = Const.Color_Blue;
		public string Id
		{
			get
			{
				return this.id;
			}
		}
		public int DelayBeforeAction
		{
			get
			{
				return this.delayBeforeAction;
			}
			set
			{
				this.delayBeforeAction = value;
			}
		}
		/// <summary>
		/// Shortcut to slot 0 of the UsedScene array; it is null after ResetDaliScene.
		/// </summary>
		public UsedScene DaliSceneGoto
		{
			get
			{
				return this.daliSceneLst[0];
			}
			set
			{
				this.daliSceneLst[0] = value;
			}
		}
		/// <summary>
		/// Replaces the whole array reference; ResetDaliScene indexes slots 0 to 15, so an array
		/// assigned here needs at least 16 entries.
		/// </summary>
		public UsedScene[] DaliSceneList
		{
			get
			{
				return this.daliSceneLst;
			}
			set
			{
				this.daliSceneLst = value;
			}
		}
		public SceneInRoom SceneGoto
		{
			get
			{
				return this.sceneLst[0];
			}
			set
			{
				this.sceneLst[0] = value;
			}
		}
		/// <summary>
		/// ReadXmlFinalize writes slots 0 to 15 of whatever array is assigned here, so it needs at
		/// least 16 entries.
		/// </summary>
		public SceneInRoom[] SceneList
		{
			get
			{
				return this.sceneLst;
			}
			set
			{
				this.sceneLst = value;
			}
		}
		public action.ActionId ItemAction
		{
			get
			{
				return this.itemAction;
			}
			set
			{
				this.itemAction = value;
			}
		}
		public action.ActionId ItemActionType
		{
			get
			{
				return this.itemActionType;
			}
			set
			{
				this.itemActionType = value;
			}
		}
		public action.ActionType Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}
		public string Oel
		{
			get
			{
				return this.oel;
			}
			set
			{
				this.oel = value;
			}
		}
		public Unit ReferenceBallast
		{
			get
			{
				return this.referenceBallast;
			}
			set
			{
				this.referenceBallast = value;
			}
		}
		public double LightLevel
		{
			get
			{
				return this.lightLevel;
			}
			set
			{
				this.lightLevel = value;
			}
		}
		public int ColorRed
		{
			get
			{
				return this.colorRed;
			}
			set
			{
				this.colorRed = value;
			}
		}
		public int ColorGreen
		{
			get
			{
				return this.colorGreen;
			}
			set
			{
				this.colorGreen = value;
			}
		}
		public int ColorBlue
		{
			get
			{
				return this.colorBlue;
			}
			set
			{
				this.colorBlue = value;
			}
		}
		public double ColorTemperature
		{
			get
			{
				return this.colorTemperature;
			}
			set
			{
				this.colorTemperature = value;
			}
		}
		public double Reduction
		{
			get
			{
				return this.reduction;
			}
			set
			{
				this.reduction = value;
			}
		}
		public bool LimtEcg
		{
			get
			{
				return this.limitEcg;
			}
			set
			{
				this.limitEcg = value;
			}
		}
		public double LimitEcgValue
		{
			get
			{
				return this.limitEcgValue;
			}
			set
			{
				this.limitEcgValue = value;
			}
		}
		/// <summary>
		/// Zero-based; ActionItemGetValue shows it plus one, so 0 appears as 1.
		/// </summary>
		public int ActionNr
		{
			get
			{
				return this.actionNr;
			}
			set
			{
				this.actionNr = value;
			}
		}
		public int ActionLoop
		{
			get
			{
				return this.actionLoop;
			}
			set
			{
				this.actionLoop = value;
			}
		}
		public bool ActionEndless
		{
			get
			{
				return this.actionEndless;
			}
			set
			{
				this.actionEndless = value;
			}
		}
		public int RelayNr
		{
			get
			{
				return this.relayNr;
			}
			set
			{
				this.relayNr = value;
			}
		}
		public action.RelayState RelayState
		{
			get
			{
				return this.relayState;
			}
			set
			{
				this.relayState = value;
			}
		}
		public int FadeInTime
		{
			get
			{
				return this.fadeInTime;
			}
			set
			{
				this.fadeInTime = value;
			}
		}
		public int FadeOutTime
		{
			get
			{
				return this.fadeOutTime;
			}
			set
			{
				this.fadeOutTime = value;
			}
		}
		/// <summary>
		/// The action stays None here, so isValid is false until something sets ItemAction.
		/// </summary>
		public ActionItem()
		{
			Common.Global.data.CreateUniqueId(ref this.id, Const.CLASS_ID_actionItem);
			this.ResetDaliScene();
		}
		public ActionItem(int parItemIndex, CouplerEvent parCouplerEvent)
		{
			// Event-dependent defaults are applied on top of the field initialisers, so
			// SetDefaultData only overrides the values it names.
			this.SetDefaultData(parItemIndex, parCouplerEvent);
			Common.Global.data.CreateUniqueId(ref this.id, Const.CLASS_ID_actionItem);
			this.ResetDaliScene();
		}
		public void ResetDaliScene()
		{
			int num = 0;
			num = 0;
			while (num < 16)
			{
				this.daliSceneLst[num] = null;
				num++;
			}
		}
		/// <summary>
		/// Picks starting values from the item index and the event. Index 0 sets the delay to 0 and
		/// an action that follows the event; for example, ShortPressUp gives Toggle with
		/// GotoLastLevel. Index 1 only gets Off, and only for Movement, keeping the default delay.
		/// Any other index or event keeps the field initialisers, so itemAction stays None.
		/// </summary>
		private void SetDefaultData(int parItemIndex, CouplerEvent parCouplerEvent)
		{
			if (parItemIndex != 0)
			{
				if (parItemIndex == 1)
				{
					if (parCouplerEvent == CouplerEvent.Movement)
					{
						this.itemAction = action.ActionId.Off;
					}
				}
			}
			else
			{
				this.delayBeforeAction = 0;
				switch (parCouplerEvent)
				{
				case CouplerEvent.On:
				case CouplerEvent.Movement:
					this.itemAction = action.ActionId.On;
					this.itemActionType = action.ActionId.GotoLastLevel;
					return;
				case CouplerEvent.Off:
					this.itemAction = action.ActionId.Off;
					return;
				case CouplerEvent.ShortPress:
				case CouplerEvent.ShortPressUp:
				case CouplerEvent.ShortPressDown:
					this.itemAction = action.ActionId.Toggle;
					this.itemActionType = action.ActionId.GotoLastLevel;
					return;
				case CouplerEvent.LongPress:
					this.itemAction = action.ActionId.DimmUpDown;
					return;
				case CouplerEvent.LeftLongPress:
					this.itemAction = action.ActionId.DimmDown;
					return;
				case CouplerEvent.RightLongPress:
					this.itemAction = action.ActionId.DimmUp;
					return;
				// LongPressEnd, DoublePress, Timer and unlisted events all end with itemAction
				// None, so such items start invalid.
				case CouplerEvent.LongPressEnd:
					return;
				case CouplerEvent.DoublePress:
					this.itemAction = action.ActionId.None;
					return;
				case CouplerEvent.Timer:
					this.itemAction = action.ActionId.None;
					return;
				case CouplerEvent.LightLevel:
				case CouplerEvent.Value:
					this.itemAction = action.ActionId.On;
					this.itemActionType = action.ActionId.GotoLightLevelByCoupler;
					return;
				default:
					return;
				}
			}
		}
		/// <summary>
		/// Copies another item's settings into this one. The id, both scene arrays, sceneIdLst, the
		/// reference ballast, reduction, limitEcg and limitEcgValue are not copied and keep this
		/// item's values. A null parAi throws on the first field access.
		/// </summary>
		public void Set(ActionItem parAi)
		{
			this.delayBeforeAction = parAi.delayBeforeAction;
			this.itemAction = parAi.itemAction;
			this.itemActionType = parAi.itemActionType;
			this.type = parAi.type;
			this.oel = parAi.oel;
			this.lightLevel = parAi.lightLevel;
			this.colorTemperature = parAi.colorTemperature;
			this.colorRed = parAi.colorRed;
			this.colorGreen = parAi.colorGreen;
			this.colorBlue = parAi.colorBlue;
			this.actionNr = parAi.actionNr;
			this.actionLoop = parAi.actionLoop;
			this.actionEndless = parAi.actionEndless;
			this.relayNr = parAi.relayNr;
			this.relayState = parAi.relayState;
			this.fadeInTime = parAi.fadeInTime;
			this.fadeOutTime = parAi.fadeOutTime;
		}
		/// <summary>
		/// Any action other than None counts as valid; sub-type and scenes are not checked.
		/// </summary>
		public bool isValid()
		{
			bool result = false;
			result = (this.ItemAction != action.ActionId.None);
			return result;
		}
		/// <summary>
		/// Toggle counts as On, so isRegulated and isSceneCalled treat Toggle items like On items.
		/// </summary>
		public bool isOn()
		{
			bool result = false;
			if (this.ItemAction == action.ActionId.On || this.ItemAction == action.ActionId.Toggle)
			{
				result = true;
			}
			return result;
		}
		public bool isOff()
		{
			bool result = false;
			if (this.ItemAction == action.ActionId.Off)
			{
				result = true;
			}
			return result;
		}
		/// <summary>
		/// The readers and WriteXml_Flexcon use this to decide whether the reference ballast
		/// belongs to the item or to the shared RegulationSettings.
		/// </summary>
		public bool isRegulated()
		{
			bool result = false;
			if (this.isOn())
			{
				if (this.ItemActionType == action.ActionId.Regulation)
				{
					result = true;
				}
			}
			return result;
		}
		/// <summary>
		/// True for On or Toggle with GotoScene or SceneStepping, and for StoreScene whatever its
		/// sub-type.
		/// </summary>
		public bool isSceneCalled()
		{
			bool result = false;
			if ((this.isOn() && (this.ItemActionType == action.ActionId.GotoScene || this.ItemActionType == action.ActionId.SceneStepping)) || this.ItemAction == action.ActionId.StoreScene)
			{
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Second loading phase: call after a ReadXml method, once the Configuration holds its
		/// scenes and units. Each string is tried as an id first and then as a name, since the
		/// Flexcon writer stores ids and the Professional v1 writer stores names. All 16 slots and
		/// the ballast are overwritten, with null when nothing matches.
		/// </summary>
		public void ReadXmlFinalize(Configuration parConfig)
		{
			for (int i = 0; i < 16; i++)
			{
				this.sceneLst[i] = parConfig.SceneGetById(this.sceneIdLst[i]);
				if (this.sceneLst[i] == null)
				{
					this.sceneLst[i] = parConfig.SceneGetByName(this.sceneIdLst[i]);
				}
			}
			this.referenceBallast = parConfig.UnitGetById(this.referenceBallastId);
			if (this.referenceBallast == null)
			{
				this.referenceBallast = parConfig.UnitGet(this.referenceBallastId);
			}
		}
		/// <summary>
		/// Reads one ActionItem element in Flexcon layout. Action and Type are read first because
		/// isRegulated depends on both, and it decides where the ballast and regulation attributes
		/// go. A regulated item sends them to parActionMapping.RegulationSettings, shared across
		/// the mapping. Any other item keeps its ballast string in referenceBallastId for
		/// ReadXmlFinalize.
		/// </summary>
		public void ReadXml_Flexcon(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig, ActionMapping parActionMapping)
		{
			int num = 0;
			string text = string.Empty;
			bool flag = false;
			reader.ReadAttrString("Id", ref this.id, this.id);
			this.ReadXmlAction_Flexcon(reader, parConfigType);
			this.ReadXmlType_Flexcon(reader, parConfigType);
			// Attribute names are Scene, Scene2 up to Scene16: i = 0 gives "Scene" and i = 1 gives
			// "Scene2", so there is no Scene1. Each slot is reset to empty first, and that empty
			// value is passed as the fallback.
			for (int i = 0; i < 16; i++)
			{
				text = "Scene";
				if (i != 0)
				{
					text += (i + 1).ToString();
				}
				this.sceneIdLst[i] = string.Empty;
				reader.ReadAttrString(text, ref this.sceneIdLst[i], this.sceneIdLst[i]);
			}
			reader.ReadAttrString("Oel", ref this.oel, this.oel);
			// WaitTime falls back to 0, not to the current delay.
			this.delayBeforeAction = reader.ReadAttrInt("WaitTime", 0);
			this.fadeInTime = reader.ReadAttrInt("FadeInTime", this.fadeInTime);
			this.fadeOutTime = reader.ReadAttrInt("FadeOutTime", this.fadeOutTime);
			// Clamped to 0–100 in two steps: 130 becomes 100 and -5 becomes 0.
			this.LightLevel = Math.Min(100.0, reader.ReadAttrDouble("LightLevel", this.lightLevel));
			this.LightLevel = Math.Max(0.0, this.LightLevel);
			flag = this.isRegulated();
			text = string.Empty;
			// Cleared before branching, so a regulated item ends with no ballast string of its
			// own.
			this.referenceBallastId = string.Empty;
			reader.ReadAttrString("ReferenceBallast", ref text, text);
			if (!flag)
			{
				this.referenceBallastId = text;
			}
			else
			{
				// The reference ballast id is only taken from the file when none is set yet and the
				// file gives a non-empty value, so the first one found is kept.
				if (parActionMapping.RegulationSettings.referenceBallastId.Length == 0 && text.Length != 0)
				{
					parActionMapping.RegulationSettings.referenceBallastId = text;
				}
				text = string.Empty;
				reader.ReadAttrString("Sensor", ref text, text);
				// Same first-wins rule for the light sensor: it is only added while the shared
				// list is still empty.
				if (parActionMapping.RegulationSettings.LightSensorIdList.Count == 0 && text.Length > 0)
				{
					parActionMapping.RegulationSettings.LightSensorIdList.Add(text);
				}
				parActionMapping.RegulationSettings.xRegulationStart = Math.Min(100.0, reader.ReadAttrDouble("RegulationStart", parActionMapping.RegulationSettings.xRegulationStart));
				parActionMapping.RegulationSettings.xRegulationStart = Math.Max(0.0, parActionMapping.RegulationSettings.xRegulationStart);
				// Read as an ActionId enum, defaulting to the shared setting's current value.
				parActionMapping.RegulationSettings.RegulationType = (Professional.action.ActionId)((object)reader.ReadAttrEnum("Regulation", typeof(Professional.action.ActionId), (int)parActionMapping.RegulationSettings.RegulationType));
				parActionMapping.RegulationSettings.RegulationSetPoint = Math.Min(100.0, reader.ReadAttrDouble("RegulationSetPoint", parActionMapping.RegulationSettings.RegulationSetPoint));
				parActionMapping.RegulationSettings.RegulationSetPoint = Math.Max(0.0, parActionMapping.RegulationSettings.RegulationSetPoint);
				num = 0;
				// The tolerance and the switch-off flag share one integer, split by the two
				// Regulation masks. The current settings are packed as the fallback, so an absent
				// attribute leaves both unchanged after unpacking.
				num = (parActionMapping.RegulationSettings.RegulationTolerance & Regulation.maskRegulationTolerance);
				num |= (parActionMapping.RegulationSettings.RegulationLightSwitchOff ? Regulation.maskRegulationLightSwitchOff : 0);
				num = reader.ReadAttrInt("RegulationTolerance", num);
				parActionMapping.RegulationSettings.RegulationTolerance = (num & Regulation.maskRegulationTolerance);
				parActionMapping.RegulationSettings.RegulationLightSwitchOff = ((num & Regulation.maskRegulationLightSwitchOff) == Regulation.maskRegulationLightSwitchOff);
				num = 0;
				// Same pattern for the geometry factor, stored as RegulationDaylightCorrection;
				// bits outside its mask are dropped.
				num = (parActionMapping.RegulationSettings.RegulationGeometryFactor & Regulation.maskRegulationGeometryFactor);
				num = reader.ReadAttrInt("RegulationDaylightCorrection", num);
				parActionMapping.RegulationSettings.RegulationGeometryFactor = (num & Regulation.maskRegulationGeometryFactor);
				num = reader.ReadAttrInt("RegulationParam1", num);
				// Zero or -1 means the pair is absent, and the stored values are kept. The writer
				// emits -1 in that case.
				if (num != 0 && num != -1)
				{
					// The low 16 bits are the sensor result and the high 16 bits the arc power:
					// 16384291 (250 << 16 plus 291) gives 291 and 250. The long mask keeps the
					// high half correct when the int is negative.
					parActionMapping.RegulationSettings.RegulationSensorResult = (ushort)(num & 65535);
					parActionMapping.RegulationSettings.RegulationArcPower255Prozent = (ushort)((num & 4294901760L) >> 16);
				}
			}
		}
		/// <summary>
		/// Maps the Action attribute to itemAction. "StoreRegulationLevel" is the file's name for
		/// StoreSetPointValue, an empty attribute means None, and other names are parsed
		/// case-insensitively. A name that is not an ActionId makes Enum.Parse throw; the exception
		/// is caught, so itemAction keeps its previous value.
		/// </summary>
		public void ReadXmlAction_Flexcon(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
		{
			try
			{
				string name = string.Empty;
				reader.ReadAttrString("Action", ref name, name);
				string text = name;
				if (text != null && text == "StoreRegulationLevel")
				{
					name = action.ActionId.StoreSetPointValue.ToString();
				}
				else if (text == "")
				{
					name = action.ActionId.None.ToString();
				}
				this.itemAction = (action.ActionId)Enum.Parse(typeof(Professional.action.ActionId), name, true);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same scheme for the Type attribute into itemActionType, with "SetLightLevel" standing
		/// for GotoLightLevel.
		/// </summary>
		public void ReadXmlType_Flexcon(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
		{
			try
			{
				string name = string.Empty;
				reader.ReadAttrString("Type", ref name, name);
				string text = name;
				if (text != null && text == "SetLightLevel")
				{
					name = action.ActionId.GotoLightLevel.ToString();
				}
				else if (text == "")
				{
					name = action.ActionId.None.ToString();
				}
				this.itemActionType = (action.ActionId)Enum.Parse(typeof(Professional.action.ActionId), name, true);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Reads Professional v1 attributes from the element the reader is on. No Id is read, so
		/// the id from the constructor stays. Scene and ballast strings are kept for
		/// ReadXmlFinalize as in the Flexcon reader, and regulated items again feed the shared
		/// RegulationSettings, with fewer regulation attributes.
		/// </summary>
		public void ReadXml_Professional_v1(Common.XmlTextReaderEx reader, Configuration parConfig, ActionMapping parActionMapping)
		{
			int num = 0;
			int i = 0;
			string text = string.Empty;
			reader.ReadAttrString("Oel", ref this.oel, this.oel);
			this.LightLevel = Math.Min(100.0, reader.ReadAttrDouble("LightLevel", this.lightLevel));
			this.LightLevel = Math.Max(0.0, this.LightLevel);
			for (i = 0; i < 16; i++)
			{
				text = "Scene";
				if (i != 0)
				{
					text += (i + 1).ToString();
				}
				this.sceneIdLst[i] = string.Empty;
				reader.ReadAttrString(text, ref this.sceneIdLst[i], this.sceneIdLst[i]);
			}
			// RelayState and ID default to enum value 0 when absent, while ID2 keeps the current
			// sub-type.
			this.relayState = (Professional.action.RelayState)((int)reader.ReadAttrEnum("RelayState", typeof(Professional.action.RelayState), 0));
			this.relayNr = reader.ReadAttrInt("RelayNumber", this.relayNr);
			// This layout names the fade-in time FadeTime.
			this.fadeInTime = reader.ReadAttrInt("FadeTime", this.fadeInTime);
			this.fadeOutTime = reader.ReadAttrInt("FadeOutTime", this.fadeOutTime);
			this.actionNr = reader.ReadAttrInt("ActionNumber", this.actionNr);
			this.reduction = Math.Min(100.0, reader.ReadAttrDouble("Reduction", this.reduction));
			this.reduction = Math.Max(0.0, this.reduction);
			this.limitEcg = reader.ReadAttrBool("ReductionLimitEcg", this.limitEcg);
			this.limitEcgValue = Math.Min(100.0, reader.ReadAttrDouble("ReductionLimitEcgValue", this.limitEcgValue));
			this.limitEcgValue = Math.Max(0.0, this.limitEcgValue);
			this.actionEndless = reader.ReadAttrBool("Endless", this.actionEndless);
			this.actionLoop = reader.ReadAttrInt("ActionLoop", this.actionLoop);
			// ID and ID2 must be read before the isRegulated check below.
			this.itemAction = (Professional.action.ActionId)((int)reader.ReadAttrEnum("ID", typeof(Professional.action.ActionId), 0));
			this.itemActionType = (Professional.action.ActionId)((int)reader.ReadAttrEnum("ID2", typeof(Professional.action.ActionId), (int)this.itemActionType));
			this.delayBeforeAction = reader.ReadAttrInt("DelayBeforeAction", this.delayBeforeAction);
			this.referenceBallastId = string.Empty;
			text = string.Empty;
			reader.ReadAttrString("ReferenceBallast", ref text, text);
			if (!this.isRegulated())
			{
				this.referenceBallastId = text;
			}
			else
			{
				if (parActionMapping.RegulationSettings.referenceBallastId.Length == 0 && text.Length != 0)
				{
					parActionMapping.RegulationSettings.referenceBallastId = text;
				}
				text = string.Empty;
				reader.ReadAttrString("Sensor", ref text, text);
				if (parActionMapping.RegulationSettings.LightSensorIdList.Count == 0 && text.Length > 0)
				{
					parActionMapping.RegulationSettings.LightSensorIdList.Add(text);
				}
				parActionMapping.RegulationSettings.RegulationType = (Professional.action.ActionId)((int)reader.ReadAttrEnum("Regulation", typeof(Professional.action.ActionId), (int)parActionMapping.RegulationSettings.RegulationType));
				parActionMapping.RegulationSettings.xRegulationStart = Math.Min(100.0, reader.ReadAttrDouble("RegulationStart", parActionMapping.RegulationSettings.xRegulationStart));
				parActionMapping.RegulationSettings.xRegulationStart = Math.Max(0.0, parActionMapping.RegulationSettings.xRegulationStart);
				parActionMapping.RegulationSettings.RegulationSetPoint = Math.Min(100.0, reader.ReadAttrDouble("RegulationSetPoint", parActionMapping.RegulationSettings.RegulationSetPoint));
				parActionMapping.RegulationSettings.RegulationSetPoint = Math.Max(0.0, parActionMapping.RegulationSettings.RegulationSetPoint);
			}
			// Type is stored as an integer that defaults to 1; if the read throws, the item falls
			// back to SingleAction.
			try
			{
				reader.ReadAttrInt("Type", ref num, 1);
				this.type = (Professional.action.ActionType)num;
			}
			catch
			{
				this.type = action.ActionType.SingleAction;
			}
			// Clamped between Const.Color_Temperature_Min and Const.Color_Temperature_Max; the RGB
			// values below are taken as read.
			this.ColorTemperature = Math.Min(Const.Color_Temperature_Max, reader.ReadAttrDouble("ColorTemperature", this.colorTemperature));
			this.ColorTemperature = Math.Max(Const.Color_Temperature_Min, this.ColorTemperature);
			this.colorRed = reader.ReadAttrInt("Red", this.colorRed);
			this.colorGreen = reader.ReadAttrInt("Green", this.colorGreen);
			this.colorBlue = reader.ReadAttrInt("Blue", this.colorBlue);
		}
		/// <summary>
		/// Writes one complete ActionItem element in Flexcon layout, the counterpart of
		/// ReadXml_Flexcon. Doubles use the en-US culture, so the decimal separator is a point
		/// whatever the machine's locale. Regulation attributes come from the shared
		/// RegulationSettings and are written for every item, regulated or not.
		/// </summary>
		public void WriteXml_Flexcon(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig, ActionMapping parActionMapping)
		{
			int num = 0;
			string localName = string.Empty;
			int num2 = 0;
			CultureInfo cultureInfo = new CultureInfo("en-us");
			writer.WriteStartElement("ActionItem");
			writer.WriteAttributeString("Id", this.id);
			this.WriteXmlAction_Flexcon(writer);
			this.WriteXmlType_Flexcon(writer);
			writer.WriteAttributeString("Oel", this.oel);
			writer.WriteAttributeString("WaitTime", this.delayBeforeAction.ToString());
			writer.WriteAttributeString("FadeInTime", this.fadeInTime.ToString());
			writer.WriteAttributeString("FadeOutTime", this.fadeOutTime.ToString());
			writer.WriteAttributeString("LightLevel", this.LightLevel.ToString("G", cultureInfo));
			num2 = 0;
			// Only non-null scene slots are written, by id, under the same Scene, Scene2 up to
			// Scene16 names the reader expects.
			while (num2 < 16)
			{
				if (this.sceneLst[num2] != null)
				{
					localName = "Scene";
					if (num2 != 0)
					{
						localName += (num2 + 1).ToString();
					}
					writer.WriteAttributeString(localName, this.sceneLst[num2].id);
				}
				num2++;
			}
			// A regulated item writes the shared regulation ballast, and any other item writes its
			// own resolved ballast.
			if (!this.isRegulated())
			{
				if (this.ReferenceBallast != null)
				{
					writer.WriteAttributeString("ReferenceBallast", this.ReferenceBallast.id);
				}
			}
			else
			{
				if (parActionMapping.RegulationSettings.ReferenceBallast != null)
				{
					writer.WriteAttributeString("ReferenceBallast", parActionMapping.RegulationSettings.ReferenceBallast.id);
				}
			}
			if (parActionMapping.RegulationSettings.LightSensorList.Count > 0)
			{
				writer.WriteAttributeString("Sensor", parActionMapping.RegulationSettings.LightSensorList[0].id);
			}
			writer.WriteAttributeString("Regulation", parActionMapping.RegulationSettings.RegulationType.ToString());
			writer.WriteAttributeString("RegulationStart", parActionMapping.RegulationSettings.xRegulationStart.ToString("G", cultureInfo));
			// Packs tolerance and switch-off flag into one integer, mirroring the unpacking in
			// ReadXml_Flexcon.
			num = 0;
			num = (parActionMapping.RegulationSettings.RegulationTolerance & Regulation.maskRegulationTolerance);
			num |= (parActionMapping.RegulationSettings.RegulationLightSwitchOff ? Regulation.maskRegulationLightSwitchOff : 0);
			writer.WriteAttributeString("RegulationTolerance", num.ToString());
			num = 0;
			num = (parActionMapping.RegulationSettings.RegulationGeometryFactor & Regulation.maskRegulationGeometryFactor);
			writer.WriteAttributeString("RegulationDaylightCorrection", num.ToString());
			// RegulationToleranceCount and RegulationParam2 are always written as -1, and
			// ReadXml_Flexcon does not read them.
			num = -1;
			writer.WriteAttributeString("RegulationToleranceCount", num.ToString());
			num = -1;
			// Both values are written only when both are non-zero; otherwise the value is -1.
			// Sensor result 291 and arc power 250 give 291 + (250 << 16) = 16384291. An arc power
			// of 32768 or more makes the int negative, which the reader's long mask still splits
			// correctly.
			if (parActionMapping.RegulationSettings.RegulationArcPower255Prozent != 0 && parActionMapping.RegulationSettings.RegulationSensorResult != 0)
			{
				num = (int)parActionMapping.RegulationSettings.RegulationSensorResult;
				num += (int)parActionMapping.RegulationSettings.RegulationArcPower255Prozent << 16;
			}
			writer.WriteAttributeString("RegulationParam1", num.ToString());
			num = -1;
			writer.WriteAttributeString("RegulationParam2", num.ToString());
			writer.WriteAttributeString("RegulationSetPoint", parActionMapping.RegulationSettings.RegulationSetPoint.ToString("G", cultureInfo));
			writer.WriteEndElement();
		}
		/// <summary>
		/// Inverse of ReadXmlAction_Flexcon: StoreSetPointValue is written as StoreRegulationLevel,
		/// and every other action by its enum name.
		/// </summary>
		public void WriteXmlAction_Flexcon(Common.XmlTextWriterEx writer)
		{
			string value = string.Empty;
			if (this.itemAction != action.ActionId.StoreSetPointValue)
			{
				value = this.itemAction.ToString();
			}
			else
			{
				value = "StoreRegulationLevel";
			}
			writer.WriteAttributeString("Action", value);
		}
		/// <summary>
		/// Inverse of ReadXmlType_Flexcon, writing GotoLightLevel as SetLightLevel.
		/// </summary>
		public void WriteXmlType_Flexcon(Common.XmlTextWriterEx writer)
		{
			string value = string.Empty;
			if (this.itemActionType != action.ActionId.GotoLightLevel)
			{
				value = this.itemActionType.ToString();
			}
			else
			{
				value = "SetLightLevel";
			}
			writer.WriteAttributeString("Type", value);
		}
		/// <summary>
		/// Writes Professional v1 attributes only, with no start or end element, so the caller's
		/// element must be open. Scenes and the reference ballast are written by Name, not id, and
		/// all 16 Scene attributes appear, empty for null slots; ReadXmlFinalize's name fallback
		/// resolves them. No Id and no regulation attributes are written here.
		/// </summary>
		public void WriteXml_Professional_v1(Common.XmlTextWriterEx writer)
		{
			int num = 0;
			string attributeName = string.Empty;
			CultureInfo cultureInfo = new CultureInfo("en-us");
			writer.WriteAttributeString("Oel", this.oel);
			writer.WriteAttributeString("LightLevel", this.LightLevel.ToString("G", cultureInfo));
			writer.WriteAttributeString("ReferenceBallast", (this.referenceBallast != null) ? this.referenceBallast.Name : "");
			for (num = 0; num < 16; num++)
			{
				attributeName = "Scene";
				if (num != 0)
				{
					attributeName += (num + 1).ToString();
				}
				writer.WriteAttributeString(attributeName, (this.sceneLst[num] != null) ? this.sceneLst[num].Name : "");
			}
			writer.WriteAttributeString("ID", this.itemAction.ToString());
			writer.WriteAttributeString("ID2", this.itemActionType.ToString());
			writer.WriteAttributeString("DelayBeforeAction", this.delayBeforeAction.ToString());
			// Written as its integer value, matching the integer read in ReadXml_Professional_v1.
			writer.WriteAttributeString("Type", ((int)this.type).ToString());
			writer.WriteAttributeString("RelayState", this.relayState.ToString());
			writer.WriteAttributeString("RelayNumber", this.relayNr.ToString());
			writer.WriteAttributeString("FadeTime", this.fadeInTime.ToString());
			writer.WriteAttributeString("FadeOutTime", this.fadeOutTime.ToString());
			writer.WriteAttributeString("ActionNumber", this.actionNr.ToString());
			writer.WriteAttributeString("Reduction", this.reduction.ToString("G", cultureInfo));
			writer.WriteAttributeString("ReductionLimitEcg", this.limitEcg.ToString());
			writer.WriteAttributeString("ReductionLimitEcgValue", this.limitEcgValue.ToString("G", cultureInfo));
			writer.WriteAttributeString("Endless", this.actionEndless.ToString());
			writer.WriteAttributeString("ActionLoop", this.actionLoop.ToString());
			writer.WriteAttributeString("ColorTemperature", this.ColorTemperature.ToString("G", cultureInfo));
			writer.WriteAttributeString("Red", this.ColorRed.ToString());
			writer.WriteAttributeString("Green", this.ColorGreen.ToString());
			writer.WriteAttributeString("Blue", this.ColorBlue.ToString());
		}
		/// <summary>
		/// Builds the short display text for the item's parameter; actions not handled below give
		/// an empty string. Localised parts come from Resource.GetString.
		/// </summary>
		public string ActionItemGetValue()
		{
			string result = string.Empty;
			string key = string.Empty;
			int num;
			switch (this.itemAction)
			{
			// With reduction 50, limitEcg on and limitEcgValue 20, this gives "50% ", then the
			// IDS_LimitEcg text, then "(20%)".
			case action.ActionId.ReductionTo:
				result = this.reduction.ToString();
				result += "%";
				if (this.limitEcg)
				{
					result += " ";
					result += Resource.GetString("IDS_LimitEcg");
					result += "(";
					result += Math.Round(this.limitEcgValue, 1).ToString();
					result += "%)";
				}
				break;
			case action.ActionId.StoreScene:
				if (this.sceneLst[0] != null)
				{
					result = this.sceneLst[0].Name;
				}
				break;
			// ActionNr is zero-based, so 0 shows as "1", followed by "endless" or the loop count
			// in brackets.
			case action.ActionId.GotoAction:
				result += (this.ActionNr + 1).ToString();
				result += "  (";
				if (this.actionEndless)
				{
					result += Resource.GetString("IDS_Endless");
				}
				else
				{
					result += Resource.GetString("IDS_LoopCount");
					result += ": ";
					result += this.ActionLoop.ToString();
				}
				result += ")";
				break;
			// Relay 1 with state On gives "K1  " followed by the IDS_On text.
			case action.ActionId.Relay:
				result += "K";
				result += this.relayNr.ToString();
				result += "  ";
				switch (this.relayState)
				{
				case action.RelayState.Off:
					key = "IDS_Off";
					break;
				case action.RelayState.On:
					key = "IDS_On";
					break;
				case action.RelayState.Toggle:
					key = "IDS_Toggle";
					break;
				}
				result += Resource.GetString(key);
				break;
			// A fixed stored level shows as a number rounded to one decimal without a percent
			// sign; LightLevelCurrent shows its resource text instead.
			case action.ActionId.StoreLightLevel:
				switch (this.itemActionType)
				{
				case action.ActionId.LightLevelFix:
					result = Math.Round(this.lightLevel, 1).ToString();
					break;
				case action.ActionId.LightLevelCurrent:
					result = Resource.GetString(action.getTxtIdFromActionId(this.itemActionType));
					break;
				}
				break;
			case action.ActionId.On:
			case action.ActionId.Toggle:
				switch (this.itemActionType)
				{
				// Lists the names of the set scene slots, separated by commas.
				case action.ActionId.SceneStepping:
					num = 0;
					while (num < this.sceneLst.GetLength(0))
					{
						if (this.sceneLst[num] != null)
						{
							if (num > 0)
							{
								result += ", ";
							}
							result += this.sceneLst[num].Name;
						}
						num++;
					}
					break;
				case action.ActionId.GotoLightLevel:
					// A level of 62.46 shows as 62.5 plus "%", with the current culture's decimal
					// separator.
					result = Math.Round(this.lightLevel, 1).ToString() + "%";
					break;
				case action.ActionId.GotoScene:
					if (this.sceneLst[0] != null)
					{
						result = this.sceneLst[0].Name;
					}
					break;
				}
				break;
			}
			return result;
		}
	}
}

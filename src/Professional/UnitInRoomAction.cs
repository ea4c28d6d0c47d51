/*
 * Ties one coupler event (the trigger) to an action and moves that link to and from two XML
 * formats and a report section. The Professional v1 reader only stores an action reference string,
 * so ReadXmlFinalize must run after the configuration's actions are loaded to turn it into an
 * action. The Flexcon reader instead builds the action and its items directly from nested
 * ActionItem elements while reading. IsUsed and ReportAdd then work on the resolved usedAction.
 */
namespace Professional
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Data;
	using System.Xml;

    using Common;

    public class UnitInRoomAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnitInRoomAction"/> class.
        ///   
        /// </summary>
        public UnitInRoomAction()
        {
            // Every instance gets an id at construction; ReadXml_Flexcon overwrites it with the
            // file's Id attribute when present.
            Common.Global.data.CreateUniqueId(ref this.id, Common.Const.CLASS_ID_action);
        }

        public CouplerEvent coupEvent = CouplerEvent.None; //trigger

        /// <summary>
        /// Resolved action, filled by ReadXmlFinalize or ReadXml_Flexcon; stays null when no
        /// reference matches.
        /// </summary>
        public action usedAction = null;  //Action

        /// <summary>
        /// Reference text read from the file, used only to resolve usedAction later; it may hold an
        /// action id or, for files that carry only the Action attribute, an action name.
        /// </summary>
        public string usedActionId = string.Empty;

        public string id = string.Empty;

        public Modes flag = Modes.DisplayOpen;

        public void ReadXml_Professional_v1(XmlTextReaderEx reader)
        {
            // One integer is reused for both the coupler event and the flag; the coupler event
            // falls back to 0 when its attribute is absent.
            int intFlag = (int)this.flag;

            reader.ReadAttrInt("CouplerEvent", ref intFlag, 0);
            this.coupEvent = (CouplerEvent)intFlag;

            this.usedActionId = string.Empty;
            // Prefers the Id attribute and falls back to the Action attribute, which the writer
            // fills with the action name, so ReadXmlFinalize has to try both an id and a name
            // lookup.
            reader.ReadAttrString("Id", ref this.usedActionId, this.usedActionId);
            if (this.usedActionId.Length == 0)
            {
                reader.ReadAttrString("Action", ref this.usedActionId, this.usedActionId); //2016-06-09 compatibility with V1.5.0.60
            }

            // Any exception while reading the flag is ignored and the flag keeps its earlier
            // value.
            try
            {
                reader.ReadAttrInt("Flag", ref intFlag, intFlag);
                this.flag = (Modes)intFlag;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes both the action name and its id so either reader path can resolve it; both are
        /// empty strings when no action is assigned.
        /// </summary>
        public void WriteXml_Professional_v1(XmlTextWriterEx writer)
        {
            writer.WriteAttributeString("CouplerEvent", ((int)this.coupEvent).ToString());
            writer.WriteAttributeString("Action", this.usedAction != null ? this.usedAction.Name : "");
            writer.WriteAttributeString("Id", this.usedAction != null ? this.usedAction.id : "");
            writer.WriteAttributeString("Flag", ((int)this.flag).ToString());
        }

        /// <summary>
        /// Reads the XML finalize.
        /// </summary>
        /// <param name="parConfig">The par config.</param>
        public void ReadXmlFinalize(Configuration parConfig)
        {
            // Looks the reference up as an id first, then as a name through xActionGet; an
            // exception there is swallowed and usedAction stays null.
            this.usedAction = parConfig.ActionGetById(this.usedActionId);
            if (this.usedAction == null)
            {
                try
                {
                    this.usedAction = parConfig.xActionGet(this.usedActionId);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Indicates zone#It is used.
        /// </summary>
        /// <param name="parCfg">The par CFG.</param>
        /// <returns>
        /// Action.ActionState
        /// </returns>
        public action.ActionState IsUsed(List<SyrovioProjectError> errorList, Configuration parCfg, ActionMapping parActionMapping)
        {
            // Without a resolved action the result is NotAssigned; otherwise validity is decided
            // by the action for this coupler event, which may add entries to errorList.
            action.ActionState retVal = action.ActionState.NotAssigned;
            if (this.usedAction != null)
            {
                retVal = this.usedAction.isValid(errorList, this.coupEvent, parCfg, parActionMapping);
            }

            return retVal;
        }

        /// <summary>
        /// Reads one Action element: its attributes, then child nodes until the matching Action end
        /// element or the end of input. The Name attribute defaults to the Id, and the action is
        /// found or created by that name.
        /// </summary>
        public void ReadXml_Flexcon(XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig, ActionMapping parActionMapping)
        {
            int intFlag = (int)this.flag;
            bool isEmpty = false;
            string name = string.Empty;

            reader.ReadAttrString("Id", ref this.id, this.id);
            this.coupEvent = (CouplerEvent)reader.ReadAttrEnum("Type", typeof(CouplerEvent), (int)CouplerEvent.None);
            reader.ReadAttrString("Name", ref name, this.id);

            isEmpty = reader.IsEmptyElement;
            while (!isEmpty)
            {
                isEmpty = !reader.Read();
                if (!isEmpty)
                {
                    switch (reader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:

                            if (reader.Name == "ActionItem")
                            {
                                // On each ActionItem the action is looked up by name; if none
                                // exists, an empty one with that name is created and added to the
                                // configuration's ActionList so it is shared from then on.
                                this.usedAction = parConfig.xActionGet(name);
                                if (this.usedAction == null)
                                {
                                    this.usedAction = new action(CouplerEvent.None);
                                    this.usedAction.items.Clear();
                                    this.usedAction.Name = name;
                                    parConfig.ActionList.Add(this.usedAction);
                                }

                                if (this.usedAction != null)
                                {
                                    this.usedActionId = this.usedAction.id;

                                    // Each ActionItem element becomes one item appended in
                                    // document order, so the item order matches the file.
                                    var actionItem = new ActionItem();
                                    actionItem.ReadXml_Flexcon(reader, parConfigType, parConfig, parActionMapping);

                                    this.usedAction.items.Add(actionItem);
                                }
                            }

                            break;
                        case System.Xml.XmlNodeType.EndElement:

                            if (reader.Name == "Action")
                            {
                                // At the closing Action element, the action whose id equals this
                                // element's Id gets a None item appended unless its list already
                                // ends with one. Example: items [On, Off] become [On, Off, None];
                                // an empty list becomes [None].
                                var action = parConfig.ActionGetById(id);
                                bool addNone = false;

                                if (action != null)
                                {
                                    if (action.items.Count == 0)
                                    {
                                        addNone = true;
                                    }
                                    else
                                    {
                                        addNone = action.items[action.items.Count - 1].ItemAction != global::Professional.action.ActionId.None;
                                    }

                                    if (addNone)
                                    {
                                        var actionItem = new ActionItem();
                                        actionItem.ItemAction = global::Professional.action.ActionId.None;
                                        actionItem.ItemActionType = global::Professional.action.ActionId.None;

                                        action.items.Add(actionItem);
                                    }
                                }

                                // Reaching the Action end element ends the loop, leaving the
                                // reader on that end element.
                                isEmpty = true;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes nothing when no action is assigned; otherwise the Type attribute carries the
        /// coupler event's name, while the Professional v1 writer stores it as an integer.
        /// </summary>
        public void WriteXml_Flexcon(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig, ActionMapping parActionMapping)
        {
            if (this.usedAction != null)
            {
                writer.WriteStartElement("Action");

                writer.WriteAttributeString("Id", id);
                writer.WriteAttributeString("Name", this.usedAction.Name);
                writer.WriteAttributeString("Type", this.coupEvent.ToString());

                this.usedAction.WriteXml_Flexcon(writer, parConfigType, parConfig, parActionMapping);

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Adds to the report section a caption row for the coupler event, a header row whose
        /// columns depend on the event, and one row per shown action item. usedAction must be
        /// assigned; the item loop dereferences it without a null check.
        /// </summary>
        public void ReportAdd(ReportSection parRepSec, int parFadeInDefault, int parFadeOutDefault, int parFadeOutPirDefault)
        {
            string str;
            ReportSectionRow repSecRow = null;
            int fadeTime;

            bool hasFadeIn = false;
            bool hasDimTime = false;
            bool hasValue = false;
            bool hasTypeItems = false;

            bool standardFade = false;

            // Marker appended to fade times that come from the defaults passed in rather than from
            // the item.
            string fadeTimeStandardStr = " ";
            fadeTimeStandardStr += Resource.GetString("IDS_GloableValueMarker");

            // Movement, Timer, ShortPress, DoublePress, Off and On show Type, Value, wait time and
            // both fade columns; every other event, including unlisted ones, shows only Number and
            // Action.
            switch (coupEvent)
            {
                case CouplerEvent.Movement:
                    hasFadeIn = true;
                    hasDimTime = true;
                    hasValue = true;
                    hasTypeItems = true;
                    break;

                case CouplerEvent.Timer:
                    hasFadeIn = true;
                    hasDimTime = true;
                    hasValue = true;
                    hasTypeItems = true;
                    break;

                case CouplerEvent.ShortPress:
                case CouplerEvent.DoublePress:
                case CouplerEvent.Off:
                case CouplerEvent.On:
                    hasFadeIn = true;
                    hasDimTime = true;
                    hasValue = true;
                    hasTypeItems = true;
                    break;

                case CouplerEvent.ShortPressUp:
                case CouplerEvent.LongPress:
                case CouplerEvent.LeftLongPress:
                case CouplerEvent.RightLongPress:
                case CouplerEvent.LongPressEnd:
                case CouplerEvent.LightLevel:
                default:
                    hasTypeItems = false;
                    hasFadeIn = false;
                    hasDimTime = false;
                    hasValue = false;
                    break;
            }

            str = Resource.GetString(Common.Global.data.Descr.GetTxtIdFromCouplerEvent(this.coupEvent));

            repSecRow = new ReportSectionRow();
            repSecRow.AddText(str, true); //CouplerDescripton
            parRepSec.AddRow(repSecRow);

            repSecRow = new ReportSectionRow();
            repSecRow.AddText(Resource.GetString("IDS_Number"), true); //Number
            repSecRow.AddText(Resource.GetString("IDS_Action"), true);
            if (hasTypeItems)
            {
                repSecRow.AddText(Resource.GetString("IDS_Type"), true);
            }
            if (hasValue)
            {
                repSecRow.AddText(Resource.GetString("IDS_Value"), true);
            }

            if (hasDimTime)
            {
                str = Resource.GetString("IDS_WaitTime") + " (" + Resource.GetString("IDS_SecondsUnit") + ")";
                repSecRow.AddText(str, true);
            }
            if (hasFadeIn)
            {
                str = Resource.GetString("IDS_FadeInTime") + " (" + Resource.GetString("IDS_SecondsUnit") + ")";
                repSecRow.AddText(str, true);

                str = Resource.GetString("IDS_FadeOutTime") + " (" + Resource.GetString("IDS_SecondsUnit") + ")";
                repSecRow.AddText(str, true);
            }

            parRepSec.AddRow(repSecRow);

            // The first item is always shown, even when it is None, and later None items are
            // skipped; numbering keeps the item position, so items [On, None, Off] give rows 1 and
            // 3.
            for (var j = 0; j < this.usedAction.items.Count; j++)
            {
                //Show actions only if not after 'None' -Action) But always show at least one 'none'-Action
                if ((j == 0) || (this.usedAction.items[j].ItemAction != action.ActionId.None))
                {
                    repSecRow = new ReportSectionRow();

                    //---------------------------------------------------
                    // Number
                    //---------------------------------------------------
                    repSecRow.AddText((j + 1).ToString());

                    //---------------------------------------------------
                    // ActionStr
                    //---------------------------------------------------
                    str = action.getTxtIdFromActionId(this.usedAction.items[j].ItemAction);
                    repSecRow.AddText(Resource.GetString(str));

                    // A None item fills only the Number and Action cells, so its row is shorter
                    // than the header row.
                    if (this.usedAction.items[j].ItemAction != action.ActionId.None)
                    {
                        //---------------------------------------------------
                        // Typ/On Off/Toggle
                        //---------------------------------------------------
                        str = string.Empty;
                        if (hasTypeItems)
                        {
                            // The type cell is filled only for items with a type that are switched
                            // on; otherwise an empty cell is still added to keep the columns
                            // aligned.
                            if (this.usedAction.items[j].ItemActionType != action.ActionId.None)
                            {
                                if (this.usedAction.items[j].isOn())
                                {
                                    str = action.getTxtIdFromActionId(this.usedAction.items[j].ItemActionType);
                                    str = Resource.GetString(str);
                                }
                            }

                            repSecRow.AddText(str);
                        }

                        //---------------------------------------------------
                        // Value
                        //---------------------------------------------------
                        str = this.usedAction.items[j].ActionItemGetValue();
                        if (hasValue)
                        {
                            repSecRow.AddText(str);
                        }

                        //---------------------------------------------------
                        // Dim Time
                        //---------------------------------------------------
                        if (hasDimTime)
                        {
                            // DelayBeforeAction is in milliseconds and shown in seconds rounded to
                            // one decimal, e.g. 2340 gives 2.34 and is printed as 2.3.
                            double iTime = (double)(this.usedAction.items[j].DelayBeforeAction / 1000.0);
                            repSecRow.AddText(Math.Round(iTime, 1).ToString());
                        }

                        //---------------------------------------------------
                        // Fading
                        //---------------------------------------------------
                        if (hasFadeIn)
                        {
                            //---------------------------------------------------
                            // Fade in
                            //---------------------------------------------------
                            str = string.Empty;
                            // A fade-in time is shown only for items that switch on; FadeInTime of
                            // -1 means the default parFadeInDefault is used and the marker is
                            // appended. The value is converted to seconds by
                            // DaliUtil.FadeTime2Seconds and printed with one decimal.
                            if (this.usedAction.items[j].isOn())
                            {
                                if (this.usedAction.items[j].FadeInTime != -1)
                                {
                                    fadeTime = this.usedAction.items[j].FadeInTime;
                                }
                                else
                                {
                                    fadeTime = parFadeInDefault;
                                }

                                standardFade = (this.usedAction.items[j].FadeInTime == -1);

                                double fadeTimeInSeconds = DaliUtil.FadeTime2Seconds(fadeTime);
                                str = fadeTimeInSeconds.ToString("F01");

                                if (standardFade)
                                {
                                    str += fadeTimeStandardStr;
                                }
                            }

                            repSecRow.AddText(str);

                            //---------------------------------------------------
                            // Fade out
                            //---------------------------------------------------
                            str = string.Empty;
                            // Reset so a default fade-in does not mark the fade-out cell.
                            standardFade = false;

                            // Fade-out is shown for items that switch off or toggle; with -1,
                            // movement events use the PIR default and all other events use the
                            // general fade-out default.
                            if (this.usedAction.items[j].isOff() || (this.usedAction.items[j].ItemAction == action.ActionId.Toggle))
                            {
                                if (this.coupEvent == CouplerEvent.Movement)
                                {
                                    if (this.usedAction.items[j].FadeOutTime != -1)
                                    {
                                        fadeTime = this.usedAction.items[j].FadeOutTime;
                                    }
                                    else
                                    {
                                        fadeTime = parFadeOutPirDefault;
                                    }
                                }
                                else
                                {
                                    if (this.usedAction.items[j].FadeOutTime != -1)
                                    {
                                        fadeTime = this.usedAction.items[j].FadeOutTime;
                                    }
                                    else
                                    {
                                        fadeTime = parFadeOutDefault;
                                    }
                                }

                                standardFade = (this.usedAction.items[j].FadeOutTime == -1);

                                double fadeTimeInSeconds = DaliUtil.FadeTime2Seconds(fadeTime);
                                str = fadeTimeInSeconds.ToString("F01");

                                if (standardFade)
                                {
                                    str += fadeTimeStandardStr;
                                }
                            }

                            repSecRow.AddText(str);
                        } //if (hasFadeIn)
                    }

                    //---------------------------------------------------
                    // row complete
                    //---------------------------------------------------
                    parRepSec.AddRow(repSecRow);
                }
            }
        }
    }
}

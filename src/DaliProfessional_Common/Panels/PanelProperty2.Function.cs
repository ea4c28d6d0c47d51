/*
 * Builds the property panel content for one function (an action mapping) in a docking tool window.
 * GetExpanderData_Function lists the expanders: General, then one entry per event action, then
 * Regulation. The DlgGetStatusExpander_* methods validate each expander and set its LED image and
 * state text through SetPanelState. The DlgGetGridData_* methods fill the property grid rows, and
 * the Add* helpers each append one PropertyGridData row for an action item. All of these read the
 * shared currentData.ActionMapping and Cfg. Building the event grid also changes the model: it
 * trims or extends the action's item list and corrects item types.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Common;
using Common.Global;
using Common.Panels;
using Common.Controls;
using Professional;
using action=Professional.action;

namespace DaliProfessional_Common.Panels
{
  public partial class PanelProperty2 : ToolWindow
  {
    /////////////////////////////////////////////////////////////
    //
    //
    // general
    //
    //
    /////////////////////////////////////////////////////////////
    private void GetExpanderData_Function(object parData, PropertyExpanderData parExpanderData)
    {
      try
      {
        String txt;
        String txtElementId;


        // Entries are added in a fixed order: General first, then the event entries, then
        // Regulation. Any exception ends the method quietly and keeps only the entries added so
        // far.
        parExpanderData.Type = ExpanderType.Function.ToString();

        parExpanderData.AddEntry(ExpanderType.Function_General.ToString(), Resource.GetString("IDS_General"), null);

        if (currentData.ActionMapping != null)
        {
          // The outer loop walks the used events and the inner loop walks every action. Entries
          // therefore follow the order of usedEvents, and an action matching a used event adds one
          // entry per match.
          List<CouplerEvent> usedEvents = currentData.ActionMapping.GetUsedEvents(Cfg);

          int index = 0;
          foreach (CouplerEvent usedCouplerEvent in usedEvents)
          {
            foreach (UnitInRoomAction unitInRoomAction in currentData.ActionMapping.Actions)
            {
              if (unitInRoomAction.coupEvent == usedCouplerEvent)
              {
                txt = Resource.GetString(Common.Global.data.Descr.GetTxtIdFromCouplerEvent(unitInRoomAction.coupEvent));
                // index runs across all events rather than restarting for each one. For example,
                // two used events with one action each give event ids with index 0 and 1.
                txtElementId = AddIdIndex(ExpanderType.Function_Event.ToString(), index);
                // The UnitInRoomAction becomes the entry's Tag. The event status and grid methods
                // read it back with "as UnitInRoomAction".
                parExpanderData.AddEntry(txtElementId, txt, unitInRoomAction);
                index++;
              }
            }
          }
        }
        parExpanderData.AddEntry(ExpanderType.Function_Regulation.ToString(), Resource.GetString("IDS_RegulationSettings"), null);
      }
      catch { }
    }

    /// <summary>
    /// Gives the General expander a fixed library image and leaves the state text untouched.
    /// </summary>
    private void DlgGetStatusExpander_Function_General(PropertyExpanderDataEntry parExpanderDataEntry, ref Image parImage, ref String parImageName, ref String parImageResource, ref String parState)
    {
      try
      {
        parImageName = "Button_DocumentMap";
        parImageResource = "LibrarySyrovio";
      }
      catch { }
    }

    private void DlgGetStatusExpander_Function_Regulation(PropertyExpanderDataEntry parExpanderDataEntry, ref Image parImage, ref String parImageName, ref String parImageResource, ref String parState)
    {
      try
      {
        action.ActionState actionState = action.ActionState.NotValid;
        List<SyrovioProjectError> actionErrorList = new List<SyrovioProjectError>();

        parImageName = "Button_DocumentMap";
        parImageResource = "LibrarySyrovio";

        if (currentData.ActionMapping != null)
        {
          // This text stays as the state when validation reports no errors, because SetPanelState
          // only replaces the text when the error list is non-empty.
          parState = Resource.GetString("IDS_RegulationNotUsed");
          // The reference ballast check runs first, so isValid works on the mapping as this call
          // leaves it.
          currentData.ActionMapping.CheckReferenceBallast(Cfg, null);
          actionState = currentData.ActionMapping.RegulationSettings.isValid(actionErrorList, Cfg, currentData.ActionMapping);
          SetPanelState(actionState, actionErrorList, ref parImageName, ref parState);

          // Old buttons are removed on every status query. Without this, repeated queries would
          // pile up buttons, and a button would linger after its conditions stop holding.
          parExpanderDataEntry.RemoveButtonsOld();
          if (currentData.ActionMapping.isRegulated(Cfg))
            if (actionState == action.ActionState.Valid)
            {
              // The set-point button is added only when three things hold: the mapping is
              // regulated, validation returned Valid, and the Regulation expander is the one
              // currently open.
              if (propertyControl1.CurrentExpanderData != null)
                if (propertyControl1.CurrentExpanderData.CurrentExpander != null)
                  if (propertyControl1.CurrentExpanderData.CurrentExpander.Type == ExpanderType.Function_Regulation.ToString())
                  {
                    // The DataInfo carries the MeasureSetPoint event and the mapping to
                    // ReadCouplerSetPoint through the button.
                    DataInfo DataInfoX = new DataInfo();
                    DataInfoX.EventType = DataInfo.Events.MeasureSetPoint;
                    DataInfoX.ActionMapping = currentData.ActionMapping;

                    parExpanderDataEntry.ButtonCreateAndAddOld(DataInfoX, "LightBulb16", new EventHandler(ReadCouplerSetPoint), false);

                  }
            }
        }
      }
      catch { }
    }

    /// <summary>
    /// Works out the LED and state text for one event expander from the action stored in its Tag.
    /// </summary>
    private void DlgGetStatusExpander_Function_Event(PropertyExpanderDataEntry parExpanderDataEntry, ref Image parImage, ref String parImageName, ref String parImageResource, ref String parState)
    {
      try
      {
        action.ActionState actionState = action.ActionState.NotValid;
        List<SyrovioProjectError> actionErrorList = new List<SyrovioProjectError>();
        Boolean minReductionExceeded = false;
        Boolean maxReductionExceeded = false;
        Boolean minLessMax = false;
        Int32 maxDelay = 0;
        List<CouplerEventBallastList> couplerEventBallastList = new List<CouplerEventBallastList>();
        List<CouplerEventBallastList> couplerEventBallastListPartial = new List<CouplerEventBallastList>();
        List<CouplerEventBallastList> offCouplerEventBallastList = new List<CouplerEventBallastList>();
        List<ActionCheck> actionCheckList = new List<ActionCheck>();

        parImageName = "Button_DocumentMap";
        parImageResource = "LibrarySyrovio";

        if (currentData.ActionMapping != null)
        {
          // Collects the disabled-event ballast lists from Cfg. A failure here is ignored, and the
          // later check uses whatever the lists hold.
          try { Cfg.DataCheckActionsEventDisable(offCouplerEventBallastList, actionCheckList); } catch { }

          UnitInRoomAction unitInRoomAction = parExpanderDataEntry.Tag as UnitInRoomAction;

          // This text and the document-map image remain when the Tag is not a UnitInRoomAction or
          // it has no used action.
          parState = Resource.GetString("IDS_ActionNotSelected");
          if (unitInRoomAction != null)
            if (unitInRoomAction.usedAction != null)
            {
              couplerEventBallastList.Clear();
              couplerEventBallastListPartial.Clear();
              maxDelay = 0;

              // isValid fills actionErrorList and couplerEventBallastListPartial. The reduction
              // flags and maxDelay it also returns are not used further here.
              actionState = unitInRoomAction.usedAction.isValid(actionErrorList, unitInRoomAction.coupEvent, ref minReductionExceeded, null, ref minLessMax, ref maxReductionExceeded, ref maxDelay, Cfg, currentData.ActionMapping, couplerEventBallastList, couplerEventBallastListPartial, null);

              // Only results other than NotAssigned and NotValid are checked against the disabled
              // events. Any non-empty error text demotes the state to NotValid.
              if (actionState != action.ActionState.NotAssigned && actionState != action.ActionState.NotValid)
              {
                String errorTxt = Cfg.DataCheckActionsEventDisableFormatError(couplerEventBallastListPartial, offCouplerEventBallastList, false);
                if (errorTxt.Length != 0)
                {
                  SyrovioProjectError    projectError = new SyrovioProjectError();
                  projectError.Error = RenteLor.SolrodorProjectError.UnspecifiedError;
                  projectError.Txt = errorTxt;
                  // The error is appended last. SetPanelState shows the first entry that is not
                  // NoError, so this text appears only when no earlier real error exists.
                  actionErrorList.Add(projectError);
                  actionState = action.ActionState.NotValid;
                }
              }

              SetPanelState(actionState, actionErrorList, ref parImageName, ref parState);
            }
        }
      }
      catch { }
    }

    /// <summary>
    /// Maps an action state to an LED image and picks the text to show from the error list.
    /// </summary>
    private void SetPanelState(action.ActionState parActionState, List<SyrovioProjectError> parActionErrorList, ref String parImageId, ref String parImageInfo)
    {
      try
      {
        // A state other than these three leaves parImageId as the caller set it.
        switch (parActionState)
        {
          case action.ActionState.NotValid: parImageId = "Ledred16"; break;
          case action.ActionState.NotAssigned: parImageId = "Ledlightgray16"; break;
          case action.ActionState.Valid: parImageId = "Ledgreen16"; break;
        }

        // The first error's text is the default, and the first entry whose Error is not NoError
        // replaces it. For example, [NoError "a", X "b"] gives "b". An empty list leaves
        // parImageInfo unchanged.
        if (parActionErrorList.Count > 0)
        {
          parImageInfo = parActionErrorList[0].Txt;
          foreach (SyrovioProjectError error in parActionErrorList)
          {
            if (error.Error != RenteLor.SolrodorProjectError.NoError)
            {
              parImageInfo = error.Txt;
              break;
            }
          }
        }
      }
      catch { }
    }

    /// <summary>
    /// Produces the two General rows, Name and SwitchStatus. Each is tagged with the expander type
    /// and the mapping, which identify what the row edits.
    /// </summary>
    private void DlgGetGridData_Function_General(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
    {
      try
      {
        PropertyGridData propertyGridData = null;
        String category = " " + Resource.GetString("IDS_Data");
        // getExpanderType converts the entry's type string back into an ExpanderType for the row
        // tags.
        ExpanderType expanderType = getExpanderType(parCurrentExpander.Type);

        /////////////////////////////////////////////////////////////
        //
        //	name
        //
        /////////////////////////////////////////////////////////////	
        propertyGridData = new PropertyGridData();
        propertyGridData.Id = "Name";
        propertyGridData.TagList.Add(expanderType);
        propertyGridData.TagList.Add(currentData.ActionMapping);
        propertyGridData.Category = category;
        propertyGridData.HelpTxt = String.Empty;
        propertyGridData.Visible = true;
        propertyGridData.Editor = PropertyGridData.EditorType.Value;
        propertyGridData.EditorParam = null;
        propertyGridData.Text = Resource.GetString("IDS_Name");
        propertyGridData.Val = currentData.ActionMapping.Name;
        propertyGridData.ReadOnly = false;
        parGridDataList.Add(propertyGridData);

        /////////////////////////////////////////////////////////////
        //
        //	SwitchStatus
        //
        /////////////////////////////////////////////////////////////	
        propertyGridData = new PropertyGridData();
        propertyGridData.Id = "SwitchStatus";
        propertyGridData.TagList.Add(expanderType);
        propertyGridData.TagList.Add(currentData.ActionMapping);
        propertyGridData.Category = category;
        propertyGridData.HelpTxt = String.Empty;
        // The switch row is shown only when the mapping uses a switch. It offers the three linkage
        // modes: toggle, parallel and series.
        propertyGridData.Visible = currentData.ActionMapping.isSwitchUsed();
        propertyGridData.Editor = PropertyGridData.EditorType.Value;
        propertyGridData.EditorParam = null;
        propertyGridData.Text = Resource.GetString("IDS_Name");
        propertyGridData.Val = currentData.ActionMapping.SwitchType;
        propertyGridData.AddEntry(Resource.GetString("IDS_SwitchToggle"), ActionMapping.SwitchLinkage.Toggle);
        propertyGridData.AddEntry(Resource.GetString("IDS_SwitchParallel"), ActionMapping.SwitchLinkage.Parallel);
        propertyGridData.AddEntry(Resource.GetString("IDS_SwitchSeries"), ActionMapping.SwitchLinkage.Series);
        propertyGridData.ReadOnly = false;
        parGridDataList.Add(propertyGridData);
      }
      catch { }
    }

    /// <summary>
    /// Emits one block of rows per action item. Each block's visibility and option lists depend on
    /// the item's action and type, and on items processed earlier.
    /// </summary>
    private void DlgGetGridData_Function_Event(List<PropertyGridData> parGridDataList, PropertyExpanderData parExpanderData, PropertyExpanderDataEntry parCurrentExpander)
    {
      try
      {
        String category = " " + Resource.GetString("IDS_Data");
        ExpanderType expanderType = getExpanderType(parCurrentExpander.Type);
        Boolean visible = true;
        String prefix = string.Empty;
        Boolean elementButtonPressUsed = false;
        Boolean elementIsMovementSensor = false;

        if (currentData.ActionMapping != null)
        {
          UnitInRoomAction unitInRoomAction = parCurrentExpander.Tag as UnitInRoomAction;

          if (unitInRoomAction != null)
            if (unitInRoomAction.usedAction != null)
            {
              
              // Movement-sensor events limit scene stepping to the items up to the first "on"
              // item; see allowSceneStepping below.
              elementIsMovementSensor = unitInRoomAction.coupEvent == CouplerEvent.Movement;
              // This flag is always true once this point is reached. Each visibility below
              // therefore depends only on the item's own conditions.
              elementButtonPressUsed = true;

              int index = 0;
              bool lastElementIsNone = false;
              int onCount = 0;
              // allowReductionByButton is carried from one iteration to the next, so each item's
              // reduction option reflects the items before it.
              bool allowReductionByButton = false;
              double fadeTimeInPercent = 100;
              
              for (index = 0; index < unitInRoomAction.usedAction.Items.Count; index++)
              {
                // The three long-press events get rows for their first item only.
                if ((unitInRoomAction.coupEvent == CouplerEvent.LongPress || unitInRoomAction.coupEvent == CouplerEvent.LeftLongPress || unitInRoomAction.coupEvent == CouplerEvent.RightLongPress) && index > 0)
                  break;

                
                if (unitInRoomAction.usedAction.items[index].isOn())
                {
                  // onCount counts the "on" items up to and including the current one.
                  onCount++;
                  fadeTimeInPercent = 100;
                }

                lastElementIsNone = unitInRoomAction.usedAction.items[index].ItemAction == action.ActionId.None;
                category = Resource.GetString("IDS_Action");
                // The category is the IDS_Action text plus the two-digit item number. For example,
                // index 0 gives "<text> 01".
                category = category + " " + (index + 1).ToString("00");

                /////////////////////////////////////////////////////////////
                //
                //	delay
                //
                /////////////////////////////////////////////////////////////				
                visible = visible && elementButtonPressUsed;
                visible = elementButtonPressUsed && !(unitInRoomAction.usedAction.items[index].ItemAction == action.ActionId.None);
                prefix = " ";
                AddWaitTime(parGridDataList, expanderType, unitInRoomAction.usedAction, visible, index, category, prefix, currentData.ActionMapping);

                /////////////////////////////////////////////
                //
                //	action
                //
                /////////////////////////////////////////////
                bool allowReduction = false;
                bool allowSceneStepping = false;
                // For a movement sensor with items On, On, item 0 has onCount 1 and allows scene
                // stepping, while item 1 has onCount 2 and does not.
                if (elementIsMovementSensor)
                  allowSceneStepping = onCount <= 1;
                else
                  allowSceneStepping = true;
                // Reduction uses the flag left by earlier items and also requires Expert access.
                allowReduction = allowReductionByButton;
                allowReduction = allowReduction && Common.Global.data.Access.Check(AccessRight.Expert);
                bool autoInsertInDeviceOptionsMaskActive = false;
                // This flag is true only for DoublePress and ShortPress. It is passed as
                // AddAction's parAllowSceneStepping, so SceneStepping appears in the action list
                // only for those two events.
                autoInsertInDeviceOptionsMaskActive =
                      unitInRoomAction.coupEvent == CouplerEvent.DoublePress ||
                      unitInRoomAction.coupEvent == CouplerEvent.ShortPress;

                visible = elementButtonPressUsed;
                AddAction(parGridDataList, expanderType, unitInRoomAction.usedAction, visible, index, category, prefix, unitInRoomAction.coupEvent, currentData.ActionMapping, allowReduction, autoInsertInDeviceOptionsMaskActive);

                /////////////////////////////////////////////
                //
                //	action 2
                //
                /////////////////////////////////////////////
                visible = unitInRoomAction.usedAction.items[index].isOn();
                // The type row is also shown for StoreLightLevel, whose choices are the fixed or
                // current light level.
                visible |= unitInRoomAction.usedAction.items[index].ItemAction == action.ActionId.StoreLightLevel;
                visible = !visible ? false : elementButtonPressUsed;
                // By position, allowSceneStepping fills AddAction2's parAllowRegulation and the
                // short/double-press flag fills its parAllowSceneStepping.
                AddAction2(parGridDataList, expanderType, unitInRoomAction.usedAction, visible, index, category, prefix, unitInRoomAction.coupEvent, currentData.ActionMapping, allowSceneStepping, autoInsertInDeviceOptionsMaskActive);

                /////////////////////////////////////////////
                //
                //	allow reduction
                //
                /////////////////////////////////////////////
                if (unitInRoomAction.usedAction.items[index].isOn())
                {
                  // This is set after AddAction has run, so it affects the next item. For example,
                  // a regulated "on" item 0 lets item 1 offer ReductionTo. An "off" item clears
                  // the flag, and other items keep it.
                  allowReductionByButton = unitInRoomAction.usedAction.items[index].isRegulated();
                }
                else
                  if (unitInRoomAction.usedAction.items[index].isOff())
                  {
                    allowReductionByButton = false;
                  }

                /////////////////////////////////////////////
                //
                //	fade time
                //
                /////////////////////////////////////////////				
                visible = unitInRoomAction.usedAction.items[index].isOn();
                visible |= unitInRoomAction.usedAction.items[index].ItemAction == action.ActionId.Off;
                visible = !visible ? false : elementButtonPressUsed;
                AddFadeTime(parGridDataList, expanderType, unitInRoomAction.usedAction, visible, index, category, prefix, currentData.ActionMapping, unitInRoomAction.usedAction.items[index].ItemAction);
                // A Toggle item gets two fade rows, fade-in from the first call and fade-out from
                // this one.
                if (unitInRoomAction.usedAction.items[index].ItemAction == action.ActionId.Toggle)
                { AddFadeTime(parGridDataList, expanderType, unitInRoomAction.usedAction, visible, index, category, prefix, currentData.ActionMapping, action.ActionId.Off); }

                /////////////////////////////////////////////
                //
                //	scene number
                //
                /////////////////////////////////////////////				
                visible =
                  (unitInRoomAction.usedAction.items[index].isOn() && unitInRoomAction.usedAction.items[index].ItemActionType == action.ActionId.GotoScene) ||
                  (unitInRoomAction.usedAction.items[index].ItemAction == action.ActionId.StoreScene);
                visible = !visible ? false : elementButtonPressUsed;
                AddScene(parGridDataList, expanderType, unitInRoomAction.usedAction, visible, index, category, prefix, currentData.ActionMapping);

                /////////////////////////////////////////////
                //
                // scene stepping
                //
                /////////////////////////////////////////////							
                visible =
                  (unitInRoomAction.usedAction.items[index].ItemAction == action.ActionId.On && unitInRoomAction.usedAction.items[index].ItemActionType == action.ActionId.SceneStepping);
                visible = !visible ? false : elementButtonPressUsed;
                AddSceneStepping(parGridDataList, expanderType, unitInRoomAction.usedAction, visible, index, category, prefix, currentData.ActionMapping);

                /////////////////////////////////////////////
                //
                // goto action
                //
                /////////////////////////////////////////////							
                visible =
                  (unitInRoomAction.usedAction.items[index].ItemAction == action.ActionId.GotoAction);
                visible = !visible ? false : elementButtonPressUsed;
                AddGotoAction(parGridDataList, expanderType, unitInRoomAction.usedAction, visible, index, category, prefix, currentData.ActionMapping);

                /////////////////////////////////////////////
                //
                //	relay state
                //
                /////////////////////////////////////////////				
                visible =
                  (unitInRoomAction.usedAction.items[index].ItemAction == action.ActionId.Relay);
                visible = !visible ? false : elementButtonPressUsed;
                AddRelayState(parGridDataList, expanderType, unitInRoomAction.usedAction, visible, index, category, prefix, currentData.ActionMapping);
                // The relay state and relay number rows share the same visibility.
                AddRelayNumber(parGridDataList, expanderType, unitInRoomAction.usedAction, visible, index, category, prefix, currentData.ActionMapping);

                /////////////////////////////////////////////
                //
                //	light level
                //
                /////////////////////////////////////////////				
                visible =
                  (unitInRoomAction.usedAction.items[index].isOn() && unitInRoomAction.usedAction.items[index].ItemActionType == action.ActionId.GotoLightLevel) ||
                  ((unitInRoomAction.usedAction.items[index].ItemAction == action.ActionId.StoreLightLevel) && (unitInRoomAction.usedAction.items[index].ItemActionType == action.ActionId.LightLevelFix));
                visible = !visible ? false : elementButtonPressUsed;
                AddLightLevel(parGridDataList, expanderType, unitInRoomAction.usedAction, visible, index, category, prefix, currentData.ActionMapping);

                /////////////////////////////////////////////
                //
                //	reduction level
                //
                /////////////////////////////////////////////
                visible = unitInRoomAction.usedAction.items[index].ItemAction == action.ActionId.ReductionTo;
                visible = !visible ? false : elementButtonPressUsed;
                AddReduction(parGridDataList, expanderType, unitInRoomAction.usedAction, visible, index, category, prefix, currentData.ActionMapping, ref fadeTimeInPercent);

                // A None item cuts off every item after it, so the list ends at the first None.
                // For example, [On, None, Off] loses Off while index 1 is processed.
                if (lastElementIsNone)
                {
                  for (int i = unitInRoomAction.usedAction.items.Count - 1; i >= 0; i--)
                  {
                    if (i > index)
                      unitInRoomAction.usedAction.items.RemoveAt(i);
                  }
                }
                else
                {
                  // When the last item is not None, a new item is appended. It is built with the
                  // current count as its index and CouplerEvent.None, which keeps an empty slot
                  // after the last configured action.
                  if (index == unitInRoomAction.usedAction.items.Count - 1)
                  {
                    ActionItem newActionItem = new ActionItem(unitInRoomAction.usedAction.items.Count, CouplerEvent.None);
                    unitInRoomAction.usedAction.items.Add(newActionItem);
                  }
                }
              }
            }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Adds the wait-time row. Like every item row, it is tagged with the expander type, mapping,
    /// action and item index.
    /// </summary>
    private void AddWaitTime(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, action parAction, Boolean parVisible, Int32 parItemIndex, String parCategory, String parPrefix, ActionMapping parActionMapping)
    {
      PropertyGridData propertyGridData = null;
      String txt = string.Empty;

      propertyGridData = new PropertyGridData();
      propertyGridData.Id = "WaitTime";
      propertyGridData.TagList.Add(parExpanderType);
      propertyGridData.TagList.Add(currentData.ActionMapping);
      propertyGridData.TagList.Add(parAction);
      propertyGridData.TagList.Add(parItemIndex);
      propertyGridData.Category = parCategory;
      propertyGridData.HelpTxt = String.Empty;
      propertyGridData.Visible = parVisible;
      propertyGridData.Editor = PropertyGridData.EditorType.WaitTime;
      propertyGridData.EditorParam = null;
      txt = txt + parPrefix;
      Double waitTime;
      txt = txt + Resource.GetString("IDS_WaitTime") + " (" + Resource.GetString("IDS_SecondsUnit") + ")";
      propertyGridData.Text = txt;
      // DelayBeforeAction is divided by 1000 to give seconds, so 2500 is shown as 2.5.
      waitTime = parAction.items[parItemIndex].DelayBeforeAction / 1000d;
      propertyGridData.Val = waitTime;
      propertyGridData.ReadOnly = false;
      parGridDataList.Add(propertyGridData);
    }

    /// <summary>
    /// Adds the action choice row. None is always offered, and the other actions are offered only
    /// if description allows them for this event and item index.
    /// </summary>
    private void AddAction(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, action parAction, Boolean parVisible, Int32 parItemIndex, String parCategory, String parPrefix, CouplerEvent parCouplerEvent, ActionMapping parActionMapping, Boolean parAllowReduction, Boolean parAllowSceneStepping)
    {
      PropertyGridData propertyGridData = null;
      List<action.ActionId> usedActions = null;
      String txt = string.Empty;

      /////////////////////////////////////////////
      //
      //	action
      //
      /////////////////////////////////////////////				
      propertyGridData = new PropertyGridData();
      propertyGridData.Id = "ID";
      propertyGridData.TagList.Add(parExpanderType);
      propertyGridData.TagList.Add(currentData.ActionMapping);
      propertyGridData.TagList.Add(parAction);
      propertyGridData.TagList.Add(parItemIndex);
      propertyGridData.Category = parCategory;
      propertyGridData.HelpTxt = String.Empty;
      propertyGridData.Visible = parVisible;
      propertyGridData.Editor = PropertyGridData.EditorType.Value;
      propertyGridData.EditorParam = null;
      txt = txt + parPrefix;
      txt = txt + Resource.GetString("IDS_Action");
      propertyGridData.Text = txt;
      // The current action is set as the value before the options are filled in.
      propertyGridData.Val = parAction.items[parItemIndex].ItemAction;
      propertyGridData.ReadOnly = false;
      parGridDataList.Add(propertyGridData);

      usedActions = description.GetPossibleActions(parCouplerEvent, parItemIndex, parActionMapping);
      propertyGridData.AddEntry(Resource.GetString("IDS_NoneComboBox"), action.ActionId.None);

      if (usedActions.Contains(action.ActionId.GotoScene))
        propertyGridData.AddEntry(Resource.GetString("IDS_GotoScene"), action.ActionId.GotoScene);

      if (usedActions.Contains(action.ActionId.SceneStepping))
        if (parAllowSceneStepping)
          propertyGridData.AddEntry(Resource.GetString("IDS_SceneStepping"), action.ActionId.SceneStepping);

      if (usedActions.Contains(action.ActionId.Off))
        propertyGridData.AddEntry(Resource.GetString("IDS_Off"), action.ActionId.Off);

      if (usedActions.Contains(action.ActionId.On))
        propertyGridData.AddEntry(Resource.GetString("IDS_On"), action.ActionId.On);

      if (usedActions.Contains(action.ActionId.Toggle))
        propertyGridData.AddEntry(Resource.GetString("IDS_Toggle"), action.ActionId.Toggle);

      if (usedActions.Contains(action.ActionId.PirEnable))
        propertyGridData.AddEntry(Resource.GetString("IDS_PirEnable"), action.ActionId.PirEnable);

      if (usedActions.Contains(action.ActionId.PirDisable))
        propertyGridData.AddEntry(Resource.GetString("IDS_PirDisable"), action.ActionId.PirDisable);

      if (usedActions.Contains(action.ActionId.Relay))
        propertyGridData.AddEntry(Resource.GetString("IDS_Relay"), action.ActionId.Relay);

      // ReductionTo also needs parAllowReduction, which is passed in from the preceding items and
      // the Expert access check.
      if (parAllowReduction)
      {
        if (usedActions.Contains(action.ActionId.ReductionTo))
          propertyGridData.AddEntry(Resource.GetString("IDS_Reduction"), action.ActionId.ReductionTo);
      }

      if (usedActions.Contains(action.ActionId.DimmDown))
        propertyGridData.AddEntry(Resource.GetString("IDS_DimmDown"), action.ActionId.DimmDown);

      // The step variants share the dim-down and dim-up labels with the plain dim actions.
      if (usedActions.Contains(action.ActionId.DimmDownStep))
        propertyGridData.AddEntry(Resource.GetString("IDS_DimmDown"), action.ActionId.DimmDownStep);

      if (usedActions.Contains(action.ActionId.DimmDownStepSingle))
        propertyGridData.AddEntry(Resource.GetString("IDS_DimmDownStepSingle"), action.ActionId.DimmDownStepSingle);

      if (usedActions.Contains(action.ActionId.DimmUp))
        propertyGridData.AddEntry(Resource.GetString("IDS_DimmUp"), action.ActionId.DimmUp);

      if (usedActions.Contains(action.ActionId.DimmUpStep))
        propertyGridData.AddEntry(Resource.GetString("IDS_DimmUp"), action.ActionId.DimmUpStep);

      if (usedActions.Contains(action.ActionId.DimmUpStepSingle))
        propertyGridData.AddEntry(Resource.GetString("IDS_DimmUpStepSingle"), action.ActionId.DimmUpStepSingle);

      if (usedActions.Contains(action.ActionId.DimmUpDown))
        propertyGridData.AddEntry(Resource.GetString("IDS_DimmUpAndDown"), action.ActionId.DimmUpDown);

      if (usedActions.Contains(action.ActionId.StepDown))
        propertyGridData.AddEntry(Resource.GetString("IDS_StepDown"), action.ActionId.StepDown);

      if (usedActions.Contains(action.ActionId.StepUp))
        propertyGridData.AddEntry(Resource.GetString("IDS_StepUp"), action.ActionId.StepUp);

      if (usedActions.Contains(action.ActionId.GotoLightLevelByCoupler))
        propertyGridData.AddEntry(Resource.GetString("IDS_GotoLightLevel"), action.ActionId.GotoLightLevelByCoupler);

      if (usedActions.Contains(action.ActionId.GotoLightLevel))
        propertyGridData.AddEntry(Resource.GetString("IDS_GotoLightLevel"), action.ActionId.GotoLightLevel);

      if (usedActions.Contains(action.ActionId.GotoStoredLightLevel))
        propertyGridData.AddEntry(Resource.GetString("IDS_GotoStoredLightLevel"), action.ActionId.GotoStoredLightLevel);

      if (usedActions.Contains(action.ActionId.StoreScene))
        propertyGridData.AddEntry(Resource.GetString("IDS_StoreScene"), action.ActionId.StoreScene);

      if (usedActions.Contains(action.ActionId.GotoAction))
        propertyGridData.AddEntry(Resource.GetString("IDS_GotoAction"), action.ActionId.GotoAction);

      if (usedActions.Contains(action.ActionId.StoreSetPointValue))
        propertyGridData.AddEntry(Resource.GetString("IDS_StoreSetPointValue"), action.ActionId.StoreSetPointValue);

      if (usedActions.Contains(action.ActionId.StoreLightLevel))
        propertyGridData.AddEntry(Resource.GetString("IDS_StoreLightLevel"), action.ActionId.StoreLightLevel);
    }

    /// <summary>
    /// Adds the action type row and corrects the item's ItemActionType in the model so that it
    /// matches one of the choices offered.
    /// </summary>
    private void AddAction2(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, action parAction, Boolean parVisible, Int32 parItemIndex, String parCategory, String parPrefix, CouplerEvent parCouplerEvent, ActionMapping parActionMapping, Boolean parAllowRegulation, Boolean parAllowSceneStepping)
    {
      PropertyGridData propertyGridData = null;
      String txt = string.Empty;
      Boolean usedScene = false;
      Boolean usedSceneStepping = false;
      Boolean usedRegulation = false;
      Boolean usedGotoStored = false;
      Boolean usedGotoLevel = false;
      Boolean usedGotoLastLevel = false;

      /////////////////////////////////////////////
      //
      //	action 2
      //
      /////////////////////////////////////////////				
      propertyGridData = new PropertyGridData();
      propertyGridData.Id = "ID2";
      propertyGridData.TagList.Add(parExpanderType);
      propertyGridData.TagList.Add(currentData.ActionMapping);
      propertyGridData.TagList.Add(parAction);
      propertyGridData.TagList.Add(parItemIndex);
      propertyGridData.Category = parCategory;
      propertyGridData.HelpTxt = String.Empty;
      propertyGridData.Visible = parVisible;
      propertyGridData.Editor = PropertyGridData.EditorType.Value;
      propertyGridData.EditorParam = null;
      txt = txt + parPrefix;
      txt = txt + Resource.GetString("IDS_Type");
      propertyGridData.Text = txt;
      propertyGridData.ReadOnly = false;
      parGridDataList.Add(propertyGridData);

      // Scene, light level and stored light level are always offered. Last level and regulation
      // are offered only with parAllowRegulation.
      usedScene = true;
      usedGotoLevel = true;
      usedGotoStored = true;
      // Scene stepping is offered only when the item's action is exactly On, so Toggle items never
      // get it.
      if (parAction.items[parItemIndex].ItemAction == action.ActionId.On)
      {
        if (parAllowSceneStepping)
        {
          usedSceneStepping = true;
        }
      }
      if (parAllowRegulation)
      {
        usedRegulation = true;
        usedGotoLastLevel = true;
      }

      // For "on" items, the types kept are GotoScene, GotoLightLevel, GotoLastLevel,
      // GotoStoredLightLevel, SceneStepping unless the action is Toggle, and Regulation when it is
      // allowed. Any other type is reset to GotoLightLevel.
      if (parAction.items[parItemIndex].isOn())
        switch (parAction.items[parItemIndex].ItemActionType)
        {
          case action.ActionId.GotoScene: break;
          case action.ActionId.SceneStepping:
            if (parAction.items[parItemIndex].ItemAction == action.ActionId.Toggle)
            {
              parAction.items[parItemIndex].ItemActionType = action.ActionId.GotoLightLevel;
            }
            break;
          case action.ActionId.GotoLightLevel: break;
          case action.ActionId.GotoLastLevel: break;
          case action.ActionId.Regulation:
            if (usedRegulation)
            {
              // A kept Regulation type triggers the reference-ballast check on the mapping.
              parActionMapping.CheckReferenceBallast(Cfg, null);
            }
            else
            {
              parAction.items[parItemIndex].ItemActionType = action.ActionId.GotoLightLevel;
            }
            break;
          case action.ActionId.GotoStoredLightLevel: break;
          default: parAction.items[parItemIndex].ItemActionType = action.ActionId.GotoLightLevel; break;
        }
      if (parAction.items[parItemIndex].ItemAction == action.ActionId.StoreLightLevel)
      {
        // StoreLightLevel accepts only the fixed or current light level type and defaults to
        // fixed. Only those two choices are listed.
        if (parAction.items[parItemIndex].ItemActionType != action.ActionId.LightLevelFix && parAction.items[parItemIndex].ItemActionType != action.ActionId.LightLevelCurrent)
        {
          parAction.items[parItemIndex].ItemActionType = action.ActionId.LightLevelFix;
        }
        propertyGridData.AddEntry(Resource.GetString("IDS_LightLevelFix"), action.ActionId.LightLevelFix);
        propertyGridData.AddEntry(Resource.GetString("IDS_LightLevelCurrent"), action.ActionId.LightLevelCurrent);
      }
      else
      {
        if (usedGotoLastLevel)
          propertyGridData.AddEntry(Resource.GetString("IDS_GotoLastLevel"), action.ActionId.GotoLastLevel);
        if (usedGotoLevel)
          propertyGridData.AddEntry(Resource.GetString("IDS_GotoLightLevel"), action.ActionId.GotoLightLevel);
        if (usedScene)
          propertyGridData.AddEntry(Resource.GetString("IDS_GotoScene"), action.ActionId.GotoScene);
        if (usedSceneStepping)
          propertyGridData.AddEntry(Resource.GetString("IDS_SceneStepping"), action.ActionId.SceneStepping);
        if (usedGotoStored)
          propertyGridData.AddEntry(Resource.GetString("IDS_GotoStoredLightLevel"), action.ActionId.GotoStoredLightLevel);
        if (usedRegulation)
          propertyGridData.AddEntry(Resource.GetString("IDS_Regulation"), action.ActionId.Regulation);
      }
      // The value is set after the corrections above, so the grid shows the corrected type.
      propertyGridData.Val = parAction.items[parItemIndex].ItemActionType;
    }

    /// <summary>
    /// Adds a fade-in or fade-out row whose choices are fade time codes.
    /// </summary>
    private void AddFadeTime(List<PropertyGridData> parGridDataList, ExpanderType parExpanderType, action parAction, Boolean parVisible, Int32 parItemIndex, String parCategory, String parPrefix, ActionMapping parActionMapping, action.ActionId actionType)
    {
      Int32 defTime;
      String txt = string.Empty;
      String tmpTxt = string.Empty;

      int tmpFadeTime = 0;
      Double dVal;
      String id = "IDS_FadeInTime";
      String fadeTimeTxt = String.Empty;

      PropertyGridData propertyGridData = null;

      //
      //
      // fade time
      //
      //
      propertyGridData = new PropertyGridData();
      // This lists 17 choices. -1 is labelled as the global setting, 0 is shown as "0.0", and
      // codes 1 to 15 are shown as the seconds from DaliUtil.FadeTime2Seconds to one decimal
      // place.
      for (defTime = -1; defTime < 16; defTime++)
      {
        switch (defTime)
        {
          case -1: dVal = defTime; txt = "<" + Resource.GetString("IDS_GlobalSetting") + ">"; break;
          case 0: dVal = defTime; txt = dVal.ToString("F01"); break;
          default: dVal = DaliUtil.FadeTime2Seconds(defTime); txt = dVal.ToString("F01"); break;
        }
        propertyGridData.AddEntry(txt, defTime);
      }

      // Off selects the fade-out field. Every other action, including the first call for Toggle,
      // uses fade-in.
      if (actionType == action.ActionId.Off)
      {
        id = "IDS_FadeOutTime";
        tmpFadeTime = parAction.items[parItemIndex].FadeOutTime;
        fadeTimeTxt = "FadeOutTime";
      }
      else
      {
        id = "IDS_FadeInTime";
        tmpFadeTime = parAction.items[parItemIndex].FadeInTime;
        fadeTimeTxt = "FadeInTime";
      }

      propertyGridData.Id = fadeTimeTxt;
      propertyGridData.TagList.Add(parExpanderType);
      propertyGridData.TagList.Add(currentData.ActionMapping);
      propertyGridData.TagList.Add(parAction);
      propertyGridData.TagList.Add(parItemIndex);
      propertyGridData.Category = parCategory;
      propertyGridData.HelpTxt = String.Empty;
      propertyGridData.Visible = parVisible;
      propertyGridData.Editor = PropertyGridData.EditorType.Value;
      propertyGridData.EditorParam = null;
      tmpTxt = tmpTxt + parPrefix;
      tmpTxt = Resource.GetString(id) + " (" + Resource.GetString("IDS_SecondsUnit") + ")";
      propertyGridData.Text = tmpTxt;
      // The stored code is the row value, not the time in seconds, so a selection writes a code
      // from -1 to 15.
      propertyGridData.Val = tmpFadeTime;
      propertyGridData.ReadOnly = false;
      parGridDataList.Add(propertyGridData);
    }
  }
}

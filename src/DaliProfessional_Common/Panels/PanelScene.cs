/*
 * A docked tool window that lets the user edit the lighting scenes of one room through a
 * SceneControl. The constructor gives the control a set of callbacks. The control calls them to
 * fetch the room's functions and scenes, to add, copy, delete and rename scenes, to write edited
 * values back into the global configuration, and to queue a scene's levels for sending over DALI.
 * Configuration changes are announced through Common.Global.data.AddEventMsg. The panel also
 * listens on the global EventMsg event, so selecting a room or function elsewhere rebuilds or
 * redisplays the control on the UI thread. Nearly every method swallows exceptions, so a failure
 * leaves its result at the default value.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections;

using System.Xml.XPath;
using System.Text;

using NewLib.Controls;
using Common;
using Professional;

using WeifenLuo.WinFormsUI.Docking;
using System.Collections.Generic;


namespace DaliProfessional_Common.Panels
{
    public class PanelScene : ToolWindow
    {

        ///<summary>
        /// The panel Picture
        /// </summary>
        private System.Windows.Forms.Panel panelScene1;

        ///<summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The scene editor that all the callbacks below are bound to. Its ControlData carries the
        /// selected room in tag, plus the current function and current scene, which the callbacks
        /// read and the selection handlers pass back into ReBuild and DisplayScenes.
        /// </summary>
        private SceneControl sceneControl1;

        /// <summary>
        /// Standard constructor
        /// </summary>
        public PanelScene()
        {
            try
            {
                // Required designer support
                this.InitializeComponent();


                // Every global data event reaches ProcessEvent, which picks out the few kinds this
                // panel reacts to.
                Common.Global.data.EventMsg += new EventHandler(this.ProcessEvent);

                // InitializeComponent must run first because it creates sceneControl1. An
                // exception anywhere in this block is swallowed and leaves the remaining callbacks
                // unset.
                sceneControl1.delegateFunctionsGet = dlgFunctionsGet;
                sceneControl1.delegateScenesGet = dlgScenesGet;
                sceneControl1.delegateFunctionSelected = dlgFunctionSelected;
                sceneControl1.delegateSceneSelected = dlgSceneSelected;
                sceneControl1.delegateSceneAdd = dlgSceneAdd;
                sceneControl1.delegateSceneCopy = dlgSceneCopy;
                sceneControl1.delegateSceneDelete = dlgSceneDelete;
                sceneControl1.delegateSceneNameChange = dlgSceneNameChange;
                sceneControl1.delegateSceneValuesChanged = dlgSceneValuesChanged;
                sceneControl1.delegateSceneLiveView = dlgSceneLiveView;
            }
            catch { }
        }

        /// <summary>
        /// Reset the layout back to default
        /// </summary>
        public override void ClearLayout()
        {
            try
            {
                // No function and no scene are passed, the same call PanelScene_Load makes at
                // startup.
                sceneControl1.DisplayScenes(true, null, null);
            }
            catch { }
        }


        #region scene
        /// <summary>
        /// The control calls this to create a scene for the room held in parData.tag. The new scene
        /// gets a generated name and one empty SceneData per ballast unit in that room. It is then
        /// appended to SirList and announced with Added and DocumentChanged events. Returns the new
        /// scene, or null when the tag is not a Room.
        /// </summary>
        private object dlgSceneAdd(sceneControlData parData)
        {
            SceneInRoom scene = null;
            try
            {
                //	.o Folder Room 1-1
                //	|	                        o  Scene 2
                //	|	                     /
                //	+-->o  Ørens Rum -->o-->o  Scene 1
                //		                   \
                //		                    o  Scene <new!>
                //
                if ((parData != null) && (parData.tag != null) && parData.tag is Room)
                {
                    scene = new SceneInRoom();
                    scene.Name = Common.Global.data.Cfg.NameCreate(DataType.Scene, "");
                    scene.room = parData.tag as Room;

                    if (scene.room != null)
                    {
                        // Levels are filled only if the room is found in RoomList by reference, so
                        // a room missing from that list yields a scene with no levels. Units that
                        // are null or are not ballasts get no entry.
                        foreach (Room room in Common.Global.data.Cfg.RoomList)
                        {
                            if (room == scene.room)
                            {
                                foreach (RoomUnit roomUnit in room.Units)
                                {
                                    if (roomUnit.unit != null && roomUnit.unit.type == DataType.Ballast)
                                    {
                                        SceneData sceneData = new SceneData();
                                        scene.levels.Add(roomUnit.unit, sceneData);
                                    }
                                }
                            }
                        }
                    }

                    // The scene is stored even when it has no levels, for example for a room
                    // without ballast units.
                    Common.Global.data.Cfg.SirList.Add(scene);


                    Common.Global.DataInfo di = new Common.Global.DataInfo();
                    di.TypeInfo = DataType.Scene;
                    Common.Global.data.AddEventMsg(di, Common.Global.DataInfo.Events.Added);
                    Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DocumentChanged, true);
                }
            }
            catch { }

            return scene;
        }



        /// <summary>
        /// Removes the scene by its id and returns what SceneRemoveById reports. The Removed and
        /// DocumentChanged events are posted whatever that result is. Returns false when
        /// parScene2Delete is not a SceneInRoom.
        /// </summary>
        private bool dlgSceneDelete(sceneControlData parData, object parScene2Delete)
        {
            bool ret = false;
            try
            {
                SceneInRoom scene = null;

                //   .o Folder Room 1-1
                //   |	                        o  Scene 2
                //   |	                     /
                //   +-->o  Ørens Rum -->o-->o  Scene 1  <-- remove this scene
                //	                        \
                //	                         o  Scene <new!>
                //

                if ((parData != null) && (parScene2Delete is SceneInRoom))
                {
                    scene = parScene2Delete as SceneInRoom;

                    ret = Common.Global.data.Cfg.SceneRemoveById(scene.id);

                    Common.Global.DataInfo di = new Common.Global.DataInfo();
                    di.TypeInfo = DataType.Scene;
                    Common.Global.data.AddEventMsg(di, Common.Global.DataInfo.Events.Removed);
                    Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DocumentChanged, true);
                }
            }
            catch { }

            return ret;
        }



        private void dlgFunctionSelected(sceneControlData parData, object parFunctionSelected)
        {
            try
            {
                ActionMapping tag;

                tag = parFunctionSelected as ActionMapping;
            }
            catch { }
        }

        private void dlgSceneSelected(sceneControlData parData, object parSceneSelected)
        {
            try
            {
                SceneInRoom tag;

                tag = parSceneSelected as SceneInRoom;
            }
            catch { }
        }


        /// <summary>
        /// Duplicates a scene through the configuration. SceneCopyById yields the new scene's id,
        /// which is then looked up so the new object can be returned to the control. Returns null
        /// when the input is not a SceneInRoom.
        /// </summary>
        private object dlgSceneCopy(sceneControlData parData, object parScene2Copy)
        {
            SceneInRoom sceneOld = null;
            SceneInRoom sceneNew = null;
            string sceneNewId = string.Empty;
            try
            {
                if ((parData != null) && parScene2Copy is SceneInRoom)
                {
                    sceneOld = parScene2Copy as SceneInRoom;

                    sceneNewId = Common.Global.data.Cfg.SceneCopyById(sceneOld.id);

                    sceneNew = Common.Global.data.Cfg.SceneGetById(sceneNewId);

                    Common.Global.DataInfo di = new Common.Global.DataInfo();
                    di.TypeInfo = DataType.Scene;
                    Common.Global.data.AddEventMsg(di, Common.Global.DataInfo.Events.Added);
                    Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DocumentChanged, true);
                }
            }
            catch { }
            return sceneNew;
        }


        /// <summary>
        /// Fills parData with the action mappings whose room is the selected Room, compared by
        /// reference. The current function survives only if it is one of the mappings added;
        /// otherwise it is set to null. When the tag is not a Room, nothing is added and the
        /// current function is cleared too.
        /// </summary>
        private void dlgFunctionsGet(sceneControlData parData)
        {
            try
            {
                bool isSelected = false;

                if ((parData != null) && (parData.tag != null) && parData.tag is Room)
                {
                    foreach (ActionMapping fm in Common.Global.data.Cfg.AmList)
                    {
                        if (fm.room != null && fm.room == (parData.tag as Room))
                        {
                            // Once a match is found, isSelected stays true. For example, with
                            // three mappings and the current one second, it turns true at the
                            // second and stays true.
                            isSelected = isSelected || (parData.currentFunction == fm);
                            parData.AddFunction(fm.Name, fm);
                        }
                    }
                }

                parData.currentFunction = isSelected ? parData.currentFunction : null;
            }
            catch { }
        }


        /// <summary>
        /// Fills parData with ballasts and scenes, but only when the current function is an
        /// ActionMapping; without one the control gets neither. Ballasts come from the function's
        /// GetBallasts, and scenes come from SirList filtered to the selected room.
        /// </summary>
        private void dlgScenesGet(sceneControlData parData)
        {
            try
            {
                if ((parData != null) && (parData.tag != null) && parData.tag is Room)
                {
                    SortedList<string, Unit> ballastInActionMapping = null;

                    ActionMapping actionMapping = parData.currentFunction as ActionMapping;

                    if (actionMapping != null)
                    {
                        ballastInActionMapping = actionMapping.GetBallasts(Common.Global.data.Cfg);

                        foreach (KeyValuePair<string, Unit> bs in ballastInActionMapping)
                        {
                            // Every ballast can take a level. Colour temperature and RGB are added
                            // only when the device has the Color feature and the unit supports
                            // that value. For example, with Color off, an RGB-capable unit is
                            // still offered as level only.
                            BallastEntry.valueType valueTypes = BallastEntry.valueType.level;

                            if ((Common.Global.data.devFeatures & Common.Global.data.Features.Color) == Common.Global.data.Features.Color)
                            {
                                if ((bs.Value.supportedValue & Unit.supportedValueType.colorTemperature) == Unit.supportedValueType.colorTemperature)
                                {
                                    valueTypes |= BallastEntry.valueType.colorTemperature;
                                }

                                if ((bs.Value.supportedValue & Unit.supportedValueType.RGB) == Unit.supportedValueType.RGB)
                                {
                                    valueTypes |= BallastEntry.valueType.RGB;
                                }
                            }

                            parData.AddBallast(bs.Value.Name, valueTypes, bs.Value);
                        }



                        // Ballasts must already be added at this point, because each scene's
                        // values are built by walking parData.ballasts.
                        SceneEntry s;
                        foreach (SceneInRoom sir in Common.Global.data.Cfg.SirList)
                        {
                            if ((sir.room != null) && (sir.room == (parData.tag as Room)))
                            {
                                s = parData.AddScene(sir.Name, sir);

                                foreach (KeyValuePair<object, BallastEntry> be in parData.ballasts)
                                {
                                    // A ballast with no entry in this scene's levels gets no scene
                                    // value in that scene.
                                    if (sir.levels.ContainsKey(be.Key as Unit))
                                    {
                                        s.AddSceneValue(sir.levels[be.Key as Unit].level, sir.levels[be.Key as Unit].dontChangeLevel,
                                                        sir.levels[be.Key as Unit].colorTemperature, sir.levels[be.Key as Unit].dontChangeColorTemperature,
                                                        sir.levels[be.Key as Unit].red, sir.levels[be.Key as Unit].green,
                                                        sir.levels[be.Key as Unit].blue, sir.levels[be.Key as Unit].dontChangeRGB, sir.levels[be.Key as Unit], be.Value);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch { }
        }


        /// <summary>
        /// Renames a scene only when the name actually differs. NameCheck may adjust parNameNew
        /// through ref and returns an empty string when the name is accepted; otherwise its text is
        /// logged as an error and false is returned. On success, a NameChanged event carrying the
        /// new name and a DocumentChanged event are posted.
        /// </summary>
        private bool dlgSceneNameChange(sceneControlData parData, object parScene2Rename, string parNameNew, string parNameOld, ref string parError)
        {
            bool ret = false;
            try
            {
                SceneInRoom scene = null;
                string debug = string.Empty;
                Common.Global.DataInfo di = new Common.Global.DataInfo();

                // Rename Scene in scene tree.
                if ((parData != null) && (parNameNew != parNameOld) && (parScene2Rename is SceneInRoom))
                {
                    scene = parScene2Rename as SceneInRoom;
                    debug = Common.Global.data.Cfg.NameCheck(ref parNameNew, DataType.Scene);

                    if (debug.Length == 0)
                    {
                        scene.Name = parNameNew;
                        ret = true;

                        di.TypeInfo = DataType.Scene;
                        di.ValueString = parNameNew;
                        Common.Global.data.AddEventMsg(di, Common.Global.DataInfo.Events.NameChanged);

                        Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DocumentChanged, true);
                    }
                    else
                    {
                        Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, debug, "");
                    }
                }
            }
            catch { }
            return ret;
        }



        /// <summary>
        /// For each ballast listed in parData, sends the scene's stored level as a direct arc power
        /// command to that ballast's address and port. Ballasts the scene holds no level for are
        /// left untouched.
        /// </summary>
        private void dlgSceneLiveView(sceneControlData parData, object parScene2Show)
        {
            try
            {
                double newLevel = 0.0;
                SceneInRoom scene = null;

                if ((parData != null) && (parScene2Show is SceneInRoom))
                {
                    scene = parScene2Show as SceneInRoom;

                    Unit ballast;
                    daliCmdEntry dce;

                    // All commands are queued under daliSndQueueLocker. PulseAll is called while
                    // the lock is still held, so any thread waiting on that object wakes only once
                    // the whole scene is queued. A failure on one ballast is caught inside the
                    // loop, so the rest are still queued.
                    lock (Common.Global.data.daliSndQueueLocker)
                    {
                        foreach (KeyValuePair<object, BallastEntry> be in parData.ballasts)
                        {
                            ballast = be.Key as Unit;
                            if (ballast != null)
                            {


                                try
                                {
                                    if (scene.levels.ContainsKey(ballast))
                                    {
                                        newLevel = scene.levels[ballast].level;
                                        // The stored level is converted by Percent2Value for this
                                        // ballast before being cast to a byte.
                                        newLevel = Common.Global.data.Percent2Value(newLevel, ballast);
                                        dce = new daliCmdEntry((byte)ballast.Address, (byte)newLevel, SendMode.DirectArcPowerCmd | SendMode.Send2Address, (byte)ballast.Port);
                                        dce.port = (byte)ballast.Port;
                                        Common.Global.data.daliSndQueue.Enqueue(dce);

                                        // This is set for every queued command, so after the loop
                                        // it holds the time of the last one.
                                        Common.Global.data.lastSendDaliCmd = DateTime.Now;
                                        Common.Global.data.lastNotSendEntry = null;
                                    }
                                }
                                catch { }
                            }
                        }

                        Monitor.PulseAll(Common.Global.data.daliSndQueueLocker);
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Copies edits from the control back into the scene's SceneData objects, visiting only
        /// ballasts the control marks as changed. For each value type (level, RGB, colour
        /// temperature), the unit must support it and the control must mark it changed. The
        /// dontChange flag is copied whenever it differs, and the value itself only when that flag
        /// is clear. DocumentChanged is posted only if at least one stored field actually differed.
        /// </summary>
        private void dlgSceneValuesChanged(sceneControlData parData, object parSceneValuesChanged)
        {
            try
            {
                SceneInRoom scene = null;
                SceneData sceneData = null;
                Unit ballast = null;
                bool documentChanged = false;

                if ((parData != null) && (parSceneValuesChanged is SceneInRoom))
                {
                    int red;
                    int green;
                    int blue;

                    scene = parSceneValuesChanged as SceneInRoom;
                    SceneEntry se = parData.GetSceneByTag(parSceneValuesChanged);

                    if (se != null)
                    {
                        foreach (KeyValuePair<object, SceneEntryValue> sev in se.sceneValues)
                        {
                            if (sev.Value.ballast != null && sev.Value.ballast.ballastChangedValues != BallastEntry.valueType.none
                                && sev.Value.ballast.tag is Unit && sev.Value.tag is SceneData)
                            {
                                sceneData = sev.Value.tag as SceneData;
                                ballast = sev.Value.ballast.tag as Unit;

                                if (((ballast.supportedValue & Unit.supportedValueType.level) == Unit.supportedValueType.level) && ((sev.Value.ballast.ballastChangedValues & BallastEntry.valueType.level) == BallastEntry.valueType.level))
                                {
                                    if (sceneData.dontChangeLevel != sev.Value.dontChangeLevel)
                                    {
                                        sceneData.dontChangeLevel = sev.Value.dontChangeLevel;
                                        documentChanged = true;
                                    }

                                    if (!sev.Value.dontChangeLevel && sceneData.level != sev.Value.level)
                                    {
                                        sceneData.level = sev.Value.level;
                                        documentChanged = true;
                                    }
                                }

                                if (((ballast.supportedValue & Unit.supportedValueType.RGB) == Unit.supportedValueType.RGB) && ((sev.Value.ballast.ballastChangedValues & BallastEntry.valueType.RGB) == BallastEntry.valueType.RGB))
                                {
                                    if (sceneData.dontChangeRGB != sev.Value.dontChangeRGB)
                                    {
                                        sceneData.dontChangeRGB = sev.Value.dontChangeRGB;
                                        documentChanged = true;
                                    }

                                    // Colour values are rounded to whole numbers with Math.Round,
                                    // which rounds halves to even: 127.6 gives 128 and 126.5 gives
                                    // 126.
                                    red = (int)Math.Round(sev.Value.red, 0);
                                    green = (int)Math.Round(sev.Value.green, 0);
                                    blue = (int)Math.Round(sev.Value.blue, 0);

                                    if (!sev.Value.dontChangeRGB && ((sceneData.red != red) || (sceneData.green != green) || (sceneData.blue != blue)))
                                    {
                                        sceneData.red = red;
                                        sceneData.green = green;
                                        sceneData.blue = blue;
                                        documentChanged = true;
                                    }
                                }

                                if (((ballast.supportedValue & Unit.supportedValueType.colorTemperature) == Unit.supportedValueType.colorTemperature) && ((sev.Value.ballast.ballastChangedValues & BallastEntry.valueType.colorTemperature) == BallastEntry.valueType.colorTemperature))
                                {
                                    if (sceneData.dontChangeColorTemperature != sev.Value.dontChangeColorTemperature)
                                    {
                                        sceneData.dontChangeColorTemperature = sev.Value.dontChangeColorTemperature;
                                        documentChanged = true;
                                    }

                                    if (!sev.Value.dontChangeColorTemperature && sceneData.colorTemperature != sev.Value.colorTemperature)
                                    {
                                        sceneData.colorTemperature = sev.Value.colorTemperature;
                                        documentChanged = true;
                                    }
                                }
                            }
                        }
                    }

                    if (documentChanged)
                    {
                        Common.Global.data.AddEventMsg(Common.Global.DataInfo.Events.DocumentChanged, true);
                    }
                }
            }
            catch { }
        }
        #endregion scene


        /// <summary>
        /// Only senders whose exact type is DataInfo are considered. Selected and TreeSelected go
        /// to Selected, and NameChanged of an action mapping or ballast goes to RoomIsSelected;
        /// every other event is ignored. The chosen handler runs on the UI thread, through Invoke
        /// when the event was raised on another thread.
        /// </summary>
        private void ProcessEvent(object sender, EventArgs e)
        {
            try
            {
                Common.Global.DataInfo.DataInfoInvokeHandler handlerMethod = null;

                if (sender != null && sender.GetType() == typeof(Common.Global.DataInfo))
                {
                    Common.Global.DataInfo di = sender as Common.Global.DataInfo;

                    switch (di.EventType)
                    {
                        case Common.Global.DataInfo.Events.Selected:
                        case Common.Global.DataInfo.Events.TreeSelected:                            
                            handlerMethod = Selected;
                            break;
                        case Common.Global.DataInfo.Events.NameChanged:

                            if ((di.TypeInfo == DataType.ActionMapping) || (di.TypeInfo == DataType.Ballast))
                            {
                                handlerMethod = RoomIsSelected;
                            }
                            break;
                    }

                    if (handlerMethod != null)
                    {
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Common.Global.DataInfo.DataInfoInvokeHandler(handlerMethod), new Object[] { di, e });
                        }
                        else
                        {
                            handlerMethod(di, e);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Dispatches a selection by its data type: a room rebuilds the control and an action
        /// mapping redisplays it. Other types are ignored.
        /// </summary>
        public void Selected(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                if (diPar != null)
                {
                    switch (diPar.TypeInfo)
                    {
                        case DataType.Room:
                            this.RoomIsSelected(diPar, e);
                            break;

                        case DataType.ActionMapping:
                            ActionMappingSelected(diPar, e);
                            break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Redisplays the control for the selected action mapping while keeping the scene currently
        /// chosen in the control.
        /// </summary>
        public void ActionMappingSelected(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                sceneControlData scd = sceneControl1.ControlData;
                sceneControl1.DisplayScenes(true, diPar.ActionMapping, scd.currentScene);

            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the control for diPar.Room, carrying over the current function and scene, then
        /// displays it. Nothing happens when that room is already the control's tag, compared by
        /// reference.
        /// </summary>
        public void RoomIsSelected(Common.Global.DataInfo diPar, EventArgs e)
        {
            try
            {
                if (diPar != null)
                {
                    //last edit scene in sceneControl1
                    sceneControlData scd = sceneControl1.ControlData;

                    //Prevent selfselection
                    if (!((scd.tag as Room) == diPar.Room))
                    {
                        sceneControl1.ReBuild(diPar.Room, scd.currentFunction, scd.currentScene);

                        sceneControl1.Display();
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Replaces the designer's fixed "Scene" caption with the localized string and shows the
        /// control with no function or scene.
        /// </summary>
        private void PanelScene_Load(object sender, EventArgs e)
        {
            try
            {
                this.TabText = Resource.GetString("IDS_Panel_Scene");
                this.Text = Resource.GetString("IDS_Panel_Scene");

                sceneControl1.ShowDontChange(true);
                sceneControl1.DisplayScenes(true, null, null);
            }
            catch { }
        }

        #region diverse
        ///<summary>
        /// Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: sceneControl1 fills panelScene1, which fills the window. HideOnClose
        /// makes closing hide the panel instead of disposing it, and the Load handler is attached
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelScene));
            this.panelScene1 = new System.Windows.Forms.Panel();
            this.sceneControl1 = new NewLib.Controls.SceneControl();
            this.panelScene1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelscene1
            // 
            this.panelScene1.BackColor = System.Drawing.Color.Transparent;
            this.panelScene1.Controls.Add(this.sceneControl1);
            this.panelScene1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelScene1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelScene1.Location = new System.Drawing.Point(0, 0);
            this.panelScene1.MinimumSize = new System.Drawing.Size(27, 27);
            this.panelScene1.Name = "panelPictureTitle";
            this.panelScene1.Size = new System.Drawing.Size(836, 630);
            this.panelScene1.TabIndex = 1;
            this.panelScene1.Text = "PictureTitle";
            // 
            // sceneControl1
            // 
            this.sceneControl1.AutoScroll = true;
            this.sceneControl1.BackColor = System.Drawing.Color.White;
            this.sceneControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sceneControl1.Location = new System.Drawing.Point(0, 0);
            this.sceneControl1.Name = "sceneControl1";
            this.sceneControl1.Size = new System.Drawing.Size(836, 605);
            this.sceneControl1.TabIndex = 0;
            // 
            // PanelScene
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(836, 630);
            this.Controls.Add(this.panelScene1);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PanelScene";
            this.TabText = "Scene";
            this.Text = "Scene";
            this.Load += new System.EventHandler(this.PanelScene_Load);
            this.panelScene1.ResumeLayout(false);
            this.panelScene1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion diverse
    }
}

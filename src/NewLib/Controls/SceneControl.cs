/*
 * A WinForms user control for editing scene values per ballast. It shows a function combo, a scene
 * combo, a scene name box, a tree of ballast entries and three sliders (brightness, colour
 * temperature, RGB). It keeps no data source of its own: controlData is cleared and refilled by
 * the host through delegateFunctionsGet and delegateScenesGet. Each user action goes out through a
 * public delegate field, after which the control usually rebuilds and calls Display. Tree
 * selection gathers SceneEntryValue items into selectedBallasts and the SceneAverage accumulators,
 * which drive the sliders; slider moves write back into those entries, relabel their nodes and
 * notify the host. Most methods catch and drop every exception, so a failing step silently ends
 * the rest of that method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NewLib.Controls {
  public partial class SceneControl : UserControl {
    #region SetGetData
    /// <summary>
    /// The single data object handed to every delegate; its functions, scenes and ballasts
    /// collections feed the combos, the tree and the toolbar state.
    /// </summary>
    public sceneControlData ControlData {
      get { return controlData; }
    }

    /// <summary>
    /// Item lists bound to the two combos; item 0 is the "none" entry whose data is an empty
    /// string, so scene items sit one index after their position in controlData.scenes.
    /// </summary>
    private List<Common.Controls.BoxData> comboDataFunction = null;
    private List<Common.Controls.BoxData> comboDataScene = null;

    /// <summary>
    /// Entries behind the selected tree nodes, rebuilt by tv_AfterSelectEx; the three slider
    /// handlers write only into these objects, and the same list instance is passed to
    /// delegateBallastsSelected.
    /// </summary>
    public List<SceneEntryValue> selectedBallasts = new List<SceneEntryValue>();

    #endregion

    private sceneControlData controlData = new sceneControlData();

    /// <summary>
    /// Per-value-type accumulators over the selected entries, reset and refilled on every
    /// selection; GetCnt() of zero means no selected ballast carries that type, which disables the
    /// matching slider. Green and blue are filled together with red, so red's count stands for all
    /// three.
    /// </summary>
    private SceneAverage level = new SceneAverage();
    private SceneAverage colorTemperature = new SceneAverage();
    private SceneAverage red = new SceneAverage();
    private SceneAverage green = new SceneAverage();
    private SceneAverage blue = new SceneAverage();

    /// <summary>
    /// Titles and units used by FormatTreeName to label scene nodes, e.g. level gives "(B:50.0%)";
    /// levelTitle and blueTitle hold the same letter.
    /// </summary>
    private string levelUnit = "%";
    private string levelTitle = "B";
    private string colorTemperatureUnit = "K";
    private string colorTemperatureTitle = "T";
    private string redUnit = string.Empty;
    private string redTitle = "R";
    private string greenUnit = string.Empty;
    private string greenTitle = "G";
    private string blueUnit = string.Empty;
    private string blueTitle = "B";

    /// <summary>
    /// Toggled by the toolbar check box; while true, CallSceneLifeView sends the current scene to
    /// delegateSceneLiveView.
    /// </summary>
    private bool liveView = false;
    #region Delegate-Deklarationen
    public delegate void FunctionSelected(sceneControlData parData, object parFunctionSelected);
    public FunctionSelected delegateFunctionSelected = null;

    #region Scene
    #region General

    /// <summary>
    /// The host returns the new scene's tag, or null when nothing was added; only a non-null result
    /// leads to rebuild and selection.
    /// </summary>
    public delegate object SceneAdd(sceneControlData parData);
    public SceneAdd delegateSceneAdd = null;

    public delegate void SceneSelected(sceneControlData parData, object parSceneSelected);
    public SceneSelected delegateSceneSelected = null;

    /// <summary>
    /// Receives the live selectedBallasts list after each tree selection; the returned object is
    /// ignored.
    /// </summary>
    public delegate object BallastsSelected(List<SceneEntryValue> selectedBallasts);
    public BallastsSelected delegateBallastsSelected = null;

    /// <summary>
    /// Returns true when the scene was deleted; only then is the control rebuilt.
    /// </summary>
    public delegate bool SceneDelete(sceneControlData parData, object parScene2Delete);
    public SceneDelete delegateSceneDelete = null;

    public delegate void SceneLiveView(sceneControlData parData, object parScene2Display);
    public SceneLiveView delegateSceneLiveView = null;

    /// <summary>
    /// Returns the tag of the copy, or null; the copy becomes the selected scene.
    /// </summary>
    public delegate object SceneCopy(sceneControlData parData, object parScene2Copy);
    public SceneCopy delegateSceneCopy = null;

    /// <summary>
    /// Return true to accept the new name; on false a non-empty parError is written to the protocol
    /// log.
    /// </summary>
    public delegate bool SceneNameChange(sceneControlData parData, object parScene2Rename, string parNameNew, string parNameOld, ref string parError);
    public SceneNameChange delegateSceneNameChange = null;

    public delegate void SceneValuesChanged(sceneControlData parData, object parSceneValuesChanged);
    public SceneValuesChanged delegateSceneValuesChanged = null;
    #endregion
    #region Rebuild Data
    /// <summary>
    /// Both rebuild delegates run on an emptied controlData and must add functions, scenes and
    /// ballasts back into it.
    /// </summary>
    public delegate void FunctionsGet(sceneControlData parData);
    public FunctionsGet delegateFunctionsGet = null;

    public delegate void ScenesGet(sceneControlData parData);
    public ScenesGet delegateScenesGet = null;
    #endregion
    #endregion Scene
    #endregion Events
    /// <summary>
    /// Holds the toolbar entries built by BuildMenueList; the constructor attaches it to
    /// toolStrip1.
    /// </summary>
    private Common.Controls.ControlMenu controlMenu = new Common.Controls.ControlMenu();

    public SceneControl() {
      try {
        this.InitializeComponent();

        this.controlMenu.UseToolBar(this.toolStrip1);
      }
      catch {
      }
    }

    /// <summary>
    /// Sets localized texts and slider ranges (brightness 0–100 with one decimal, RGB 0–255 whole
    /// numbers, colour temperature 1000–8000 whole numbers), clears the previous selection, then
    /// fills both combos and the tree.
    /// </summary>
    private void SceneControl_Load(object sender, EventArgs e) {
      try {
        this.Text = Common.Resource.GetString("IDS_Panel_Scene");
        this.label_SceneTitle.Text = Common.Resource.GetString("IDS_Scene");
        this.label_FunctionTitle.Text = Common.Resource.GetString("IDS_Function");
        this.label_NameTitle.Text = Common.Resource.GetString("IDS_Name");
        this.toolStripLabel_Title.Text = string.Empty;
        this.SliderEdit_SceneValueBrightness.Title = Common.Resource.GetString("IDS_Brightness");
        this.SliderEdit_SceneValueBrightness.Maximum = 100;
        this.SliderEdit_SceneValueBrightness.Minimum = 0;
        this.SliderEdit_SceneValueBrightness.Decimals = 1;
        this.SliderRGB_Scene.Title = Common.Resource.GetString("IDS_RGB");
        this.SliderRGB_Scene.Maximum = 255;
        this.SliderRGB_Scene.Minimum = 0;
        this.SliderRGB_Scene.Decimals = 0;
        this.SliderTuneableWhite_SceneValueColorTemperature.Title = Common.Resource.GetString("IDS_ColourTemperature");
        this.SliderTuneableWhite_SceneValueColorTemperature.Maximum = 8000;
        this.SliderTuneableWhite_SceneValueColorTemperature.Minimum = 1000;
        this.SliderTuneableWhite_SceneValueColorTemperature.Decimals = 0;
        this.selectedBallasts.Clear();
        this.SetComboBoxFunctionData();
        this.SetComboBoxSceneData();
        this.SetDataScene();
      }
      catch {
      }
    }

    /// <summary>
    /// FillTree runs first because it may clear selectedBallasts (empty tree), and SetButtons reads
    /// that list to enable the sliders.
    /// </summary>
    private void SetDataScene() {
      try {
        this.FillTree();
        this.SetButtons();
      }
      catch {
      }
    }

    /// <summary>
    /// Shows or hides the "don't change" option on all three sliders together.
    /// </summary>
    public void ShowDontChange(bool parParShowDontChange) {
      try {
        this.SliderEdit_SceneValueBrightness.ShowDontChange = parParShowDontChange;
        this.SliderTuneableWhite_SceneValueColorTemperature.ShowDontChange = parParShowDontChange;
        this.SliderRGB_Scene.ShowDontChange = parParShowDontChange;
      }
      catch {
      }
    }


    #region Delegates_Aufruf
    /// <summary>
    /// Stores the selection in controlData before notifying, so the host can read it from the data
    /// it receives.
    /// </summary>
    private void CallFunctionSelected(object parFunctionSelected) {
      try {
        this.controlData.currentFunction = parFunctionSelected;
        if (this.delegateFunctionSelected != null) {
          this.delegateFunctionSelected(this.ControlData, parFunctionSelected);
        }
      }
      catch {
      }
    }

    private void CallSceneSelected(object parSceneSelected) {
      try {
        this.controlData.currentScene = parSceneSelected;
        if (this.delegateSceneSelected != null) {
          this.delegateSceneSelected(this.ControlData, parSceneSelected);
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Called after every tree selection change, including when the selection became empty.
    /// </summary>
    private void CallBallastsSelected() {
      try {
        if (this.delegateBallastsSelected != null) {
          this.delegateBallastsSelected(this.selectedBallasts);
        }
      }
      catch {
      }
    }

    private object CallSceneAdd() {
      object retVal = null;
      try {
        if (this.delegateSceneAdd != null) {
          retVal = this.delegateSceneAdd(this.controlData);
        }
      }
      catch {
      }
      return retVal;
    }

    private bool CallSceneDelete(object parScene2Delete) {
      bool retVal = false;
      try {
        if (this.delegateSceneDelete != null) {
          retVal = this.delegateSceneDelete(this.controlData, parScene2Delete);
        }
      }
      catch {
      }
      return retVal;
    }

    /// <summary>
    /// Does nothing unless live view is switched on and a scene is current.
    /// </summary>
    private void CallSceneLifeView() {
      try {
        if (this.liveView && this.controlData.currentScene != null) {
          if (this.delegateSceneLiveView != null) {
            this.delegateSceneLiveView(this.controlData, this.controlData.currentScene);
          }
        }
      }
      catch {
      }
    }

    private bool CallSceneNameChange(object parScene2Rename, string parNameNew, string parNameOld, ref string parError) {
      bool retVal = false;
      try {
        if (this.delegateSceneNameChange != null) {
          retVal = this.delegateSceneNameChange(this.controlData, parScene2Rename, parNameNew, parNameOld, ref parError);
        }
      }
      catch {
      }
      return retVal;
    }

    private object CallSceneCopy(object parScene2Copy) {
      object retVal = null;
      try {
        if (this.delegateSceneCopy != null) {
          retVal = this.delegateSceneCopy(this.controlData, parScene2Copy);
        }
      }
      catch {
      }
      return retVal;
    }

    /// <summary>
    /// The live-view refresh is reached only when a values-changed delegate exists and a scene is
    /// current.
    /// </summary>
    private void CallSceneValuesChanged() {
      try {
        if (this.controlData.currentScene != null) {
          if (this.delegateSceneValuesChanged != null) {
            this.delegateSceneValuesChanged(this.controlData, this.controlData.currentScene);
            this.CallSceneLifeView();
          }
        }
      }
      catch {
      }
    }


    /// <summary>
    /// Clears controlData only when at least one rebuild delegate exists; with none, the existing
    /// data stays and nothing is reloaded.
    /// </summary>
    private void CallControlRebuild() {
      try {
        if (this.delegateFunctionsGet != null || this.delegateScenesGet != null) {
          this.controlData.Clear();
        }
        if (this.delegateFunctionsGet != null) {
          this.delegateFunctionsGet(this.controlData);
        }
        if (this.delegateScenesGet != null) {
          this.delegateScenesGet(this.controlData);
        }
      }
      catch {
      }
    }
    #endregion

    #region public Methods / Properties
    public string Title {
      set {
        this.toolStripLabel_Title.Text = value;
      }
    }

    /// <summary>
    /// Sets tag and current function and scene after clearing but before the rebuild delegates run,
    /// so the host sees them while filling; nothing is redrawn here, so Display must follow.
    /// </summary>
    public void ReBuild(object parTag, object parCurrentFunction, object parCurrentScene) {
      try {
        if (this.delegateFunctionsGet != null || this.delegateScenesGet != null) {
          this.controlData.Clear();
        }
        this.controlData.tag = parTag;
        this.controlData.currentFunction = parCurrentFunction;
        this.controlData.currentScene = parCurrentScene;

        if (this.delegateFunctionsGet != null) {
          this.delegateFunctionsGet(this.controlData);
        }
        if (this.delegateScenesGet != null) {
          this.delegateScenesGet(this.controlData);
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Sets the selection first so CallControlRebuild's delegates see it, then redraws through
    /// Display.
    /// </summary>
    public void DisplayScenes(bool parRebuild, object parFunction2Select, object parScene2Select) {
      try {
        this.ControlData.currentFunction = parFunction2Select;
        this.ControlData.currentScene = parScene2Select;
        if (parRebuild) {
          this.CallControlRebuild();
        }
        this.Display();
      }
      catch {
      }
    }

    /// <summary>
    /// Display Function and Scene Combobox
    /// </summary>
    public void Display() {
      try {
        SceneEntry scene = null;
        FunctionEntry function = null;
        if (this.controlData.currentFunction != null) {
          function = this.controlData.GetFunctionByTag(this.controlData.currentFunction);
        }
        if (this.controlData.currentScene != null) {
          scene = this.controlData.GetSceneByTag(this.controlData.currentScene);
        }
        // Tells the host of the current function and scene, then refills both combos, the tree and
        // the toolbar from controlData.
        this.CallFunctionSelected(this.controlData.currentFunction);
        this.CallSceneSelected(this.controlData.currentScene);
        this.SetComboBoxFunctionData();
        this.SetComboBoxSceneData();
        this.SetDataScene();
      }
      catch {
      }
    }
    #endregion public Methods / Properties

    /// <summary>
    /// Unbinds the combo before building the new list; rebinding raises SelectedIndexChanged on the
    /// "none" item, which the handler ignores because its data is not a SceneEntry.
    /// </summary>
    private void SetComboBoxSceneData() {
      try {
        this.comboBox_Scene.DataSource = null;
        this.comboBox_Scene.ValueMember = null;
        this.comboBox_Scene.DisplayMember = null;
        this.comboBox_Scene.SelectedItem = null;
        this.comboBox_Scene.SelectedIndex = -1;

        this.comboDataScene = new List<Common.Controls.BoxData>();
        this.comboDataScene.Add(new Common.Controls.BoxData(Common.Resource.GetString("IDS_NoneComboBox"), string.Empty));
        // Null scene values are skipped, so combo indices only match non-null scenes.
        foreach (KeyValuePair<object, SceneEntry> kvPair in this.controlData.scenes) {
          if (kvPair.Value != null) {
            this.comboDataScene.Add(new Common.Controls.BoxData(kvPair.Value.nameScene, kvPair.Value));
          }
        }
        this.comboBox_Scene.DataSource = this.comboDataScene;
        this.comboBox_Scene.ValueMember = Common.Controls.BoxData.ValueMember;
        this.comboBox_Scene.DisplayMember = Common.Controls.BoxData.DisplayMember;
        this.SetComboBoxSceneSelection();
      }
      catch {
      }
    }

    /// <summary>
    /// Selects the item whose tag is the same object as currentScene; with both sides typed object,
    /// == compares references. With no match, the selection left by binding stays.
    /// </summary>
    private void SetComboBoxSceneSelection() {
      try {
        for (int i = 0; i < this.comboDataScene.Count; i++) {
          SceneEntry scene = this.comboDataScene[i].Data as SceneEntry;
          if (scene != null) {
            if (scene.tag != null) {
              if (scene.tag == this.controlData.currentScene) {
                this.comboBox_Scene.SelectedItem = this.comboDataScene[i];
                this.comboBox_Scene.SelectedIndex = i;
                break;
              }
            }
          }
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Changing the combo disables the name box for the "none" item and reloads the tree only for a
    /// scene other than the current one.
    /// </summary>
    private void comboBox_Scene_SelectedIndexChanged(object sender, EventArgs e) {
      try {
        SceneEntry scene = null;
        Common.Controls.BoxData cd = (Common.Controls.BoxData)this.comboBox_Scene.SelectedItem;
        if (cd != null) {
          scene = cd.Data as SceneEntry;
          this.comboBox_Scene.DropDownStyle = ComboBoxStyle.DropDownList;
          this.textBox_SceneName.Enabled = (scene != null);
          if (scene != null) {
            // Skips the current scene, so SetComboBoxSceneSelection re-selecting it during Display
            // does not start another reload.
            if (scene.tag != this.controlData.currentScene) {
              this.CallSceneSelected(scene.tag);
              this.SetDataScene();
              this.CallSceneLifeView();
            }
          }
        }
      }
      catch {
      }
    }

    private void SetComboBoxFunctionData() {
      try {
        this.comboBox_Function.DataSource = null;
        this.comboBox_Function.ValueMember = null;
        this.comboBox_Function.DisplayMember = null;
        this.comboBox_Function.SelectedItem = null;
        this.comboBox_Function.SelectedIndex = -1;

        this.comboDataFunction = new List<Common.Controls.BoxData>();
        this.comboDataFunction.Add(new Common.Controls.BoxData(Common.Resource.GetString("IDS_NoneComboBox"), string.Empty));
        foreach (KeyValuePair<object, FunctionEntry> kvPair in this.controlData.functions) {
          if (kvPair.Value != null) {
            this.comboDataFunction.Add(new Common.Controls.BoxData(kvPair.Value.nameFunction, kvPair.Value));
          }
        }
        this.comboBox_Function.DataSource = this.comboDataFunction;
        this.comboBox_Function.ValueMember = Common.Controls.BoxData.ValueMember;
        this.comboBox_Function.DisplayMember = Common.Controls.BoxData.DisplayMember;
        this.SetComboBoxFunctionSelection();
      }
      catch {
      }
    }

    /// <summary>
    /// Unlike the scene version there is no null check on the tag, so a null currentFunction
    /// matches a function whose tag is null.
    /// </summary>
    private void SetComboBoxFunctionSelection() {
      try {
        for (int i = 0; i < this.comboDataFunction.Count; i++) {
          FunctionEntry function = this.comboDataFunction[i].Data as FunctionEntry;
          if (function != null) {
            if (function.tag == this.controlData.currentFunction) {
              this.comboBox_Function.SelectedItem = this.comboDataFunction[i];
              this.comboBox_Function.SelectedIndex = i;
              break;
            }
          }
        }
      }
      catch {
      }
    }

    private void comboBox_Function_SelectedIndexChanged(object sender, EventArgs e) {
      try {
        FunctionEntry function = null;
        Common.Controls.BoxData cd = (Common.Controls.BoxData)this.comboBox_Function.SelectedItem;
        if (cd != null) {
          function = cd.Data as FunctionEntry;
          if (function != null) {
            if (function.tag != this.controlData.currentFunction) {
              // Loads the chosen function's ballasts and scenes, as the host does for a function
              // selected elsewhere; Display tells the host of the choice.
              this.DisplayScenes(true, function.tag, this.controlData.currentScene);
            }
          }
        }
      }
      catch {
      }
    }


    /// <summary>
    /// A slider is enabled only when the current scene exists in scenes, at least one tree entry is
    /// selected and that value type has a count; e.g. two selected entries where only one has RGB
    /// give red count 1, so the RGB slider is enabled. Disabled sliders are set to 0 without
    /// raising events, and the toolbar is rebuilt last.
    /// </summary>
    private void SetButtons() {
      try {
        bool sliderBrightness = false;
        bool sliderColourTemperature = false;
        bool sliderRGB = false;
        bool act = (this.selectedBallasts.Count == 0 ? false : true);
        string sename = string.Empty;
        if (this.controlData.currentScene != null && this.controlData.scenes.ContainsKey(this.controlData.currentScene)) {
          sename = this.controlData.scenes[this.controlData.currentScene].nameScene;
          sliderBrightness = this.level.GetCnt() == 0 ? false : act;
          sliderColourTemperature = this.colorTemperature.GetCnt() == 0 ? false : act;
          sliderRGB = this.red.GetCnt() == 0 ? false : act;
        }
        this.textBox_SceneName.Text = sename;
        this.SliderEdit_SceneValueBrightness.Enabled = sliderBrightness;
        this.SliderTuneableWhite_SceneValueColorTemperature.Enabled = sliderColourTemperature;
        // Colour temperature and RGB sliders are hidden whenever disabled; the brightness slider
        // stays visible.
        this.SliderTuneableWhite_SceneValueColorTemperature.Visible = this.SliderTuneableWhite_SceneValueColorTemperature.Enabled;
        this.SliderRGB_Scene.Enabled = sliderRGB;
        this.SliderRGB_Scene.Visible = this.SliderRGB_Scene.Enabled;
        if (!sliderBrightness) {
          this.SliderEdit_SceneValueBrightness.ValueNoEvent = 0;
        }
        if (!sliderColourTemperature) {
          this.SliderTuneableWhite_SceneValueColorTemperature.ValueNoEvent = 0;
        }
        if (!sliderRGB) {
          this.SliderRGB_Scene.ValueRedNoEvent = 0;
          this.SliderRGB_Scene.ValueGreenNoEvent = 0;
          this.SliderRGB_Scene.ValueBlueNoEvent = 0;
        }
        this.BuildMenueList();
      }
      catch {
      }
    }

    #region Menubar
    /// <summary>
    /// Runs when the toolbar check box is created and copies the live-view state into it.
    /// </summary>
    private void Handler_LiveView_Init(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, ToolStripItem parToolStripItem, Control parControl) {
      try {
        CheckBox cb = parControl as CheckBox;
        if (cb != null) {
          cb.Checked = this.liveView;
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Stores the new state and, if now on, sends the current scene to the host at once.
    /// </summary>
    private void Handler_LiveView_Clicked(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender) {
      try {
        CheckBox cb = parSender as CheckBox;
        if (cb != null) {
          this.liveView = cb.Checked;
          this.CallSceneLifeView();
        }
      }
      catch {
      }
    }
    #endregion

    /// <summary>
    /// Only nodes tagged with a SceneEntryValue update the selection; ballast nodes shown without a
    /// scene and the placeholder node with a null tag are ignored.
    /// </summary>
    private void tv_SceneBallasts_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
      try {
        if (e != null) {
          if (e.Node.Tag != null) {
            if (e.Node.Tag.GetType() == typeof(SceneEntryValue)) {
              this.tv_AfterSelectEx(e.Node);
            }
          }
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Looks only among the tree's selected nodes for the node whose Tag is the same object;
    /// returns null when none matches.
    /// </summary>
    private TreeNode GetNode(SceneEntryValue parData) {
      TreeNode retVal = null;
      try {
        foreach (TreeNode tn in this.tv_SceneBallasts.SelectedNodes) {
          if (tn != null) {
            SceneEntryValue data = tn.Tag as SceneEntryValue;
            if (data != null) {
              if (data == parData) {
                retVal = tn;
                break;
              }
            }
          }
        }
      }
      catch {
      }
      return retVal;
    }

    /// <summary>
    /// Rebuilds selectedBallasts and the accumulators from every selected node, not only parTn.
    /// Each entry adds its values only for types its ballast has; e.g. entries with level 40 and 60
    /// give the level accumulator two values with their don't-change flags.
    /// </summary>
    private void tv_AfterSelectEx(TreeNode parTn) {
      try {
        SceneEntryValue data = null;
        this.selectedBallasts.Clear();
        this.level.Reset();
        this.colorTemperature.Reset();
        this.red.Reset();
        this.green.Reset();
        this.blue.Reset();
        if (parTn != null) {
          // A null Tag on parTn throws here and the catch ends the method before the host is
          // notified.
          if (parTn.Tag.GetType() == typeof(SceneEntryValue)) {
            foreach (TreeNode tn in this.tv_SceneBallasts.SelectedNodes) {
              if (tn != null) {
                data = tn.Tag as SceneEntryValue;
                if (data != null) {
                  // Entries without a ballast are neither selected nor counted.
                  if (data.ballast != null) {
                    this.selectedBallasts.Add(data);
                    if ((data.ballast.ballastType & BallastEntry.valueType.level) == BallastEntry.valueType.level) {
                      this.level.AddValue(data.level, data.dontChangeLevel);
                    }
                    if ((data.ballast.ballastType & BallastEntry.valueType.colorTemperature) == BallastEntry.valueType.colorTemperature) {
                      this.colorTemperature.AddValue(data.colorTemperature, data.dontChangeColorTemperature);
                    }
                    if ((data.ballast.ballastType & BallastEntry.valueType.RGB) == BallastEntry.valueType.RGB) {
                      this.red.AddValue(data.red, data.dontChangeRGB);
                      this.green.AddValue(data.green, data.dontChangeRGB);
                      this.blue.AddValue(data.blue, data.dontChangeRGB);
                    }
                  }
                }
              }
            }
          }
        }
        // The host is notified before the sliders are updated from the new accumulator values.
        this.CallBallastsSelected();
        this.SetSceneSlider();
      }
      catch {
      }
    }

    /// <summary>
    /// Each call adds a root node tagged with parData1 and uses the same image key for normal and
    /// selected state.
    /// </summary>
    private void AddNode(object parData1, string parTitle, string parPicture) {
      try {
        TreeNode tn = null;
        TreeNode foundNode = null;
        if (foundNode == null) {
          tn = this.tv_SceneBallasts.Nodes.Add(parTitle);
          if (tn != null) {
            tn.Tag = parData1;
            tn.SelectedImageKey = parPicture;
            tn.ImageKey = parPicture;
          }
        }
      }
      catch {
      }
    }

    /// <summary>
    /// With a current scene the tree lists its entries with their values; without one it lists all
    /// ballasts by name, whose BallastEntry tags make them unselectable for editing. An empty tree
    /// gets one placeholder node tagged null and the selection is dropped; otherwise the earlier
    /// selected entries are selected again.
    /// </summary>
    private void FillTree() {
      try {
        string newText;
        this.tv_SceneBallasts.Nodes.Clear();
        SceneEntry scene = this.controlData.GetSceneByTag(this.controlData.currentScene);
        if (scene != null) {
          foreach (KeyValuePair<object, SceneEntryValue> kvPair in scene.sceneValues) {
            if (kvPair.Value != null) {
              newText = FormatTreeName(kvPair.Value);
              this.AddNode(kvPair.Value, newText, "Ledyellow16.png");
            }
          }
        }
        else {
          foreach (KeyValuePair<object, BallastEntry> kvPair in this.controlData.ballasts) {
            if (kvPair.Value != null) {
              newText = FormatTreeName(kvPair.Value);
              this.AddNode(kvPair.Value, newText, "Ledblack16.png");
            }
          }
        }
        if (this.tv_SceneBallasts.Nodes.Count == 0) {
          this.AddNode(null, Common.Resource.GetString("IDS_NoneComboBox"), "Ledblack16.png");
          this.selectedBallasts.Clear();
        }
        else {
          TreeNode tn = null;
          // Walks the selection backwards and adds each node still found, skipping ones already
          // selected.
          for (int i = this.selectedBallasts.Count - 1; i >= 0; i--) {
            tn = this.GetNode(this.selectedBallasts[i]);
            if (tn != null) {
              if (!this.tv_SceneBallasts.SelectedNodes.Contains(tn)) {
                this.tv_SceneBallasts.SelectedNodes.Add(tn);
              }
            }
          }
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Builds "name (part) (part)" from the ballast's value types; e.g. level 50 and colour
    /// temperature 3000 give "L1 (B:50.0%) (T:3000K)", and RGB 255/0/128 gives "(R:255 G:0 B:128)".
    /// A don't-change flag replaces the number with the localized not-changed text.
    /// </summary>
    private string FormatTreeName(SceneEntryValue parScene) {
      string retVal = string.Empty;
      string brackets = string.Empty;
      try {
        if (parScene != null) {
          if (parScene.ballast != null) {
            if ((parScene.ballast.ballastType & BallastEntry.valueType.level) == BallastEntry.valueType.level) {
              if (brackets.Length != 0) {
                brackets += " ";
              }
              brackets += "(";
              brackets += this.levelTitle;
              brackets += ":";
              if (parScene.dontChangeLevel) {
                brackets += Common.Resource.GetString("IDS_NotChanged");
              }
              else {
                brackets += parScene.level.ToString("F01") + this.levelUnit;
              }
              brackets += ")";
            }
            if ((parScene.ballast.ballastType & BallastEntry.valueType.colorTemperature) == BallastEntry.valueType.colorTemperature) {
              if (brackets.Length != 0) {
                brackets += " ";
              }
              brackets += "(";
              brackets += this.colorTemperatureTitle;
              brackets += ":";
              if (parScene.dontChangeColorTemperature) {
                brackets += Common.Resource.GetString("IDS_NotChanged");
              }
              else {
                brackets += parScene.colorTemperature.ToString("F00") + this.colorTemperatureUnit;
              }
              brackets += ")";
            }
            if ((parScene.ballast.ballastType & BallastEntry.valueType.RGB) == BallastEntry.valueType.RGB) {
              if (brackets.Length != 0) {
                brackets += " ";
              }
              brackets += "(";
              if (parScene.dontChangeRGB) {
                brackets += this.redTitle;
                brackets += this.greenTitle;
                brackets += this.blueTitle;
                brackets += ":";
                brackets += Common.Resource.GetString("IDS_NotChanged");
              }
              else {
                brackets += this.redTitle;
                brackets += ":";
                brackets += parScene.red.ToString("F00") + this.redUnit;
                brackets += " ";
                brackets += this.greenTitle;
                brackets += ":";
                brackets += parScene.green.ToString("F00") + this.greenUnit;
                brackets += " ";
                brackets += this.blueTitle;
                brackets += ":";
                brackets += parScene.blue.ToString("F00") + this.blueUnit;
              }
              brackets += ")";
            }
          }
          // A null ballast throws here, outside the null check above, and the catch returns an
          // empty string.
          retVal = parScene.ballast.nameBallast;
          if (brackets.Length != 0) {
            retVal += " ";
            retVal += brackets;
          }
        }
      }
      catch {
      }
      return retVal;
    }

    /// <summary>
    /// Ballasts shown without a scene carry only their name.
    /// </summary>
    private string FormatTreeName(BallastEntry parBallast) {
      string retVal = string.Empty;
      try {
        if (parBallast != null) {
          retVal = parBallast.nameBallast;
        }
      }
      catch {
      }
      return retVal;
    }

    /// <summary>
    /// Relabels the selected nodes, notifies the host while the changed-value flags are still set,
    /// then resets the flag on every ballast so the next slider move starts clean.
    /// </summary>
    private void ChangedSelectedUnitsValue() {
      try {
        string newText;
        SceneEntryValue data = null;
        foreach (TreeNode tn in this.tv_SceneBallasts.SelectedNodes) {
          if (tn != null) {
            data = tn.Tag as SceneEntryValue;
            if (data != null) {
              newText = this.FormatTreeName(data);
              tn.Text = newText;
            }
          }
        }
        CallSceneValuesChanged();
        // A null value in ballasts throws here and stops the reset for the remaining ballasts.
        foreach (KeyValuePair<object, BallastEntry> kvPair in this.controlData.ballasts) {
          kvPair.Value.ballastChangedValues = BallastEntry.valueType.none;
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Each slider takes the accumulator value from entries not marked don't-change when any exist,
    /// otherwise from the marked ones; the check state comes from the accumulator's mix of flags.
    /// </summary>
    private void SetSceneSlider() {
      try {
        if (this.controlData.currentScene != null) {
          this.SliderEdit_SceneValueBrightness.Enabled = (this.level.GetCnt() == 0 ? false : true);
          this.SliderEdit_SceneValueBrightness.ValueNoEvent = this.level.GetValueCnt(false) != 0 ? this.level.GetValue(false) : this.level.GetValue(true);
          this.SliderEdit_SceneValueBrightness.DontChange = this.level.GetCheckState();
          this.SliderTuneableWhite_SceneValueColorTemperature.Enabled = (this.colorTemperature.GetCnt() == 0 ? false : true);
          this.SliderTuneableWhite_SceneValueColorTemperature.Visible = this.SliderTuneableWhite_SceneValueColorTemperature.Enabled;
          this.SliderTuneableWhite_SceneValueColorTemperature.ValueNoEvent = this.colorTemperature.GetValueCnt(false) != 0 ? this.colorTemperature.GetValue(false) : this.colorTemperature.GetValue(true);
          this.SliderTuneableWhite_SceneValueColorTemperature.DontChange = this.colorTemperature.GetCheckState();
          this.SliderRGB_Scene.Enabled = (this.red.GetCnt() == 0 ? false : true);
          this.SliderRGB_Scene.Visible = this.SliderRGB_Scene.Enabled;
          this.SliderRGB_Scene.ValueRedNoEvent = this.red.GetValueCnt(false) != 0 ? this.red.GetValue(false) : this.red.GetValue(true);
          this.SliderRGB_Scene.ValueGreenNoEvent = this.green.GetValueCnt(false) != 0 ? this.green.GetValue(false) : this.green.GetValue(true);
          this.SliderRGB_Scene.ValueBlueNoEvent = this.blue.GetValueCnt(false) != 0 ? this.blue.GetValue(false) : this.blue.GetValue(true);
          this.SliderRGB_Scene.DontChange = this.red.GetCheckState();
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Applies the RGB slider to every selected RGB entry: Indeterminate changes only entries not
    /// marked don't-change, Checked marks all, Unchecked clears the mark and takes the values. The
    /// changed flag is assigned, not combined, and the nodes are relabeled only if at least one
    /// entry changed.
    /// </summary>
    private void SliderRGB_Scene_ValueChanged(object sender, SliderRGBValueChangedEventArgs e) {
      try {
        bool chagedValue = false;
        SliderRGB sr = sender as SliderRGB;
        foreach (SceneEntryValue data in this.selectedBallasts) {
          if (data != null && sr != null) {
            if (data.ballast != null) {
              if ((data.ballast.ballastType & BallastEntry.valueType.RGB) == BallastEntry.valueType.RGB) {
                switch (e.dontChange) {
                  case CheckState.Indeterminate:
                    if (data.dontChangeRGB == false) {
                      if (data.red != e.red || data.green != e.green || data.blue != e.blue) {
                        data.red = e.red;
                        data.green = e.green;
                        data.blue = e.blue;
                        data.ballast.ballastChangedValues = BallastEntry.valueType.RGB;
                      }
                    }
                    break;
                  case CheckState.Checked:
                    if (data.dontChangeRGB == false) {
                      data.dontChangeRGB = true;
                      data.ballast.ballastChangedValues = BallastEntry.valueType.RGB;
                    }
                    break;
                  case CheckState.Unchecked:
                    if (data.dontChangeRGB == true) {
                      data.dontChangeRGB = false;
                      data.ballast.ballastChangedValues = BallastEntry.valueType.RGB;
                    }
                    if (data.red != e.red || data.green != e.green || data.blue != e.blue) {
                      data.red = e.red;
                      data.green = e.green;
                      data.blue = e.blue;
                      data.ballast.ballastChangedValues = BallastEntry.valueType.RGB;
                    }
                    break;
                }
              }
              // Counts any flagged ballast, including one flagged by an earlier handler whose
              // flags were not yet reset.
              chagedValue = chagedValue || (data.ballast.ballastChangedValues != BallastEntry.valueType.none);
            }
          }
        }
        if (chagedValue) {
          this.ChangedSelectedUnitsValue();
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Same pattern as the RGB handler, applied to the colour temperature of entries whose ballast
    /// has that type.
    /// </summary>
    private void SliderTuneableWhite_SceneValueColorTemperature_ValueChanged(object sender, SliderTuneableWhiteValueChangedEventArgs e) {
      try {
        bool chagedValue = false;
        SliderTuneableWhite sr = sender as SliderTuneableWhite;
        foreach (SceneEntryValue data in this.selectedBallasts) {
          if (data != null && sr != null) {
            if (data.ballast != null) {
              if ((data.ballast.ballastType & BallastEntry.valueType.colorTemperature) == BallastEntry.valueType.colorTemperature) {
                switch (e.dontChange) {
                  case CheckState.Indeterminate:
                    if (data.dontChangeColorTemperature == false && data.colorTemperature != e.sliderValue) {
                      data.colorTemperature = e.sliderValue;
                      data.ballast.ballastChangedValues = BallastEntry.valueType.colorTemperature;
                    }
                    break;
                  case CheckState.Checked:
                    if (data.dontChangeColorTemperature == false) {
                      data.dontChangeColorTemperature = true;
                      data.ballast.ballastChangedValues = BallastEntry.valueType.colorTemperature;
                    }
                    break;
                  case CheckState.Unchecked:
                    if (data.dontChangeColorTemperature == true) {
                      data.dontChangeColorTemperature = false;
                      data.ballast.ballastChangedValues = BallastEntry.valueType.colorTemperature;
                    }
                    if (data.colorTemperature != e.sliderValue) {
                      data.colorTemperature = e.sliderValue;
                      data.ballast.ballastChangedValues = BallastEntry.valueType.colorTemperature;
                    }
                    break;
                }
              }
              chagedValue = chagedValue || (data.ballast.ballastChangedValues != BallastEntry.valueType.none);
            }
          }
        }
        if (chagedValue) {
          this.ChangedSelectedUnitsValue();
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Same pattern as the RGB handler, applied to the level of entries whose ballast has that
    /// type.
    /// </summary>
    private void SliderEdit_ValueBrightness_ValueChanged(object sender, SliderEditValueChangedEventArgs e) {
      try {
        SliderEdit se = sender as SliderEdit;
        bool chagedValue = false;
        foreach (SceneEntryValue data in this.selectedBallasts) {
          if (data != null && se != null) {
            if (data.ballast != null) {
              if ((data.ballast.ballastType & BallastEntry.valueType.level) == BallastEntry.valueType.level) {
                switch (e.dontChange) {
                  case CheckState.Indeterminate:
                    if (data.dontChangeLevel == false && data.level != e.sliderValue) {
                      data.level = e.sliderValue;
                      data.ballast.ballastChangedValues = BallastEntry.valueType.level;
                    }
                    break;
                  case CheckState.Checked:
                    if (data.dontChangeLevel == false) {
                      data.dontChangeLevel = true;
                      data.ballast.ballastChangedValues = BallastEntry.valueType.level;
                    }
                    break;
                  case CheckState.Unchecked:
                    if (data.dontChangeLevel == true) {
                      data.dontChangeLevel = false;
                      data.ballast.ballastChangedValues = BallastEntry.valueType.level;
                    }
                    if (data.level != e.sliderValue) {
                      data.level = e.sliderValue;
                      data.ballast.ballastChangedValues = BallastEntry.valueType.level;
                    }
                    break;
                }
              }
              chagedValue = chagedValue || (data.ballast.ballastChangedValues != BallastEntry.valueType.none);
            }
          }
        }
        if (chagedValue) {
          this.ChangedSelectedUnitsValue();
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Acts only when the sender is a string and the text differs from the scene's name; the host
    /// decides, and on acceptance the name is stored before rebuild and redisplay.
    /// </summary>
    private void textBox_SceneName_ValueChanged(object sender, EventArgs e) {
      try {
        SceneEntry scene = this.controlData.GetSceneByTag(this.controlData.currentScene);
        if (scene != null) {
          if (sender is string) {
            bool retVal = false;
            string newVal = this.textBox_SceneName.Text;
            string error = string.Empty;
            if (newVal != scene.nameScene) {
              retVal = this.CallSceneNameChange(scene.tag, newVal, scene.nameScene, ref error);
              if (retVal == true) {
                scene.nameScene = newVal;
                this.CallControlRebuild();
                this.Display();
              }
              else {
                if (!string.IsNullOrEmpty(error)) {
                  Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, error, string.Empty);
                }
              }
            }
          }
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Copies the current scene through the host, then rebuilds and selects the copy's tag before
    /// redrawing.
    /// </summary>
    private void Handler_Scene_Copy(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender) {
      try {
        if (this.controlData.currentScene != null) {
          object retV = this.CallSceneCopy(this.controlData.currentScene);
          if (retV != null) {
            this.CallControlRebuild();
            this.CallSceneSelected(retV);
            this.Display();
          }
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Picks a neighbour before deleting, while the old combo list still exists. With [none, S1,
    /// S2, S3] and S3 selected (index 3, the last) it picks S2; with S1 (index 1) it picks S2. With
    /// only "none" and one scene, nothing is selected afterwards.
    /// </summary>
    private void Handler_Scene_Delete(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender) {
      try {
        int newIndex;
        SceneEntry toSelect = null;
        if (this.controlData.currentScene != null) {
          if (this.comboDataScene.Count > 2) {
            if (this.comboBox_Scene.SelectedIndex == this.comboDataScene.Count - 1) {
              newIndex = this.comboBox_Scene.SelectedIndex - 1;
            }
            else {
              newIndex = this.comboBox_Scene.SelectedIndex + 1;
            }
            toSelect = this.comboDataScene[newIndex].Data as SceneEntry;
          }
          if (this.CallSceneDelete(this.controlData.currentScene)) {
            object toSelectData = toSelect == null ? null : toSelect.tag;
            this.CallControlRebuild();
            this.CallSceneSelected(toSelectData);
            this.Display();
          }
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Reachable only while at least one ballast exists, since the Add entry is disabled otherwise.
    /// </summary>
    private void Handler_Scene_Add(Common.Controls.ControlMenuEntry parControlMenuEntry, object parData, object parSender) {
      try {
        object retV = this.CallSceneAdd();
        if (retV != null) {
          this.CallControlRebuild();
          this.CallSceneSelected(retV);
          this.Display();
        }
      }
      catch {
      }
    }

    #region Interfaces
    /// <summary>
    /// Title of the control menu, unlike Title, which sets the toolbar label.
    /// </summary>
    public string xTitle {
      get {
        return this.controlMenu.Title;
      }
      set {
        this.controlMenu.Title = value;
      }
    }

    public Common.Controls.ControlMenu ControlMenu {
      get {
        return this.controlMenu;
      }
    }

    /// <summary>
    /// Clears and re-adds four toolbar entries on every call: live view, copy and delete need a
    /// current scene, add needs at least one ballast. The delete entry's third text is
    /// IDS_SceneRemove with the current scene's name filled in, or an empty name.
    /// </summary>
    public void BuildMenueList() {
      try {
        string const2 = string.Empty;
        string const3 = string.Empty;

        Common.Controls.ControlMenuEntry.displayType dsBallast = this.controlData.ballasts.Count == 0 ? Common.Controls.ControlMenuEntry.displayType.disabled : Common.Controls.ControlMenuEntry.displayType.enabled;
        Common.Controls.ControlMenuEntry.displayType dsScene = this.controlData.currentScene == null ? Common.Controls.ControlMenuEntry.displayType.disabled : Common.Controls.ControlMenuEntry.displayType.enabled;
        Common.Controls.ControlMenuEntry.displayType dsSceneProp = this.controlData.currentScene == null ? Common.Controls.ControlMenuEntry.displayType.disabled : Common.Controls.ControlMenuEntry.displayType.enabled;
        Common.Controls.ControlMenuEntry.displayType dsInit = this.controlData.currentScene == null ? Common.Controls.ControlMenuEntry.displayType.disabled : Common.Controls.ControlMenuEntry.displayType.enabled;
        this.controlMenu.Clear();

        const2 = Common.Resource.GetString("IDS_LiveView");
        const3 = string.Empty;
        this.ControlMenu.AddMenuEntry(null, string.Empty, const2, const2, const3, Common.Controls.ControlMenuEntry.Destination.ToolBar, dsInit,
                                      Common.Controls.ControlMenuEntry.controlType.CheckBox, this.Handler_LiveView_Clicked, this.Handler_LiveView_Init, null);

        const2 = Common.Resource.GetString("IDS_Copy");
        const3 = string.Empty;
        this.ControlMenu.AddMenuEntry(null, "Button_Copy1", const2, const2, const3, Common.Controls.ControlMenuEntry.Destination.ToolBar, dsScene,
                                      Common.Controls.ControlMenuEntry.controlType.Button, this.Handler_Scene_Copy, null, null);

        const2 = Common.Resource.GetString("IDS_Add");
        const3 = string.Empty;
        this.ControlMenu.AddMenuEntry(null, "Button_ItemAdd", const2, const2, const3, Common.Controls.ControlMenuEntry.Destination.ToolBar, dsBallast,
                                      Common.Controls.ControlMenuEntry.controlType.Button, this.Handler_Scene_Add, null, null);

        const2 = Common.Resource.GetString("IDS_Delete");
        SceneEntry scene = this.controlData.GetSceneByTag(this.controlData.currentScene);
        const3 = string.Format(Common.Resource.GetString("IDS_SceneRemove"), scene == null ? "" : scene.nameScene);
        this.ControlMenu.AddMenuEntry(null, "Button_ItemDelete", const2, const2, const3, Common.Controls.ControlMenuEntry.Destination.ToolBar, dsSceneProp,
                                      Common.Controls.ControlMenuEntry.controlType.Button, this.Handler_Scene_Delete, null, null);
        this.ControlMenu.FillToolBar();
      }
      catch {
      }
    }
    #endregion

  }
}

/*
 * A WinForms dialog that walks the user through measuring a geometry factor in a fixed order: a
 * hint page, a start page, a high measurement, a low measurement and a result page. The current
 * step is held in dlgState, and button_OK_Click uses it to choose the next step. Each measure step
 * sends a DALI command through the parent dialog's port container and starts a one-shot timer. The
 * timer's callback switches to the matching enter-value state, where the user types the
 * illuminance meter reading. After the low reading, the factor is computed from both readings
 * pairs and offered to the caller through the two Result properties.
 */
namespace DaliApplication.Forms
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Threading;


  using Common;
  using DaliCommunication;

  /// <summary>
  /// ParentDlg must be set before the user leaves the Start page, because the measure, check and
  /// finish steps read the parent's ports, reference ballast, progress and LastAverageValue.
  /// </summary>
  public class AppRegelungGeometriefaktorForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button button_Cancel;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage_Start;
    private System.Windows.Forms.TabPage tabPage_Geometry;
    private System.Windows.Forms.Button button_OK;
    private System.Windows.Forms.Label label_GeometrieState2;
    private System.Windows.Forms.GroupBox groupBox_MeasurementValue;
    private System.Windows.Forms.TextBox textBox_IlluminanceValue;
    private System.Windows.Forms.Label label_GeometrieState1;
    private System.Windows.Forms.Label label_StatusState2;
    private System.Windows.Forms.Label label_StatusState1;
    private System.Windows.Forms.TabPage tabPage_Hint;
    private System.Windows.Forms.TextBox textBox_Hint;
    private System.Windows.Forms.Button buttonDefault;
    private System.ComponentModel.IContainer components = null;

    #region GUI
    #region Declaration
    /// <summary>
    /// The OK button walks these states in declaration order from Hint to a Finished state. None
    /// only holds before Load runs.
    /// </summary>
    private enum DiaglogState           { None = 0,
                                          Hint,
                                          Start, GeometryMeasureHigh, GeometryEnterValueHigh, GeometryMeasureLow, GeometryEnterValueLow,
                                          FinishedOk, FinishedError }

    /// <summary>
    /// Source of the DALI port container, the port mask, the reference ballast level, the progress
    /// display and the sensor average used for each reading.
    /// </summary>
    private AppRegulationForm parentDlg = null;
    /// <summary>
    /// One-shot delay between sending a measure command and accepting input. Each timer callback
    /// disposes it and clears the field.
    /// </summary>
    private System.Threading.Timer delayTimer = null;
    /// <summary>
    /// Level of the reference ballast, captured when the high measurement starts and sent back by
    /// GeometryMeasureStep_Finished.
    /// </summary>
    private byte level_Start = 0;
    /// <summary>
    /// The sensor_ fields come from parentDlg.LastAverageValue and the messwert_ fields from the
    /// typed value. All four are rounded to whole numbers even where the type is double.
    /// </summary>
    ushort sensor_G_Low = 0;
    double messwert_G_Low = 0;
    ushort sensor_G_High = 0;
    double messwert_G_High = 0;
    /// <summary>
    /// Resource id of the validation error from the low reading. An empty string means no error,
    /// and the id is only turned into text on the result page.
    /// </summary>
    string errorTextId = string.Empty;
    private bool result_geometrieFactorOk = false;
    private double result_geometrieFactor = 0;
    private DiaglogState dlgState = DiaglogState.None;
    /// <summary>
    /// Signatures used to marshal label and control updates onto the UI thread from timer
    /// callbacks.
    /// </summary>
    private delegate void TypeDlgStatusLabel(string txt1, string txt2);
    private delegate void TypeDlgControls();
    #endregion

    #region Dialogvariables
    private DiaglogState DlgState { get { return dlgState; } set { try { dlgState = value; } catch { } } }
    /// <summary>
    /// Parent AppRegulationForm
    /// </summary>
    public AppRegulationForm ParentDlg { get { return parentDlg; } set { parentDlg = value; } }
    /// <summary>
    /// Read by the caller after the dialog closes, either from a finished measurement or from the
    /// default button.
    /// </summary>
    public bool Result_geometrieFactorOk { get { return result_geometrieFactorOk; } }
    public double Result_geometrieFactor { get { return result_geometrieFactor; } }
    #endregion

    #region Labelanzeige
    /// <summary>
    /// StatusLabelText ändern
    /// </summary>
    private void StatusLabel(string txt1)
    {
      // The one-argument form clears the second label line.
      StatusLabel(txt1, "");
    }
    /// <summary>
    /// StatusLabelText ändern
    /// </summary>
    private void StatusLabel(string txt1, string txt2)
    {
      try
      {
        // Timer callbacks run on a thread-pool thread, so the update is marshalled with a
        // synchronous Invoke. The UI thread calls straight through.
        if (InvokeRequired)
        {
          TypeDlgStatusLabel d = new TypeDlgStatusLabel( StatusLabelInvoke);
          this.Invoke(d, new object[] { txt1, txt2 });
        }
        else
        {
          StatusLabelInvoke(txt1, txt2);
        }
      }
      catch { }
    }
    /// <summary>
    /// StatusLabelText ändern
    /// </summary>
    private void StatusLabelInvoke(string txt1, string txt2)
    {
      try
      {
        // The state picks which tab's labels are written. Measure and enter states use the
        // geometry tab, while Start and the Finished states use the status tab. Hint and None only
        // blank the geometry labels.
        switch (DlgState)
        {
          case DiaglogState.GeometryMeasureHigh:
          case DiaglogState.GeometryEnterValueHigh:
          case DiaglogState.GeometryMeasureLow:
          case DiaglogState.GeometryEnterValueLow:
            label_GeometrieState1.Text = txt1;
            label_GeometrieState2.Text = txt2;
            break;
          case DiaglogState.Start:
          case DiaglogState.FinishedOk:
          case DiaglogState.FinishedError:
            label_StatusState1.Text = txt1;
            label_StatusState2.Text = txt2;
            break;
          default:
            label_GeometrieState1.Text = string.Empty;
            label_GeometrieState2.Text = string.Empty;
            break;
        }
      }
      catch { }
    }
    #endregion

    #region Konstruktoren
    public AppRegelungGeometriefaktorForm()
    {
      InitializeComponent();
    }
    #endregion

    #region AutoManual_Dialogfunktionen

    /// <summary>
    /// Dialog wird angezeigt
    /// </summary>
    private void AppRegelungGeometriefaktorForm_Load(object sender, EventArgs e)
    {
      try
      {
        // Captions come from resources at load time, replacing the designer's placeholder ids.
        CenterToParent();
        Text = Common.Resource.GetString("IDS_MeasureGeometry");
        button_Cancel.Text = Common.Resource.GetString("IDS_Cancel");
        button_OK.Text = Common.Resource.GetString("IDS_OK");
        buttonDefault.Text = Common.Resource.GetString("IDS_DefaultValue");

        groupBox_MeasurementValue.Text = Common.Resource.GetString("IDS_IlluminancemeterValue");
        textBox_Hint.Text = Common.Resource.GetString("IDS_AdjRegStateGeometry_Hint");

        // Every opening of the dialog starts on the hint page.
        GeometryMeasureStep_Hint();
      }
      catch { }
    }

    /// <summary>
    /// Shows only the hint tab. OK reads Continue, and the default button is offered here.
    /// </summary>
    private void GeometryMeasureStep_Hint()
    {
      try
      {
        DlgState = DiaglogState.Hint;
        tabControl1.TabPages.Clear();
        tabControl1.TabPages.Add(tabPage_Hint);
        button_OK.Text = Common.Resource.GetString("IDS_Continue");
        tabPage_Hint.Text = Common.Resource.GetString("IDS_Hint");
        buttonDefault.Visible = true;
      }
      catch { }
    }

    /// <summary>
    /// Resets all readings and results. This way, a repeat after FinishedError starts with no
    /// values left over from the failed run.
    /// </summary>
    private void GeometryMeasureStep_Start()
    {
      try
      {
        DlgState = DiaglogState.Start;
        tabControl1.TabPages.Clear();
        tabControl1.TabPages.Add(tabPage_Start);
        StatusLabel(Common.Resource.GetString("IDS_AdjRegStateGeometry_PositionIlluminanceMeter"));
        button_OK.Text = Common.Resource.GetString("IDS_Continue");
        tabPage_Start.Text = Common.Resource.GetString("IDS_MeasurementStart");

        // Without this reset, a failed run's result_geometrieFactorOk could not leak into the next
        // run. This is because GeometryMeasureStep_CheckValue sets it again before use anyway, but
        // the values would stay visible to the caller if cancelled.
        sensor_G_Low = 0;
        messwert_G_Low = 0;
        sensor_G_High = 0;
        messwert_G_High = 0;
        result_geometrieFactorOk = false;
        result_geometrieFactor = 0.0;
        buttonDefault.Visible = true;
      }
      catch { }
    }

    /// <summary>
    /// The state is set before StatusLabel so the text lands on the geometry labels. ControlsEnable
    /// then disables the input and the OK button for the delay, because the state is a measure
    /// state and not an enter state.
    /// </summary>
    private void GeometryMeasureStep_MeasureHigh()
    {
      try
      {
        DlgState = DiaglogState.GeometryMeasureHigh;
        tabControl1.TabPages.Clear();
        tabControl1.TabPages.Add(tabPage_Geometry);
        tabPage_Geometry.Text = Common.Resource.GetString("IDS_Measurement");
        buttonDefault.Visible = false;
        // Anweisungen müssen auf Main-Thread laufen !!!
        StatusLabel(Common.Resource.GetString("IDS_AdjRegStateGeometry_GotoMaxAndWait"));
        DaliSequence ds = new DaliSequence(TypePriority.Command);
        // Sent only when the parent has a regulation container, and only to the ports in
        // PortMaskExistGear.
        ds.AddTwoByteCommand(0x9E, 254, null);
        if (parentDlg.CollectGearContainerRegulation != null)
        {
          parentDlg.CollectGearContainerRegulation.daliPortContainer.SendDaliSequence(ds, parentDlg.PortMaskExistGear);
        }
        level_Start = parentDlg.ReferenceBallast.level.Wert;
        parentDlg.DaliUnit.controlGearContainer.Progress.ActionStart(null);
        textBox_IlluminanceValue.Text = string.Empty;
        ControlsEnable();
        // delay for measure
        delayTimer = new System.Threading.Timer(new TimerCallback(GeometryMeasureStep_MeasureHighTimer), null, 1000, System.Threading.Timeout.Infinite);   // 1/1000 s
      }
      catch { }
    }
    /// <summary>
    /// delegate DelayTimer
    /// </summary>
    public void GeometryMeasureStep_MeasureHighTimer(object state)
    {
      try
      {
        // Timer deaktivieren
        if (delayTimer != null)
        {
          delayTimer.Dispose();
          delayTimer = null;
        }
        parentDlg.DaliUnit.controlGearContainer.Progress.ActionFinish();
        DlgState = DiaglogState.GeometryEnterValueHigh;
        StatusLabel(Common.Resource.GetString("IDS_AdjRegStateGeometry_Wait"), Common.Resource.GetString("IDS_AdjRegStateGeometry_SetValue"));
        ControlsEnable();
      }
      catch { }
    }

    /// <summary>
    /// Mirrors the high step with a different command and argument. It does not touch level_Start,
    /// so the level saved before the high step is the one restored later.
    /// </summary>
    private void GeometryMeasureStep_MeasureLow()
    {
      try
      {
        DlgState = DiaglogState.GeometryMeasureLow;
        tabControl1.TabPages.Clear();
        tabControl1.TabPages.Add(tabPage_Geometry);
        tabPage_Geometry.Text = Common.Resource.GetString("IDS_Measurement");
        buttonDefault.Visible = false;
        // Anweisungen müssen auf Main-Thread laufen !!!
        StatusLabel(Common.Resource.GetString("IDS_AdjRegStateGeometry_SwitchOffAndWait"));
        DaliSequence ds = new DaliSequence(TypePriority.Command);
        ds.AddTwoByteCommand(0x9F, 0, null);
        if (parentDlg.CollectGearContainerRegulation != null)
        {
          parentDlg.CollectGearContainerRegulation.daliPortContainer.SendDaliSequence(ds, parentDlg.PortMaskExistGear);
        }
        parentDlg.DaliUnit.controlGearContainer.Progress.ActionStart(null);
        textBox_IlluminanceValue.Text = string.Empty;
        ControlsEnable();
        // delay for measure
        delayTimer = new System.Threading.Timer(new TimerCallback(GeometryMeasureStep_MeasureLowTimer), null, 1000, System.Threading.Timeout.Infinite);   // 1/1000 s
      }
      catch { }
    }

    /// <summary>
    /// Ends the low delay the same way as the high one, enabling input for GeometryEnterValueLow.
    /// </summary>
    public void GeometryMeasureStep_MeasureLowTimer(object state)
    {
      try
      {
        // Timer deaktivieren
        if (delayTimer != null)
        {
          delayTimer.Dispose();
          delayTimer = null;
        }
        parentDlg.DaliUnit.controlGearContainer.Progress.ActionFinish();
        DlgState = DiaglogState.GeometryEnterValueLow;
        StatusLabel(Common.Resource.GetString("IDS_AdjRegStateGeometry_Wait"), Common.Resource.GetString("IDS_AdjRegStateGeometry_SetValue"));
        ControlsEnable();
      }
      catch { }
    }

    /// <summary>
    /// Shows the start tab with the result. It sends level_Start back to the gear, then sets the
    /// Finished state before StatusLabel so the status labels receive the outcome and any error
    /// text. On error, OK reads Repeat.
    /// </summary>
    private void GeometryMeasureStep_Finished()
    {
      try
      {
        tabControl1.TabPages.Clear();
        tabControl1.TabPages.Add(tabPage_Start);
        tabPage_Start.Text = Common.Resource.GetString("IDS_MeasurementFinished");
        buttonDefault.Visible = true;
        DaliSequence ds = new DaliSequence(TypePriority.Command);
        ds.AddTwoByteCommand(0x9E, level_Start, null);                    // Ursprungswert wiederherstellen
        if (parentDlg.CollectGearContainerRegulation != null)
        {
          parentDlg.CollectGearContainerRegulation.daliPortContainer.SendDaliSequence(ds, parentDlg.PortMaskExistGear);
        }
        string textRes;
        string textError=string.Empty;
        if (errorTextId.Length > 0) textError = Common.Resource.GetString(errorTextId);   // Text wird hier gesetzt
        if (result_geometrieFactorOk)
        {
          textRes = Common.Resource.GetString("IDS_GeometryMeasurementFinished");
          DlgState = DiaglogState.FinishedOk;
          button_OK.Text = Common.Resource.GetString("IDS_OK");
        }
        else
        {
          DlgState = DiaglogState.FinishedError;
          textRes = Common.Resource.GetString("IDS_MeasurementNotOK");
          button_OK.Text = Common.Resource.GetString("IDS_Repeat");
        }
        StatusLabel(textRes, textError);
      }
      catch { }
    }
    #endregion

    #region Dialog_Functions
    /// <summary>
    /// Returns false only when parsing fails, which leaves the state unchanged so the user can
    /// correct the entry. Both enter states return true even when validation fails, so the flow
    /// still reaches the result page to show the error. Other states return false.
    /// </summary>
    private bool GeometryMeasureStep_CheckValue()
    {
      bool ok = false;
      double value = 0;
      try
      {
        // Double.Parse uses the current culture, so the decimal separator follows the system
        // settings.
        value = Double.Parse(textBox_IlluminanceValue.Text);
      }
      catch
      {
        StatusLabel(Common.Resource.GetString("IDS_E_InvalidValue"));
        return false;
      }
      switch (DlgState)
      {
        case DiaglogState.GeometryEnterValueHigh:
          // Both values are rounded to whole numbers. For example, a sensor average of 511.5 gives
          // 512, and a typed 240.4 gives 240.
          sensor_G_High = (ushort)Math.Round(parentDlg.LastAverageValue, 0);
          messwert_G_High = (ushort)Math.Round(value, 0);
          ok = true;
          break;
        case DiaglogState.GeometryEnterValueLow:
          sensor_G_Low = (ushort)Math.Round(parentDlg.LastAverageValue);
          messwert_G_Low = (ushort)Math.Round(value);
          errorTextId = string.Empty;     // kein Fehler

          // The factor is computed before validation but only kept when both checks below pass.
          double factor = RegulationSetPoint.CalculateGeometriefaktor(messwert_G_High, sensor_G_High, messwert_G_Low, sensor_G_Low);
          result_geometrieFactorOk = false;
          // A zero low reading or zero low sensor value gives NoAdditionalLight. If that passes, a
          // high sensor value of 1023 or more gives SensorOverload. Only when both pass is the
          // result marked valid.
          if ((messwert_G_Low == 0) || (sensor_G_Low == 0))
          {
            errorTextId = "IDS_AdjRegStateGeometry_NoAdditionalLight";
          }
          else if (sensor_G_High >= 1023) errorTextId = "IDS_AdjRegStateGeometry_SensorOverload";
          else
          {
            result_geometrieFactorOk = true;
            // Clamps the factor to the range 1 to 10. For example, 0.4 becomes 1, 12.5 becomes 10
            // and 3.2 stays 3.2.
            result_geometrieFactor = Math.Max(1, factor);
            result_geometrieFactor = Math.Min(10, result_geometrieFactor);
          }
          ok = true;
          break;
      }
      return ok;
    }
    #endregion

    /// <summary>
    /// Continue geometry
    /// </summary>
    private void button_OK_Click(object sender, EventArgs e)
    {
      // The designer gives button_OK DialogResult.OK, which the button applies before this handler
      // runs. Resetting it to None keeps the dialog open, and only FinishedOk sets OK again to
      // close it.
      DialogResult = DialogResult.None;
      switch (DlgState)
      {
        case DiaglogState.GeometryEnterValueHigh:
          if (GeometryMeasureStep_CheckValue()) GeometryMeasureStep_MeasureLow();
          break;

        case DiaglogState.GeometryEnterValueLow:
          if (GeometryMeasureStep_CheckValue()) GeometryMeasureStep_Finished();
          break;

        case DiaglogState.Hint:
          GeometryMeasureStep_Start();
          break;

        case DiaglogState.Start:
          GeometryMeasureStep_MeasureHigh();
          break;

        // Repeating goes back through Start, which clears the failed readings.
        case DiaglogState.FinishedError:
          GeometryMeasureStep_Start();
          break;

        case DiaglogState.FinishedOk:
          DialogResult = DialogResult.OK;
          break;
        default:
          break;
      }
    }

    #region Anzeigemodus

    /// <summary>
    /// Controls je nach Status enablen
    /// </summary>
    private void ControlsEnable()
    {
      // Called from measure steps on the UI thread and from timer callbacks on worker threads.
      // Hint, Start and Finished never call it, so OK keeps whatever enabled state it last had.
      try
      {
        if (InvokeRequired)
        {
          TypeDlgControls d = new TypeDlgControls(ControlsEnableInvoke);
          this.Invoke(d);
        }
        else
        {
          ControlsEnableInvoke();
        }
      }
      catch
      {
      }
    }
    /// <summary>
    /// Controls je nach Status enablen
    /// </summary>
    private void ControlsEnableInvoke()
    {
      try
      {
        bool okEnabled = false;
        bool en = false;
        bool setfoc = false;
        // Only the two enter-value states enable the input box and OK and move focus to the box.
        // Every other state disables both.
        switch (dlgState)
        {
          case DiaglogState.GeometryEnterValueHigh:
          case DiaglogState.GeometryEnterValueLow:
            en = true;
            setfoc = true;
            okEnabled = true;
            break;

          default:
            break;
        }
        textBox_IlluminanceValue.Enabled = en;
        button_OK.Enabled = okEnabled;
         if (setfoc) textBox_IlluminanceValue.Focus();
      }
      catch { }
    }

    /// <summary>
    /// The button closes the dialog through its designer DialogResult.OK. This handler stores
    /// RegulationSetPoint.geometryDefault as a valid result without any measurement.
    /// </summary>
    private void buttonDefault_Click(object sender, EventArgs e)
    {
      
      DialogResult = DialogResult.OK;
      result_geometrieFactorOk = true;
      result_geometrieFactor = RegulationSetPoint.geometryDefault;
    }
    #endregion
    #endregion

    #region Windows-Generated-Code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Disposes the designer container only on explicit disposal, then lets the base form release
      // its own resources.
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.button_Cancel = new System.Windows.Forms.Button();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage_Hint = new System.Windows.Forms.TabPage();
      this.textBox_Hint = new System.Windows.Forms.TextBox();
      this.tabPage_Start = new System.Windows.Forms.TabPage();
      this.label_StatusState2 = new System.Windows.Forms.Label();
      this.label_StatusState1 = new System.Windows.Forms.Label();
      this.tabPage_Geometry = new System.Windows.Forms.TabPage();
      this.label_GeometrieState2 = new System.Windows.Forms.Label();
      this.groupBox_MeasurementValue = new System.Windows.Forms.GroupBox();
      this.textBox_IlluminanceValue = new System.Windows.Forms.TextBox();
      this.label_GeometrieState1 = new System.Windows.Forms.Label();
      this.button_OK = new System.Windows.Forms.Button();
      this.buttonDefault = new System.Windows.Forms.Button();
      this.tabControl1.SuspendLayout();
      this.tabPage_Hint.SuspendLayout();
      this.tabPage_Start.SuspendLayout();
      this.tabPage_Geometry.SuspendLayout();
      this.groupBox_MeasurementValue.SuspendLayout();
      this.SuspendLayout();
      // 
      // button_Cancel
      // 
      this.button_Cancel.BackColor = System.Drawing.Color.Transparent;
      this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.button_Cancel.Location = new System.Drawing.Point(354, 193);
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.Size = new System.Drawing.Size(143, 34);
      this.button_Cancel.TabIndex = 8;
      this.button_Cancel.Text = "IDS_Cancel";
      this.button_Cancel.UseVisualStyleBackColor = false;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage_Hint);
      this.tabControl1.Controls.Add(this.tabPage_Start);
      this.tabControl1.Controls.Add(this.tabPage_Geometry);
      this.tabControl1.Location = new System.Drawing.Point(6, 7);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(495, 177);
      this.tabControl1.TabIndex = 244;
      // 
      // tabPage_Hint
      // 
      this.tabPage_Hint.Controls.Add(this.textBox_Hint);
      this.tabPage_Hint.Location = new System.Drawing.Point(4, 22);
      this.tabPage_Hint.Name = "tabPage_Hint";
      this.tabPage_Hint.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage_Hint.Size = new System.Drawing.Size(487, 151);
      this.tabPage_Hint.TabIndex = 2;
      this.tabPage_Hint.Text = "IDS_Hint";
      this.tabPage_Hint.UseVisualStyleBackColor = true;
      // 
      // textBox_Hint
      // 
      this.textBox_Hint.BackColor = System.Drawing.Color.WhiteSmoke;
      this.textBox_Hint.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBox_Hint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_Hint.ForeColor = System.Drawing.Color.Black;
      this.textBox_Hint.Location = new System.Drawing.Point(6, 6);
      this.textBox_Hint.Multiline = true;
      this.textBox_Hint.Name = "textBox_Hint";
      this.textBox_Hint.Size = new System.Drawing.Size(473, 139);
      this.textBox_Hint.TabIndex = 0;
      // 
      // tabPage_Start
      // 
      this.tabPage_Start.Controls.Add(this.label_StatusState2);
      this.tabPage_Start.Controls.Add(this.label_StatusState1);
      this.tabPage_Start.Location = new System.Drawing.Point(4, 22);
      this.tabPage_Start.Name = "tabPage_Start";
      this.tabPage_Start.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage_Start.Size = new System.Drawing.Size(487, 151);
      this.tabPage_Start.TabIndex = 0;
      this.tabPage_Start.Text = "IDS_Status";
      this.tabPage_Start.UseVisualStyleBackColor = true;
      // 
      // label_StatusState2
      // 
      this.label_StatusState2.AutoSize = true;
      this.label_StatusState2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label_StatusState2.Location = new System.Drawing.Point(18, 39);
      this.label_StatusState2.Name = "label_StatusState2";
      this.label_StatusState2.Size = new System.Drawing.Size(41, 13);
      this.label_StatusState2.TabIndex = 246;
      this.label_StatusState2.Text = "State:";
      // 
      // label_StatusState1
      // 
      this.label_StatusState1.AutoSize = true;
      this.label_StatusState1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label_StatusState1.Location = new System.Drawing.Point(18, 19);
      this.label_StatusState1.Name = "label_StatusState1";
      this.label_StatusState1.Size = new System.Drawing.Size(41, 13);
      this.label_StatusState1.TabIndex = 245;
      this.label_StatusState1.Text = "State:";
      // 
      // tabPage_Geometry
      // 
      this.tabPage_Geometry.Controls.Add(this.label_GeometrieState2);
      this.tabPage_Geometry.Controls.Add(this.groupBox_MeasurementValue);
      this.tabPage_Geometry.Controls.Add(this.label_GeometrieState1);
      this.tabPage_Geometry.Location = new System.Drawing.Point(4, 22);
      this.tabPage_Geometry.Name = "tabPage_Geometry";
      this.tabPage_Geometry.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage_Geometry.Size = new System.Drawing.Size(487, 151);
      this.tabPage_Geometry.TabIndex = 1;
      this.tabPage_Geometry.Text = "IDS_Geometry";
      this.tabPage_Geometry.UseVisualStyleBackColor = true;
      // 
      // label_GeometrieState2
      // 
      this.label_GeometrieState2.AutoSize = true;
      this.label_GeometrieState2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label_GeometrieState2.Location = new System.Drawing.Point(18, 39);
      this.label_GeometrieState2.Name = "label_GeometrieState2";
      this.label_GeometrieState2.Size = new System.Drawing.Size(41, 13);
      this.label_GeometrieState2.TabIndex = 244;
      this.label_GeometrieState2.Text = "State:";
      // 
      // groupBox_MeasurementValue
      // 
      this.groupBox_MeasurementValue.Controls.Add(this.textBox_IlluminanceValue);
      this.groupBox_MeasurementValue.Location = new System.Drawing.Point(15, 66);
      this.groupBox_MeasurementValue.Name = "groupBox_MeasurementValue";
      this.groupBox_MeasurementValue.Size = new System.Drawing.Size(457, 65);
      this.groupBox_MeasurementValue.TabIndex = 243;
      this.groupBox_MeasurementValue.TabStop = false;
      this.groupBox_MeasurementValue.Text = "IDS_IlluminancemeterValue";
      // 
      // textBox_IlluminanceValue
      // 
      this.textBox_IlluminanceValue.Location = new System.Drawing.Point(7, 24);
      this.textBox_IlluminanceValue.Name = "textBox_IlluminanceValue";
      this.textBox_IlluminanceValue.Size = new System.Drawing.Size(179, 20);
      this.textBox_IlluminanceValue.TabIndex = 234;
      this.textBox_IlluminanceValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // label_GeometrieState1
      // 
      this.label_GeometrieState1.AutoSize = true;
      this.label_GeometrieState1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label_GeometrieState1.Location = new System.Drawing.Point(18, 19);
      this.label_GeometrieState1.Name = "label_GeometrieState1";
      this.label_GeometrieState1.Size = new System.Drawing.Size(41, 13);
      this.label_GeometrieState1.TabIndex = 242;
      this.label_GeometrieState1.Text = "State:";
      // 
      // button_OK
      // 
      this.button_OK.BackColor = System.Drawing.Color.Transparent;
      this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.button_OK.Location = new System.Drawing.Point(6, 193);
      this.button_OK.Name = "button_OK";
      this.button_OK.Size = new System.Drawing.Size(143, 34);
      this.button_OK.TabIndex = 245;
      this.button_OK.Text = "IDS_OK";
      this.button_OK.UseVisualStyleBackColor = false;
      this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
      // 
      // buttonDefault
      // 
      this.buttonDefault.BackColor = System.Drawing.Color.Transparent;
      this.buttonDefault.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonDefault.Location = new System.Drawing.Point(180, 193);
      this.buttonDefault.Name = "buttonDefault";
      this.buttonDefault.Size = new System.Drawing.Size(143, 34);
      this.buttonDefault.TabIndex = 246;
      this.buttonDefault.Text = "IDS_Default";
      this.buttonDefault.UseVisualStyleBackColor = false;
      this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
      // 
      // AppRegelungGeometriefaktorForm
      // 
      this.AcceptButton = this.button_OK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.ClientSize = new System.Drawing.Size(501, 239);
      this.ControlBox = false;
      this.Controls.Add(this.buttonDefault);
      this.Controls.Add(this.button_OK);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.button_Cancel);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AppRegelungGeometriefaktorForm";
      this.Text = "AppRegelungGeometriefaktorForm";
      this.Load += new System.EventHandler(this.AppRegelungGeometriefaktorForm_Load);
      this.tabControl1.ResumeLayout(false);
      this.tabPage_Hint.ResumeLayout(false);
      this.tabPage_Hint.PerformLayout();
      this.tabPage_Start.ResumeLayout(false);
      this.tabPage_Start.PerformLayout();
      this.tabPage_Geometry.ResumeLayout(false);
      this.tabPage_Geometry.PerformLayout();
      this.groupBox_MeasurementValue.ResumeLayout(false);
      this.groupBox_MeasurementValue.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}

/*
 * Connects an OEL source editor, a text box of device configuration lines and an output console to
 * a DaliUnit_Base and an OelData object. A compile uses the unit's variable, event list and step
 * limits, and other buttons then pass the OelData to the unit or its adapter to stop, send, start
 * or query the device; each result comes back through a callback that writes to textOut_Output.
 * Text commands go out through SendTextMessage, and replies arrive on the unit's
 * OnReceiveTextMessage event, where lines starting with "v" are decoded against the compiled
 * variable table. Most handlers use oelData without a null check, so OelData must be set before
 * they run. A change listener on oelData keeps the editor in step with oelData.oelSourceText, and
 * each compile refills the variable and event list combos.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Controls;
using DaliCommunication;
using DaliControlGear;
using DaliInputDevice;
using Oel;

namespace DaliProfessional.DaliProfessional.Controls
{
    /// <summary>
    /// UserControl zum Verwenden des OEL-Mikroprozessors. Stellt im wesentlichen Textfelder für
    /// den Quellcode <see cref="oelEditControl"/>, die Geräte-Konfiguration <see cref="text_Config"/>
    /// und die Konsolen-Ausgabe <see cref="textOut_Output"/> bereit.
    /// </summary>
    public partial class OelTransmitTestControl_Professional : UserControl
    {
        /// <summary>
        /// Backing store for OelData; holds the compiled program, its containers and the source
        /// lines the editor shows.
        /// </summary>
        private Oel.OelData oelData = null;
        /// <summary>
        /// One Progress object shared by every transfer button; it is created on first use and
        /// reused on later clicks.
        /// </summary>
        public Common.Progress progressConfiguration = null;
        /// <summary>
        /// Cached so the same delegate instance that was added to OnReceiveTextMessage can be
        /// removed again when DaliUnit changes.
        /// </summary>
        private DaliCommunication.TextMessageReceiveEventHandler textMessageReceiveEventHandler = null;
        /// <summary>
        /// Delegate attached to oelData.changeMessageListener; the setter removes this same
        /// instance from the old OelData before attaching it to the new one.
        /// </summary>
        public Common.ChangeMessageEventHandler on_ChangeMessage = null;
        private DaliCommunication.DaliUnit_Base daliUnit = null;

        /// <summary>
        /// Parameterless delegate used to marshal DlgUpdateOelSourceText onto the control's UI
        /// thread through Invoke.
        /// </summary>
        private delegate void TypeDlgUpdateOelSourceText();

        /// <summary>
        /// Unit whose adapter carries all text messages and transfers; setting it moves the receive
        /// subscription from the old unit to the new one.
        /// </summary>
        public DaliCommunication.DaliUnit_Base DaliUnit
        {
            get { return daliUnit; }

            set
            {
                // Unsubscribe first, so assigning the same unit again leaves exactly one
                // subscription instead of two.
                if (daliUnit != null)
                {
                    daliUnit.OnReceiveTextMessage -= textMessageReceiveEventHandler;
                }

                daliUnit = value;

                if (daliUnit != null)
                {
                    // The handler is created once and reused, which keeps -= effective on later
                    // reassignments.
                    if (textMessageReceiveEventHandler == null)
                    {
                        textMessageReceiveEventHandler = new DaliCommunication.TextMessageReceiveEventHandler(DaliUnit_OnReceiveTextMessage);
                    }

                    daliUnit.OnReceiveTextMessage += textMessageReceiveEventHandler;
                    
                }
            } // ende-set
        } // ende-DaliUnit


        /// <summary>
        /// Program data the control works on; setting it rewires the change listener and copies the
        /// stored source lines into the editor.
        /// </summary>
        public Oel.OelData OelData
        {
            get { return oelData; }

            set 
            {
                // Assigning the current object again is a no-op, so no listener is removed and
                // re-added and the editor text is not reloaded.
                if( oelData == value )
                {
                    return;
                }

                if (oelData != null)
                {
                    oelData.changeMessageListener.OnChangeMessage -= on_ChangeMessage;
                }

                oelData = value;

                if (oelData != null)
                {
                    if (on_ChangeMessage == null)
                    {
                        on_ChangeMessage = new Common.ChangeMessageEventHandler(ChangeMessageEventHandler);
                    }

                    oelData.changeMessageListener.OnChangeMessage += on_ChangeMessage;

                    // Fills the editor from the new data right away; later edits to the stored
                    // text arrive through ChangeMessageEventHandler.
                    UpdateOelSourceText();
                }
            } // ende-set
        } // ende-OelData





        public OelTransmitTestControl_Professional()
            : base()
        {
            InitializeComponent();
        }




        #region OEL-Handling


        /// <summary>
        /// Copies the editor's lines back into oelData.oelSourceText, replacing the whole list;
        /// this is the reverse direction of DlgUpdateOelSourceText. Does nothing when no OelData is
        /// set.
        /// </summary>
        public void StoreOelSourceText()
        {
            if (oelData != null)
            {
                oelData.oelSourceText.Clear();

                for (int i = 0; i < oelEditControl.OelSourceText.Length; i++)
                {
                    string text = string.Copy(oelEditControl.OelSourceText[i]);

                    oelData.oelSourceText.Add(text);
                }
            }
        }



        /// <summary>
        /// Called both from the OelData setter and from change messages, which may come from
        /// another thread; Invoke runs the copy on the UI thread and waits until it is done.
        /// </summary>
        public void UpdateOelSourceText()
        {
            // Ist das Anzeigefenster in einem anderen Thread?
            if (oelEditControl.InvokeRequired)
            {
                TypeDlgUpdateOelSourceText dlg = new TypeDlgUpdateOelSourceText(DlgUpdateOelSourceText);

                this.Invoke(dlg);
            }
            else
            {
                DlgUpdateOelSourceText();
            }
        }


        /// <summary>
        /// Copies oelData.oelSourceText into the editor as a new string array. An empty list sets
        /// the editor's text to null rather than to an empty array; with no OelData set the editor
        /// is left unchanged.
        /// </summary>
        public void DlgUpdateOelSourceText()
        {
            // Datenbank-Wert in das Bearbeitungsfenster kopieren.

            if (oelData != null)
            {
                if (oelData.oelSourceText.Count > 0)
                {
                    string[] text = new string[oelData.oelSourceText.Count];

                    for (int i = 0; i < oelData.oelSourceText.Count; i++)
                    {
                        string s = string.Copy(oelData.oelSourceText[i]);

                        text[i] = s;
                    }

                    oelEditControl.OelSourceText = text;
                }
                else
                {
                    oelEditControl.OelSourceText = null;
                }
            }
        }


        /// <summary>
        /// Behandelt Änderungsmeldungen der Datenbank. Alle verketteten Meldungen werden nacheinander
        /// ausgewertet; bei Änderung des Quellcode-Textes wird das Bearbeitungsfenster aktualisiert.
        /// </summary>
        /// <param name="message">Message von der Datenbank</param>
        public void ChangeMessageEventHandler(ChangeMessage message)
        {
            // Messages form a singly linked list through chain; the loop handles the first message
            // and then each chained one until chain is null, so message itself must not be null.
            ChangeMessage cm = message;

            while (true)
            {
                DoChangeMessageEventHandler(cm);

                if (cm.chain == null)
                {
                    return;
                }

                cm = cm.chain;
            }
        }

        /// <summary>
        /// Reacts only to ChangeValue messages whose name is exactly "oelSourceText"
        /// (case-sensitive); any other type or name is ignored.
        /// </summary>
        public void DoChangeMessageEventHandler(ChangeMessage message)
        {
            TypeMessage type = message.type;

            switch (type)
            {
                case TypeMessage.ChangeValue:
                    {
                        if (message.name == "oelSourceText")
                        {
                            UpdateOelSourceText();
                        }
                    }
                    break;
            }
        }


        #endregion






        #region Test-Buttons für OEL"




        /// <summary>
        /// Compiles the editor text, then applies the configuration lines from text_Config to
        /// oelData before building the binary and printing the program, variables, persistent
        /// variables, guid and a hex dump. Does nothing when no unit is set.
        /// </summary>
        private void btn_MakePlusText_Click(object sender, EventArgs e)
        {
            string analyseMessage = string.Empty;
            string errorMessage = string.Empty;
            string showSource = string.Empty;

            OEL_Mode mode = OEL_Mode.None;

            if (daliUnit == null)
            {
                return;
            }

            textOut_Output.Clear();

            // The unit supplies the memory limits for the compile. On failure only analyseMessage
            // is printed; errorMessage and showSource are filled but not shown.
            if (!oelEditControl.Compile(oelData, ref errorMessage, ref analyseMessage, ref showSource, mode, daliUnit.VolatileVariableCount, daliUnit.PersitentVariableCount, daliUnit.EventListCount, daliUnit.StepCount))
            {
                textOut_Output.TextOut("OEL Compile Error");
                textOut_Output.TextOut(analyseMessage);
            }
            else
            {
                // Geräte-Konfigurationen aus dem Fenster übernehmen
                ParseTextDeviceConfiguration(text_Config.Text);

                // Gebe oel-code aus.

                oelData.ToBinary();

                // Printing happens after ToBinary, so the dump in oelData.stream reflects the
                // configuration just parsed from text_Config.
                textOut_Output.TextOut(oelData.ToString());
                textOut_Output.TextOut(oelData.compileVariableContainer.ToString());
                textOut_Output.TextOut(oelData.persistentVariablesConfigContainer.ToStringLines());
                textOut_Output.TextOut("Guid: " + oelData.guid.Text);

                // Combo einstellen
                UpdateVariableCombo();
                // Both combos are rebuilt from the freshly compiled data so the variable and event
                // list buttons see the new names.
                UpdateEventListenCombo();



                // The dump starts at offset 0 of the whole stream.
                byte[] b = oelData.stream.ToArray();
                string s = StringUtil.ByteArrayToStringDump(b, 0);

                textOut_Output.TextOut(s);
            }
        }





        /// <summary>
        /// Same compile and output as btn_MakePlusText_Click, except that text_Config is not
        /// applied and an empty line separates the listings from the hex dump.
        /// </summary>
        private void btn_Make_Click(object sender, EventArgs e)
        {
            string analyseMessage = string.Empty;
            string errorMessage = string.Empty;
            string showSource = string.Empty;

            OEL_Mode mode = OEL_Mode.None;

            int variableCount = 10000;
            int persistentCount = 10000;
            int eventCount = 10000;
            int cycleCount = 10000;

            // Speicher-Daten holen
            if (daliUnit == null)
            {
                return;
            }

            // Limits come from the connected unit; without a unit the method has already returned,
            // so no compile runs.
            variableCount = daliUnit.VolatileVariableCount;
            persistentCount = daliUnit.PersitentVariableCount;
            eventCount = daliUnit.EventListCount;
            cycleCount = daliUnit.StepCount;

            textOut_Output.Clear();

            if (!oelEditControl.Compile(oelData, ref errorMessage, ref analyseMessage, ref showSource, mode, variableCount, persistentCount, eventCount, cycleCount))
            {
                textOut_Output.TextOut("OEL Compile Error");
                textOut_Output.TextOut(analyseMessage);
            }
            else
            {
                // Gebe oel-code aus.

                oelData.ToBinary();

                {
                    textOut_Output.TextOut(oelData.ToString());
                    textOut_Output.TextOut(oelData.compileVariableContainer.ToString());
                    textOut_Output.TextOut(oelData.persistentVariablesConfigContainer.ToStringLines());
                    textOut_Output.TextOut("Guid: " + oelData.guid.Text);
                    textOut_Output.TextOut("");

                    // Combo
                    UpdateVariableCombo();
                    UpdateEventListenCombo();

                    byte[] b = oelData.stream.ToArray();
                    string s = StringUtil.ByteArrayToStringDump(b, 0);

                    textOut_Output.TextOut(s);
                }
            }
        }


        /// <summary>
        /// Asks the editor to re-process all of its lines; oelData is not touched here.
        /// </summary>
        private void btn_UpdateOel_Click(object sender, EventArgs e)
        {
            oelEditControl.ProcessAllLines();
        }




        /// <summary>
        /// Stoppt den Mikroprozessor-Code im Gerät.
        /// </summary>
        private void btn_Stop_Click(object sender, EventArgs e)
        {
            // Needs both a unit and its adapter; the outcome is reported asynchronously through
            // ConfigurationStop.
            if ( (daliUnit != null) && (daliUnit.adapter != null) )
            {
                oelData.xStop(daliUnit.adapter, new DlgConfigurationResult(ConfigurationStop));
            }
        }


        /// <summary>
        /// Result callback for xStop; prints the action or the TypeConfigurationError name.
        /// </summary>
        public void ConfigurationStop(bool ok, TypeConfigurationError error)
        {
            if (ok)
            {
                textOut_Output.TextOut("Aktion: Stop");
            }
            else
            {
                textOut_Output.TextOut("Error: Can not stop device - " + error.ToString());
            }
        }





        /// <summary>
        /// Starts the full transfer through SendAllData_2, which takes the whole unit rather than
        /// only its adapter, so only daliUnit is checked here.
        /// </summary>
        private void btn_Send_Click( object sender, EventArgs e )
        {
            // Prüfen, ob gerade eine Übertragung ansteht.
            if( progressConfiguration == null )
            {
                // First transfer: the new Progress is also attached to the progress control so it
                // can display it.
                progressConfiguration = new Common.Progress();

                progressControl_Configuration.Progress = progressConfiguration;
            }
            else
            {
                // Progress aktualisieren
                progressConfiguration.Size = 1;
            }


            if( daliUnit != null )
            {
                oelData.SendAllData_2(daliUnit, progressConfiguration, new DlgConfigurationResult(SendAllResult));
            }

        }


        /// <summary>
        /// Result callback for SendAllData_2; on success prints the stream length and the memory
        /// size reported by configurationBinary.
        /// </summary>
        public void SendAllResult(bool ok, TypeConfigurationError error)
        {
            if (ok)
            {
                // Stream.Length is a long; the cast to uint keeps only the low 32 bits, which is
                // enough for any stream under 4 GiB.
                uint size1 = (uint)oelData.stream.Length;
                uint size2 = oelData.configurationBinary.ConfigurationSize;

                textOut_Output.TextOut("Action: Write binary and send commands ok (Data Size = " + size1.ToString() + " byte, Memory Size = " + size2.ToString() + " byte)");
            }
            else
            {
                textOut_Output.TextOut("Error: Write configuration (" + error.ToString() + ")");
            }
        }






        /// <summary>
        /// Asks the adapter to read and start the program; the result is written by
        /// ConfigurationReadAndStart.
        /// </summary>
        private void btn_ReadAndStart_Click(object sender, EventArgs e)
        {
            if ((daliUnit != null) && (daliUnit.adapter != null))
            {
                oelData.ReadAndStart(daliUnit.adapter, new DlgConfigurationResult(ConfigurationReadAndStart));
            }
        }


        /// <summary>
        /// Unlike the other callbacks, the failure text does not include the error value.
        /// </summary>
        public void ConfigurationReadAndStart(bool ok, TypeConfigurationError error)
        {
            if (ok)
            {
                textOut_Output.TextOut("Action: Read and Start ok");
            }
            else
            {
                textOut_Output.TextOut("Error: Can not start configuration.");
            }
        }





        /// <summary>
        /// Sends only the compiled binary through the adapter, reporting through
        /// ConfigurationWriteResult; the progress object is reused as in btn_Send_Click.
        /// </summary>
        private void btn_SendBinary_Click(object sender, EventArgs e)
        {
            // Prüfen, ob gerade eine Übertragung ansteht.
            if (progressConfiguration == null)
            {
                progressConfiguration = new Progress();

                progressControl_Configuration.Progress = progressConfiguration;
            }
            else
            {
                // Progress aktualisieren
                progressConfiguration.Size = 1;
            }

            if ((daliUnit != null) && (daliUnit.adapter != null))
            {
                oelData.Send(daliUnit.adapter, progressConfiguration, 0, new DlgConfigurationResult(ConfigurationWriteResult));
            }

        }


        /// <summary>
        /// Result callback for Send; prints the same two sizes as SendAllResult with a shorter
        /// action text.
        /// </summary>
        public void ConfigurationWriteResult(bool ok, TypeConfigurationError error)
        {
            if (ok)
            {
                uint size1 = (uint)oelData.stream.Length;
                uint size2 = oelData.configurationBinary.ConfigurationSize;

                textOut_Output.TextOut( "Action: Write ok (Data Size = " + size1.ToString() + " byte, Memory Size = " + size2.ToString() + " byte)" );
            }
            else
            {
                textOut_Output.TextOut("Error: Write configuration (" + error.ToString() + ")");
            }
        }




        /// <summary>
        /// Writes the control gear configuration through the unit's port container; it needs
        /// adapter and port container to be present.
        /// </summary>
        private void btn_SendCommands_Click(object sender, EventArgs e)
        {
            // Prüfen, ob gerade eine Übertragung ansteht.
            if (progressConfiguration == null)
            {
                progressConfiguration = new Progress();

                progressControl_Configuration.Progress = progressConfiguration;
            }
            else
            {
                // Progress aktualisieren
                progressConfiguration.Size = 1;
            }

            // ControlGear-Konfiguration schreiben

            if ( ( daliUnit != null ) && ( daliUnit.adapter != null ) && ( daliUnit.daliPortContainer != null ) )
            {
                // No result callback is passed, so this control prints nothing when the transfer
                // ends.
                oelData.SendDeviceConfiguration(daliUnit.daliPortContainer, progressConfiguration, 1, null);
            }
        }



        /// <summary>
        /// Prepares the shared progress object in the same way as the other transfer buttons.
        /// </summary>
        private void btn_SendVariables_Click(object sender, EventArgs e)
        {
            // Prüfen, ob gerade eine Übertragung ansteht.
            if (progressConfiguration == null)
            {
                progressConfiguration = new Progress();
                progressControl_Configuration.Progress = progressConfiguration;
            }
            else
            {
                // Progress aktualisieren
                progressConfiguration.Size = 1;
            }


            if (daliUnit != null && daliUnit.adapter != null && daliUnit.daliPortContainer != null )
            {
            }
        }


        /// <summary>
        /// Reads the program guid from the device; the text returned is printed by QueryGuidResult.
        /// </summary>
        private void btn_QueryGuid_Click(object sender, EventArgs e)
        {
            if( daliUnit != null && daliUnit.adapter != null )
            {
                oelData.QueryGuid(daliUnit.adapter, new DlgQueryGuidResult(QueryGuidResult));
            }
        }

        /// <summary>
        /// Result callback for QueryGuid; s carries the guid text when ok is true.
        /// </summary>
        public void QueryGuidResult( bool ok, string s, TypeConfigurationError error )
        {
            if (ok)
            {
                textOut_Output.TextOut("Guid: " + s);
            }
            else
            {
                textOut_Output.TextOut("Error: Can not read guid - " + error.ToString());
            }
        }


        #endregion



        /// <summary>
        /// Splits the configuration text at '\n' and hands every line to
        /// ParseTextDeviceConfigurationLine; lines are independent, so a bad line is skipped
        /// without affecting the others.
        /// </summary>
        private void ParseTextDeviceConfiguration(string text)
        {
            string[] spalten = text.Split('\n');

            for (int y = 0; y < spalten.Length; y++)
            {
                ParseTextDeviceConfigurationLine(spalten[y]);
            }
        }


        /// <summary>
        /// Takes the first space-separated word as the keyword, lowercased, and dispatches the rest
        /// of the line; lines with any other keyword, including empty lines, are ignored.
        /// </summary>
        private void ParseTextDeviceConfigurationLine(string text)
        {
            string befehl = StringUtil.StringSpaceCut(ref text);

            befehl = befehl.ToLower();

            switch( befehl )
            {
                // Control Gear
                case "ballast":
                    {
                        ParseTextBallastConfiguration( text );
                    }
                    break;

                // "channel" and "coupler" are two spellings for the same input device channel
                // syntax.
                case "channel":
                    {
                        ParseTextCouplerConfiguration(text);
                    }
                    break;

                case "coupler":
                    {
                        ParseTextCouplerConfiguration(text);
                    }
                    break;

                case "persistent":
                    {
                        ParseTextPersistenVariableConfiguration(text);
                    }
                    break;

                case "udp":
                    {
                        ParseTextUdpConfiguration( text );
                    }
                    break;
            }
        }


        private void ParseTextBallastConfiguration( string text )
        {
            // The whole remainder is lowercased, so the letter and all parameter names below match
            // regardless of the input's case.
            text = text.ToLower();

            string adress_Namespace = StringUtil.StringSpaceCut(ref text);

            byte adress;
            string parameter;
            byte wert;

            // The letters a to d select addresses 0 to 3.
            switch (adress_Namespace)
            {
                case "a":
                    {
                        adress = 0;
                    }
                    break;

                case "b":
                    {
                        adress = 1;
                    }
                    break;

                case "c":
                    {
                        adress = 2;
                    }
                    break;

                case "d":
                    {
                        adress = 3;
                    }
                    break;

                default:
                    {
                        return;
                    }
            }


            adress_Namespace = StringUtil.StringSpaceCut(ref text);

            byte namespaceIndex;

            try
            {
                // byte.Parse also throws on a missing token, so "ballast a" alone exits here.
                namespaceIndex = byte.Parse(adress_Namespace);
            }
            catch
            {
                return; // *** EXIT -->
            }


            // Parameter steht auf der Position
            parameter = StringUtil.StringSpaceCut(ref text);

            adress_Namespace = StringUtil.StringSpaceCut(ref text);

            try
            {
                // The value must fit a byte (0 to 255) and is parsed before the parameter is
                // checked, so even an unknown parameter needs a valid value to get this far; "300"
                // exits.
                wert = byte.Parse(adress_Namespace);
            }
            catch
            {
                return; // *** EXIT -->
            }


            // The gear is looked up by address and index; a null result means there is no such
            // gear and the line is dropped.
            ControlGearConfig102 gear = oelData.controlGearConfigContainer.GetGear(adress, namespaceIndex);

            if (gear == null)
            {
                return;
            }

            ControlGearConfig208 gear208 = null;


            switch (parameter)
            {
                // Gruppen
                case "group_l":
                    {
                        // group_l feeds bits 0 to 7 of the value into groups 0 to 7, each as
                        // Binary.CheckBit(wert, i).
                        for (byte i = 0; i < 8; i++)
                        {
                            gear.groups[i].ValidWert = Binary.CheckBit(wert, i);
                        }
                    }
                    break;

                case "group_h":
                    {
                        // group_h feeds the same bit positions into groups 8 to 15, so one 16-bit
                        // group mask needs two lines, one for each byte.
                        for (byte i = 0; i < 8; i++)
                        {
                            gear.groups[8 + i].ValidWert = Binary.CheckBit(wert, i);
                        }
                    }
                    break;

                case "faderate":
                    {
                        gear.fadeRate.ValidWert = wert;
                    }
                    break;

                case "fadetime":
                    {
                        gear.fadeTime.ValidWert = wert;
                    }
                    break;

                case "levelphysmin":
                    {
                        gear.levelPhysMin.ValidWert = wert;
                    }
                    break;

                case "levelmin":
                    {
                        gear.levelMin.ValidWert = wert;
                    }
                    break;

                case "levelmax":
                    {
                        gear.levelMax.ValidWert = wert;
                    }
                    break;

                case "levelpoweron":
                    {
                        gear.levelPowerOn.ValidWert = wert;
                    }
                    break;

                case "levelfailure":
                    {
                        gear.levelSysFailure.ValidWert = wert;
                    }
                    break;

                // scene_0 to scene_15 each address one fixed slot of gear.scenes; any other scene
                // number falls through the switch and is ignored.
                case "scene_0":
                    {
                        gear.scenes[0].ValidWert = wert;
                    }
                    break;

                case "scene_1":
                    {
                        gear.scenes[1].ValidWert = wert;
                    }
                    break;

                case "scene_2":
                    {
                        gear.scenes[2].ValidWert = wert;
                    }
                    break;

                case "scene_3":
                    {
                        gear.scenes[3].ValidWert = wert;
                    }
                    break;

                case "scene_4":
                    {
                        gear.scenes[4].ValidWert = wert;
                    }
                    break;

                case "scene_5":
                    {
                        gear.scenes[5].ValidWert = wert;
                    }
                    break;

                case "scene_6":
                    {
                        gear.scenes[6].ValidWert = wert;
                    }
                    break;

                case "scene_7":
                    {
                        gear.scenes[7].ValidWert = wert;
                    }
                    break;

                case "scene_8":
                    {
                        gear.scenes[8].ValidWert = wert;
                    }
                    break;

                case "scene_9":
                    {
                        gear.scenes[9].ValidWert = wert;
                    }
                    break;

                case "scene_10":
                    {
                        gear.scenes[10].ValidWert = wert;
                    }
                    break;

                case "scene_11":
                    {
                        gear.scenes[11].ValidWert = wert;
                    }
                    break;

                case "scene_12":
                    {
                        gear.scenes[12].ValidWert = wert;
                    }
                    break;

                case "scene_13":
                    {
                        gear.scenes[13].ValidWert = wert;
                    }
                    break;

                case "scene_14":
                    {
                        gear.scenes[14].ValidWert = wert;
                    }
                    break;

                case "scene_15":
                    {
                        gear.scenes[15].ValidWert = wert;
                    }
                    break;

                case "relay":
                    {
                        gear.relayIndex.ValidWert = wert;
                    }
                    break;

                case "208.upswitchonthreshold":
                    {
                        // The 208 parameters live in a separate part fetched per line; when that
                        // part is missing the value is dropped.
                        gear208 = oelData.controlGearConfigContainer.GetGearPart208(adress, namespaceIndex);

                        if (gear208 != null)
                        {
                            gear208.p208_UpSwitchOnThreshold.ValidWert = wert;
                        }
                    }
                    break;

                case "208.upswitchoffthreshold":
                    {
                        gear208 = oelData.controlGearConfigContainer.GetGearPart208(adress, namespaceIndex);

                        if (gear208 != null)
                        {
                            gear208.p208_UpSwitchOffThreshold.ValidWert = wert;
                        }
                    }
                    break;

                case "208.downswitchonthreshold":
                    {
                        gear208 = oelData.controlGearConfigContainer.GetGearPart208(adress, namespaceIndex);

                        if (gear208 != null)
                        {
                            gear208.p208_DownSwitchOnThreshold.ValidWert = wert;
                        }
                    }
                    break;

                case "208.downswitchoffthreshold":
                    {
                        gear208 = oelData.controlGearConfigContainer.GetGearPart208(adress, namespaceIndex);

                        if (gear208 != null)
                        {
                            gear208.p208_DownSwitchOffThreshold.ValidWert = wert;
                        }
                    }
                    break;

                case "208.errorholdofftime":
                    {
                        gear208 = oelData.controlGearConfigContainer.GetGearPart208(adress, namespaceIndex);

                        if (gear208 != null)
                        {
                            gear208.p208_ErrorHoldOffTime.ValidWert = wert;
                        }
                    }
                    break;
            }
        }


        private void ParseTextCouplerConfiguration(string text)
        {
            text = text.ToLower();

            string adress_Namespace = StringUtil.StringSpaceCut(ref text);

            byte adress;
            string parameter;
            ushort wert;
            byte wertByte;

            switch (adress_Namespace)
            {
                case "a":
                    {
                        adress = 0;
                    }
                    break;

                case "b":
                    {
                        adress = 1;
                    }
                    break;

                case "c":
                    {
                        adress = 2;
                    }
                    break;

                case "d":
                    {
                        adress = 3;
                    }
                    break;

                case "udp":
                    {
                        // "udp" takes the address byte.MaxValue (255), outside the 0 to 3 used by
                        // the letters.
                        adress = byte.MaxValue;
                    }
                    break;


                default:
                    {
                        return;
                    }
            }


            adress_Namespace = StringUtil.StringSpaceCut(ref text);

            byte namespaceIndex;

            try
            {
                namespaceIndex = byte.Parse(adress_Namespace);
            }
            catch
            {
                return; // *** EXIT -->
            }


            // Line steht auf der Position
            adress_Namespace = StringUtil.StringSpaceCut(ref text);

            byte lineIndex;

            try
            {
                lineIndex = byte.Parse(adress_Namespace);
            }
            catch
            {
                return; // *** EXIT -->
            }


            // Parameter steht auf der Position
            parameter = StringUtil.StringSpaceCut(ref text);

            adress_Namespace = StringUtil.StringSpaceCut(ref text);

            try
            {
                // The value is read as a ushort (0 to 65535) for all parameters; narrower
                // parameters are range-checked in the switch below.
                wert = ushort.Parse(adress_Namespace);
            }
            catch
            {
                // Only the event list parameters accept a non-numeric value; it is treated as the
                // name of an event list and turned into its id, e.g. "coupler a 0 1 eventlist
                // blink" looks up "blink".
                if ((parameter == "eventlistid") || (parameter == "eventlist"))
                {
                    if ((adress_Namespace == null) || (adress_Namespace.Length == 0))
                    {
                        return;
                    }

                    // Es wird der Label-Name des Programmes übergeben. Dieser Name muss umgesetzt werden.
                    wert = oelData.eventListContainer.GetEventListId(adress_Namespace);
                }
                else
                {
                    return; // *** EXIT -->
                }
            }



            // A channel is identified by address, index and line together.
            InputDeviceChannelConfig channelConfig = oelData.inputDeviceChannelConfigContainer.GetInputDeviceChannel(adress, namespaceIndex, lineIndex);

            if (channelConfig == null)
            {
                return;
            }


            switch (parameter)
            {
                case "configurationid":
                    {
                        channelConfig.configurationId.ValidWert = wert;
                    }
                    break;

                case "signal":
                    {
                        // Only 1 enables the signal; 0 and every other number disable it.
                        if (wert == 1)
                        {
                            channelConfig.signalEnable.ValidWert = true;
                        }
                        else
                        {
                            channelConfig.signalEnable.ValidWert = false;
                        }
                    }
                    break;

                case "version":
                    {
                        // Values above 255 are dropped because version holds a byte; "version 300"
                        // leaves the old value.
                        if (wert <= byte.MaxValue)
                        {
                            wertByte = (byte)wert;

                            channelConfig.version.ValidWert = wertByte;
                        }
                    }
                    break;

                case "eventlistid":
                    {
                        // ushort.MaxValue / 2 is 32767 in integer division, so ids 0 to 32767 are
                        // stored; ushort.MaxValue, which the start and stop buttons treat as an
                        // unknown name, is rejected here.
                        if (wert <= ushort.MaxValue / 2)
                        {
                            channelConfig.eventListId.ValidWert = wert;
                        }
                    }
                    break;

                case "eventlist":
                    {
                        if (wert <= ushort.MaxValue / 2)
                        {
                            channelConfig.eventListId.ValidWert = wert;
                        }
                    }
                    break;
            }
        }


        /// <summary>
        /// Parses "persistent &lt;name&gt; &lt;address&gt; &lt;default&gt;" and appends a new
        /// PersistentVariablesConfig; this method does no duplicate check, so each parsed line adds
        /// an entry.
        /// </summary>
        private void ParseTextPersistenVariableConfiguration(string text)
        {
            string wertText;

            // Name
            string name = StringUtil.StringSpaceCut(ref text);

            // Level
            wertText = StringUtil.StringSpaceCut(ref text);

            ushort level;

            try
            {
                // The address must fit a ushort; a missing or non-numeric token ends the method.
                level = ushort.Parse(wertText);
            }
            catch
            {
                return;
            }


            // Default
            wertText = StringUtil.StringSpaceCut(ref text);

            short defaultLevel;

            try
            {
                // The default is signed, so -32768 to 32767 is accepted and "40000" is rejected.
                defaultLevel = short.Parse(wertText);
            }
            catch
            {
                return;
            }

            // The address is assigned through config.address after construction.
            PersistentVariablesConfig config = new PersistentVariablesConfig(name, (byte)0, defaultLevel);

            config.address.ValidWert = level;

            oelData.persistentVariablesConfigContainer.Add(config);
        }


        private void ParseTextUdpConfiguration( string text )
        {
        }




        /// <summary>
        /// Nimmt den String aus dem Format "123.123.123.123" und setz sie in den Array um.
        /// </summary>
        public bool StringToIpAddress(string s, ref byte[] ip)
        {
            // s must not be null; Split never returns null, so the count test is what rejects bad
            // input such as "1.2.3".
            string[] spalten = s.Split('.');


            if ((spalten == null) || (spalten.Length != 4))
            {
                return false;
            }


            // A new array replaces ip before the parts are parsed, so when a later part fails the
            // caller receives a partly filled array together with false.
            ip = new byte[4];

            for (byte i = 0; i < 4; i++)
            {
                try
                {
                    ip[i] = byte.Parse(spalten[3 - i]);
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }




        /// <summary>
        /// Parses "&lt;name&gt; &lt;address&gt; [&lt;length&gt;]" and registers a compile variable;
        /// with no third word a variable without an explicit length is created.
        /// </summary>
        private void ParseTextVariableDebug(string text)
        {
            string wertText;

            ushort adress = 0;
            byte arrayLength = 0;

            OelCompile_Variable variable = null;

            // Variablen-Name
            string variableName = StringUtil.StringSpaceCut(ref text);

            // Adresse
            wertText = StringUtil.StringSpaceCut(ref text);

            try
            {
                adress = ushort.Parse(wertText);
            }
            catch
            {
                return;
            }


            // ggf. ArrayLaenge
            wertText = StringUtil.StringSpaceCut(ref text);

            // An empty third token means a scalar; a non-numeric or over-255 length ends the
            // method without adding anything.
            if ((wertText != null) && (wertText.Length > 0))
            {
                try
                {
                    arrayLength = byte.Parse(wertText);
                }
                catch
                {
                    return;
                }

                variable = new OelCompile_Variable(variableName, adress, arrayLength);
            }
            else
            {
                variable = new OelCompile_Variable(variableName, adress);
            }

            oelData.compileVariableContainer.AddVariable(variable);
        }




        /// <summary>
        /// Adds two fixed event lists with ids 2 and 6, each with three steps, to oelData for
        /// testing.
        /// </summary>
        public void MakeTestEventList()
        {
            Oel_EventList eventlist = new Oel_EventList((ushort)2);

            eventlist.AddStep(0, 2, 10, 1);
            eventlist.AddStep(1, 3, 11, 1);
            eventlist.AddStep(2, 4, 12, 1);

            oelData.eventListContainer.AddEventList(eventlist);

            eventlist = new Oel_EventList((ushort)6);

            eventlist.AddStep(0, 11, 20, 1);
            eventlist.AddStep(1, 12, 21, 1);
            eventlist.AddStep(2, 13, 22, 1);

            oelData.eventListContainer.AddEventList(eventlist);
        }



        /// <summary>
        /// Adds one fixed event list with id 0 and four steps to oelData.
        /// </summary>
        public void MakeTestBlinkEventList()
        {
            Oel_EventList eventlist = new Oel_EventList((ushort)0);

            eventlist.AddStep(0, 6, 0, 0);  // Merken A
            eventlist.AddStep(1, 102, 6, 0); // Store To
            eventlist.AddStep(2, 1, 100, 0);  // Blinken
            eventlist.AddStep(3, 2, 0, 0);  // Einspielen vom A-Merker

            oelData.eventListContainer.AddEventList(eventlist);
        }





        
        /// <summary>
        /// The numbered start buttons send "E start n" for a fixed list number from 0 to 5, without
        /// checking whether such a list exists.
        /// </summary>
        private void btn_Start_0_Click( object sender, EventArgs e )
        {
            SendTextMessage("E start 0");
        }


        private void btn_Start_1_Click(object sender, EventArgs e)
        {
            SendTextMessage("E start 1");
        }


        private void btn_Start_2_Click(object sender, EventArgs e)
        {
            SendTextMessage("E start 2");
        }


        private void btn_Start_3_Click(object sender, EventArgs e)
        {
            SendTextMessage("E start 3");
        }


        private void btn_Start_4_Click(object sender, EventArgs e)
        {
            SendTextMessage("E start 4");
        }


        private void btn_Start_5_Click(object sender, EventArgs e)
        {
            SendTextMessage("E start 5");
        }


        /// <summary>
        /// The numbered stop buttons send "E stop n" for the same fixed numbers.
        /// </summary>
        private void bnt_Stop_0_Click( object sender, EventArgs e )
        {
            SendTextMessage("E stop 0");
        }


        private void bnt_Stop_1_Click( object sender, EventArgs e )
        {
            SendTextMessage("E stop 1");
        }


        private void bnt_Stop_2_Click( object sender, EventArgs e )
        {
            SendTextMessage("E stop 2");
        }


        private void bnt_Stop_3_Click( object sender, EventArgs e )
        {
            SendTextMessage("E stop 3");
        }


        private void bnt_Stop_4_Click( object sender, EventArgs e )
        {
            SendTextMessage("E stop 4");
        }


        private void bnt_Stop_5_Click( object sender, EventArgs e )
        {
            SendTextMessage("E stop 5");
        }




        /// <summary>
        /// These buttons ask for the play position with "E n Query PlayPos"; the reply only appears
        /// in the output log because DaliUnit_OnReceiveTextMessage decodes only "v" lines.
        /// </summary>
        private void btn_QueryPlayPos_0_Click(object sender, EventArgs e)
        {
            SendTextMessage("E 0 Query PlayPos");
        }


        private void btn_QueryPlayPos_1_Click(object sender, EventArgs e)
        {
            SendTextMessage("E 1 Query PlayPos");
        }


        private void btn_QueryPlayPos_2_Click(object sender, EventArgs e)
        {
            SendTextMessage("E 2 Query PlayPos");
        }


        private void btn_QueryPlayPos_3_Click(object sender, EventArgs e)
        {
            SendTextMessage("E 3 Query PlayPos");
        }


        private void btn_QueryPlayPos_4_Click(object sender, EventArgs e)
        {
            SendTextMessage("E 4 Query PlayPos");
        }



        private void btn_QueryPlayPos_5_Click(object sender, EventArgs e)
        {
            SendTextMessage("E 5 Query PlayPos");
        }




        /// <summary>
        /// Queries a block of variables: one "V &lt;address&gt; Query" per element, starting at the
        /// address field and counting the size field.
        /// </summary>
        private void bnt_QueryArray_1_Click(object sender, EventArgs e)
        {
            ushort address = uShortControl_ArrayAddress_1.Wert;
            byte arraySize = byteControl_ArraySize_1.Wert;

            // A size of 0 is treated as 1, so the address itself is still queried.
            if (arraySize == 0)
            {
                arraySize = 1;
            }

            // The counter stays below 255, so the byte loop cannot wrap.
            for (byte i = 0; i < arraySize; i++)
            {
                // address + i is computed as int, so for address 65535 and size 2 the second query
                // reads "V 65536 Query".
                SendTextMessage("V " + (address + i).ToString() + " Query");
                // The 40 ms pause runs on the UI thread, so a size of 255 keeps the control busy
                // for about 10.2 s.
                Thread.Sleep(40);
            }
        }


        /// <summary>
        /// Same as the first array query button, using the second pair of address and size fields.
        /// </summary>
        private void bnt_QueryArray_2_Click(object sender, EventArgs e)
        {
            ushort address = uShortControl_ArrayAddress_2.Wert;
            byte arraySize = byteControl_ArraySize_2.Wert;

            if (arraySize == 0)
            {
                arraySize = 1;
            }

            for (byte i = 0; i < arraySize; i++)
            {
                SendTextMessage("V " + (address + i).ToString() + " Query");
                Thread.Sleep(40);
            }
        }


        /// <summary>
        /// Same as the first array query button, using the third pair of address and size fields.
        /// </summary>
        private void bnt_QueryArray_3_Click(object sender, EventArgs e)
        {
            ushort address = uShortControl_ArrayAddress_3.Wert;
            byte arraySize = byteControl_ArraySize_3.Wert;

            if (arraySize == 0)
            {
                arraySize = 1;
            }

            for (byte i = 0; i < arraySize; i++)
            {
                SendTextMessage("V " + (address + i).ToString() + " Query");
                Thread.Sleep(40);
            }
        }


        /// <summary>
        /// Same as the first array query button, using the fourth pair of address and size fields.
        /// </summary>
        private void bnt_QueryArray_4_Click(object sender, EventArgs e)
        {
            ushort address = uShortControl_ArrayAddress_4.Wert;
            byte arraySize = byteControl_ArraySize_4.Wert;

            if (arraySize == 0)
            {
                arraySize = 1;
            }

            for (byte i = 0; i < arraySize; i++)
            {
                SendTextMessage("V " + (address + i).ToString() + " Query");
                Thread.Sleep(40);
            }
        }






        /// <summary>
        /// Refills the query combo and the set combo with the same compiled variable names, keeping
        /// each combo's previous text when that name still exists and otherwise selecting the first
        /// name.
        /// </summary>
        private void UpdateVariableCombo()
        {
            // The current texts are read before the combos are cleared, since clearing resets
            // them.
            string selectItem = comboBox_Variable.Text;
            string selectItemSetValue = comboBox_VariableSet.Text;
            string firstVarName = string.Empty;
            bool findVarName = false;
            bool findVarSetName = false;

            comboBox_Variable.Text = string.Empty;
            comboBox_Variable.Items.Clear();

            comboBox_VariableSet.Text = string.Empty;
            comboBox_VariableSet.Items.Clear();


            // MakeReady is called before count, names and later lookups are read from the
            // container.
            oelData.compileVariableContainer.MakeReady();

            int count = oelData.compileVariableContainer.GetCount();

            for (int i = 0; i < count; i++)
            {
                string varName = oelData.compileVariableContainer.GetName(i);

                comboBox_Variable.Items.Add(varName);
                comboBox_VariableSet.Items.Add(varName);

                if (i == 0)
                {
                    firstVarName = varName;
                }

                if (varName == selectItem)
                {
                    findVarName = true;
                    comboBox_Variable.Text = varName;
                }

                if (varName == selectItemSetValue)
                {
                    findVarSetName = true;
                    comboBox_VariableSet.Text = varName;
                }
            }

            if (!findVarName)
            {
                // With no variables firstVarName stays empty, so both combos end up blank.
                comboBox_Variable.Text = firstVarName;
            }

            if (!findVarSetName)
            {
                comboBox_VariableSet.Text = firstVarName;
            }
        }




        /// <summary>
        /// Looks up the selected variable and queries each of its elements; replies are decoded by
        /// SetVariablesData into the variables panel.
        /// </summary>
        private void btn_QueryVariable_Click(object sender, EventArgs e)
        {
            int address = oelData.compileVariableContainer.GetAddressByName(comboBox_Variable.Text);
            int arraySize = oelData.compileVariableContainer.GetArraySizeByName(comboBox_Variable.Text);

            // A negative address or a size of 0 is taken as "not found", and nothing is printed or
            // sent.
            if ((address >= 0) && (arraySize > 0))
            {
                textOutControl_Variables.TextOut("");

                if (arraySize == 1)
                {
                    textOutControl_Variables.TextOut("Address: " + address.ToString());
                }
                else
                {
                    textOutControl_Variables.TextOut("Address: " + address.ToString() + ", Size: " + arraySize.ToString());
                }


                // Sends one query per element with 40 ms between them on the UI thread, e.g.
                // address 20 with size 3 queries 20, 21 and 22.
                for (int i = 0; i < arraySize; i++)
                {
                    SendTextMessage("V " + (address + i).ToString() + " Query");
                    Thread.Sleep(40);
                }
            }
        }


        /// <summary>
        /// Gibt empfangene Variablen-Werte aus
        /// </summary>
        public void SetVariablesData(string text)
        {
            // Decodes "<address> set <value>" (the leading "v" is already removed) and prints the
            // variable's content as formatted by the compile variable container.
            string textName;

            ushort address = 0;

            textName = StringUtil.StringSpaceCut(ref text);

            try
            {
                // Address must fit a ushort; other replies, such as non-numeric ones, are dropped.
                address = ushort.Parse(textName);
            }
            catch
            {
                return;
            }

            textName = StringUtil.StringSpaceCut(ref text);

            // Only "set" replies carry a value; any other second word ends the method.
            if (string.Compare(textName, "set", ignoreCase: true) != 0)
            {
                return;
            }

            textName = StringUtil.StringSpaceCut(ref text);

            short value;

            try
            {
                // The value is signed 16 bit: for the reply "v 12 set -5" this yields address 12
                // and value -5.
                value = short.Parse(textName);
            }
            catch
            {
                return;
            }


            textName = oelData.compileVariableContainer.GetContentString(address, value);

            textOutControl_Variables.TextOut(textName);
        }




        /// <summary>
        /// Sends the combo's text as a raw message, then keeps it in the combo's history unless an
        /// entry with the same text, ignoring case, exists.
        /// </summary>
        private void button_SendText_Click(object sender, EventArgs e)
        {
            string text = combo_Send.Text;

            SendTextMessage(text);

            // Prüfen, ob es diesne Text schon gibt
            for (int i = 0; i < combo_Send.Items.Count; i++)
            {
                string t = combo_Send.Items[i].ToString();

                if (string.Compare(text, t, ignoreCase: true) == 0)
                {
                    return;
                }
            }

            // The check runs before the add, so the history grows to 21 entries and then stays
            // there: at 21, the oldest is removed and the new one added.
            if( combo_Send.Items.Count > 20 )
            {
                combo_Send.Items.RemoveAt(0);
            }

            combo_Send.Items.Add(text);
        }




        /// <summary>
        /// Sends through the unit's adapter and logs it with "&lt;- "; with no unit or adapter
        /// nothing is sent and nothing is logged.
        /// </summary>
        public void SendTextMessage(string text)
        {
            if (daliUnit != null && daliUnit.adapter != null)
            {
                daliUnit.adapter.SendTextMessage(text);

                textOut_Output.TextOut("<- " + text);
            }
        }


        /// <summary>
        /// Logs every received message with "-&gt; " in its original case, then lowercases a copy
        /// for decoding.
        /// </summary>
        public void DaliUnit_OnReceiveTextMessage(string text)
        {
            textOut_Output.TextOut("-> " + text);

            // Auswertung
            text = text.ToLower();

            // The first word selects the handler; only "v" replies are decoded, the rest only
            // appear in the log.
            string textName = StringUtil.StringSpaceCut(ref text);

            if (string.Compare(textName, "v", ignoreCase: true) == 0)
            {
                SetVariablesData(text);
            }
        }




        /// <summary>
        /// Refills the event list combo with every list that has a non-empty name, keeping the
        /// previous selection if it still exists, otherwise the first name; unnamed lists are left
        /// out.
        /// </summary>
        private void UpdateEventListenCombo()
        {
            string selectItem = comboBox_EventListe.Text;
            string name = null;
            string firstName = null;
            bool find = false;

            comboBox_EventListe.Text = string.Empty;
            comboBox_EventListe.Items.Clear();

            // Lists are read directly from the container's list in their stored order.
            int count = oelData.eventListContainer.container.Count;

            for (int i = 0; i < count; i++)
            {
                Oel_EventList list = oelData.eventListContainer.container[i];

                name = list.eventListName;

                if ((name != null) && (name.Length > 0))
                {
                    comboBox_EventListe.Items.Add(name);

                    if (firstName == null)
                    {
                        firstName = name;
                    }

                    if (name == selectItem)
                    {
                        comboBox_EventListe.Text = name;
                        find = true;
                    }
                }
            }

            if (!find)
            {
                if (firstName != null)
                {
                    // When no named list exists the combo text stays empty.
                    comboBox_EventListe.Text = firstName;
                }
            }
        }


        /// <summary>
        /// Resolves the selected name to its id and sends "E start &lt;id&gt;".
        /// </summary>
        private void btn_StartEventListe_Click(object sender, EventArgs e)
        {
            string name = comboBox_EventListe.Text;

            ushort label = oelData.eventListContainer.GetEventListId(name);

            // ushort.MaxValue is the "name not found" value from GetEventListId; in that case
            // nothing is sent.
            if (label == ushort.MaxValue)
            {
                return;
            }

            SendTextMessage("E start " + label.ToString());
        }


        /// <summary>
        /// Same lookup as the start button, sending "E stop &lt;id&gt;".
        /// </summary>
        private void btn_StopEventListe_Click(object sender, EventArgs e)
        {
            string name = comboBox_EventListe.Text;

            ushort label = oelData.eventListContainer.GetEventListId(name);

            if (label == ushort.MaxValue)
            {
                return;
            }

            SendTextMessage("E stop " + label.ToString());
        }



        /// <summary>
        /// Same lookup, sending a play position query for the selected list.
        /// </summary>
        private void btn_QueryEventListe_Click(object sender, EventArgs e)
        {
            string name = comboBox_EventListe.Text;

            ushort label = oelData.eventListContainer.GetEventListId(name);

            if (label == ushort.MaxValue)
            {
                return;
            }

            SendTextMessage("E " + label.ToString() + " Query PlayPos");
        }





        /// <summary>
        /// Writes one element of a compiled variable: the name comes from comboBox_VariableSet, the
        /// index from the index box and the value from the number field.
        /// </summary>
        private void btn_VariableSet_Click(object sender, EventArgs e)
        {
            string name = textBox_VariableSetName.Text;

            ushort arrayIndex = 0;

            try
            {
                // An unparsable or negative index is reset to 0, and the box is corrected to show
                // it.
                arrayIndex = ushort.Parse(textBox_VariableSetIndex.Text);
            }
            catch
            {
                arrayIndex = 0;
                textBox_VariableSetIndex.Text = "0";
            }


            // The number field allows 0 to 65535, and the cast wraps values above 32767: 40000 is
            // sent as -25536.
            short value = (short)intControl_VariableSet.Wert;



            int address = oelData.compileVariableContainer.GetAddressByName(comboBox_VariableSet.Text);
            int count = oelData.compileVariableContainer.GetArraySizeByName(comboBox_VariableSet.Text);

            // The index must be below the array size: for size 4, index 3 is accepted and 4 is
            // rejected; with address 100 and index 3 the message is "V 103 Set <value>".
            if ((address >= 0) && (count > arrayIndex))
            {
                SendTextMessage("V " + (address + arrayIndex).ToString() + " Set " + value.ToString());
            }
        }
    }
}

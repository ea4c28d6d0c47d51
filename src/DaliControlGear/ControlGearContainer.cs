/*
 * Holds the control gear of one DALI unit, each gear keyed by port and short address, and runs
 * three bus activities on them: a search that queries levels and group membership four addresses
 * at a time, a scan handed to ScanManagerPorts, and per-port addressing through Addressing_Ballast
 * objects. Search, scan and addressing share one Progress object and refuse to start unless it is
 * free. Their results arrive through callbacks, and the search sends its next sequence from inside
 * each reply handler. When analysing is enabled, frames seen on the bus go through GetDaliItem,
 * which creates gears from replies and forwards frames to the gears they address. A separate
 * static blink feature, shared by all instances, switches a target between two levels on a timer
 * and saves each target's previous level so that BlinkStop or BlinkChange can send it back.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Common;
using static Common.Interfaces.LogbookTypes;
using DaliCommunication;

namespace DaliControlGear
{ public class ControlGearContainer : Common.Element
{ private const byte searchAddressProStep = 4;

    /// <summary>
    /// Blink state is static, so one blink runs at a time across all containers. port is the port
    /// the timer sends to; oldPort is kept so that a switch to another container can restore levels
    /// on the port of the previous blink before a new one starts.
    /// </summary>
    private static DaliPort port;
    private static DaliPort oldPort;
    /// <summary>
    /// The container the current blink started in. BlinkChange compares against it to choose
    /// between retargeting in place and a full stop and restart, and BlinkStop sets it to null.
    /// </summary>
    private static ControlGearContainer oldControlGearContainer;
    /// <summary>
    /// oldTreeSelected names the kind of target in log lines. newTreeSelected picks the branch in
    /// BlinkTimer: TControlGearGroupContainer makes the timer blink every non-empty group of the
    /// unit instead of one address.
    /// </summary>
    private static ControlGearBlink.TreeSelected oldTreeSelected;
    private static ControlGearBlink.TreeSelected newTreeSelected;

    /// <summary>
    /// Last values seen for the three data transfer registers, taken from frames to all addresses
    /// in GetDaliItem. GetNewDevice copies them into each gear it creates, so a new gear starts
    /// with the register contents already sent on the bus.
    /// </summary>
    private byte dtr;
    private byte dtr1;
    private byte dtr2;
    /// <summary>
    /// One bit per port whose addressing run is still going. AddressingStart refuses while any bit
    /// is set, and DlgAddressingResults clears a bit as each port finishes.
    /// </summary>
    private uint addressingPortMaskRunning;
    /// <summary>
    /// Ports to scan. StartScan clears the bits of ports that hold no gear before passing the mask
    /// on.
    /// </summary>
    private uint scanPortMask;

    public Progress Progress
{ get { return progress; }
}

    /// <summary>
    /// Uses the option set of the owning DALI unit, and falls back to the global Options when the
    /// container has no port container or no unit.
    /// </summary>
    public OptionData OptionData
{ get
{ if (daliPortContainer != null && daliPortContainer.daliUnit != null)
{ return daliPortContainer.daliUnit.optionData;
}
else
{ return Options.optionData;
}
}
}

    public DeviceTitelContainer deviceTitelContainer = null;

    public DaliPortContainer daliPortContainer = null;

    private DataChangeLog dataChangeLog = null;

    public ControlGearGroupContainer controlGearGroupContainer = null;

    private ReceiveDaliItemEventHandler daliItemEventHandler = null;

    private object createLocker = new object();

    /// <summary>
    /// Built on first use with the property names dtr, dtr1, dtr2 and mem, whose change messages
    /// Add suppresses when the caller asks for all messages.
    /// </summary>
    private StringContainer gearChangeMessageFilterNegative = null;

    /// <summary>
    /// One addressing object per port, created on the first AddressingStart and reused afterwards.
    /// addressingProgressChannelOffset shifts their progress channels so they can sit after other
    /// channels of a shared Progress.
    /// </summary>
    public Addressing_Ballast[] addressingArray = null;
    public byte addressingProgressChannelOffset = 0;
    private CancelProgressEventHandler dlgAddressingCancel = null;

    /// <summary>
    /// searchCancel is set by a non-forced cancel and checked before each next step is sent.
    /// searchFinished guards SearchFinished so it runs once per search. searchActualStep counts
    /// handled steps against searchStepCount, which is 17 per searched port.
    /// </summary>
    private Progress progress = null;
    private bool searchCancel = false;
    private bool searchFinished = false;
    private uint searchActualStep = 0;
    private uint searchStepCount = 0;
    private ScanResultEventHandler searchResult = null;

    /// <summary>
    /// When set, a successful search goes straight on to StartScan instead of reporting through
    /// searchResult. Scan sets it when the container is empty.
    /// </summary>
    private bool scanAfterSearch = false;
    private DataItemDiscriptorList scanDataItemListList = null;
    private ScanResultEventHandler scanResult = null;

    private ResultEventHandler dlgAdressingResultEventHandler = null;

    /// <summary>
    /// Overall addressing outcome. It starts true and turns false as soon as one port finishes with
    /// a result other than Finish.
    /// </summary>
    private bool addressingResult = false;

    /// <summary>
    /// blink_Toggle picks the high or low phase of the next tick. blink_ShortAddress holds the even
    /// level address byte of the target, so its command byte is blink_ShortAddress + 1. maxBlink
    /// and minBlink are the two levels, and backLevel is sent to the targets first when backActive
    /// is set. sendMinMax replaces the level pairs with single commands, and blinkDefaultTime is
    /// the tick interval in milliseconds.
    /// </summary>
    private static bool blink_Toggle = false;
    private static byte blink_ShortAddress = 255;
    private static string portString = string.Empty;
    private static byte maxBlink = 0xfe;
    private static byte minBlink = 0x55;
    private static byte backLevel = 0x55;
    private static bool backActive = false;
    private static bool sendMinMax = false;
    private static decimal blinkDefaultTime = 500;
    private static System.Timers.Timer blinkTimer = null;
    public delegate void BlinkLedChanged(ControlGearBlink.Blinkstate ledBlink);
    public delegate void BlinkStateChanged(ControlGearBlink.Blinkstate ledBlink, int index, string oldValue);
    private static event BlinkLedChanged m_OnBlinkLedChange;
    public static event BlinkLedChanged OnBlinkLedChange
    { add { m_OnBlinkLedChange += value; }
      remove { m_OnBlinkLedChange -= value; } }
    /// <summary>
    /// Saved level per short address 0 to 63, filled with 64 entries on first use. A valid entry
    /// marks a gear whose level must be restored when the blink stops or moves.
    /// </summary>
    private static List<Common.ValidByte> levelOld = new List<Common.ValidByte>();
    /// <summary>
    /// Log texts are fetched and formatted for this fixed en-us culture, so file entries read the
    /// same whatever culture the user has.
    /// </summary>
    private static System.Globalization.CultureInfo english = new System.Globalization.CultureInfo("en-us");
    /// <summary>
    /// Starts blinking on one port at the DALI address byte address. An odd byte 2s+1 is the
    /// command address of short address s, 2g+129 that of group g, and 0xFF broadcast.
    /// blink_ShortAddress = address - 1 then gives the matching level address; for example 11 gives
    /// 10 for short address 5. number only appears in the log. The timer stays stopped until the
    /// levels are saved and, with backActive, the back level has been sent.
    /// </summary>
    public static void BlinkStart(ControlGearContainer controlGearContainer, byte portindex, byte address, string number)
    { int index;
        string logstring = string.Empty;
        port = controlGearContainer.daliPortContainer.GetElement(portindex) as DaliPort;        
        portString = port.ToString();
        oldPort = port;
        // Example: address 0xFF gives 254, so BlinkTimer sends its command to 255, the broadcast
        // address.
        blink_ShortAddress = System.Convert.ToByte(address - 1);
        if (oldControlGearContainer != controlGearContainer || oldControlGearContainer.controlGearGroupContainer != controlGearContainer.controlGearGroupContainer)
        { oldControlGearContainer = controlGearContainer;
        }

        // On the first start only, listeners are told that every parameter changed. The timer is
        // then built with the current interval and stopped again, so it first runs at the end of
        // this method.
        if (blinkTimer == null)
        { if (m_OnBlinkLedChange != null)
            { m_OnBlinkLedChange(ControlGearBlink.Blinkstate.maxChanged);
                m_OnBlinkLedChange(ControlGearBlink.Blinkstate.minChanged);
                m_OnBlinkLedChange(ControlGearBlink.Blinkstate.timeChanged);
                m_OnBlinkLedChange(ControlGearBlink.Blinkstate.backSet);
                m_OnBlinkLedChange(ControlGearBlink.Blinkstate.sendMinMax);
            }

            blinkTimer = new System.Timers.Timer(1000);
            blinkTimer.Elapsed += new System.Timers.ElapsedEventHandler(BlinkTimer);
            blinkTimer.Interval = (double)blinkDefaultTime;
            blinkTimer.Enabled = true;
            blinkTimer.Stop();
        }
        // levelOld is sized to the 64 short addresses once and reset on every start, so no level
        // from an earlier blink is restored.
        if (levelOld.Count == 0)
        { for (index = 0; index < 64; index++)
            { levelOld.Add(new ValidByte());
            }
        }
        foreach (ValidByte subset in levelOld)
        { subset.Wert = 0xFF;
            subset.Valid = false;
        }

        // Find set of gears
        for (index = 0; index < controlGearContainer.Count; index++)
        { ControlGear controlGear = controlGearContainer.GetElement(index) as ControlGear;
            bool flag = false;
            // Gears without a short address (0xFF) are skipped. With restoreAll every addressed
            // gear is saved; otherwise only the gear on portindex whose short address equals
            // address / 2. For example, address 11 selects short address 5, while group and
            // broadcast bytes (129 and up) give 64 or more and match no gear.
            if (controlGear != null && controlGear.shortAddress.Wert != 0xFF)
            { if ((!ControlGearBlink.restoreAll))
                { if ((portindex == controlGear.port.Wert && address / 2 == controlGear.shortAddress.Wert))
                    { flag = true;
                    }
                }
                else
                { flag = true;
                }
                // Store the previous dimm level
                if (flag == true)
                { if (controlGear.level.Valid)
                    { levelOld[controlGear.shortAddress.Wert].ValidWert = controlGear.level.Wert;
                    }
                    else
                    { controlGear.level.Wert = 254;
                        // A gear with no known level is taken to be at 254, and that value is
                        // written into the gear as well, so the restore has a level to send.
                        controlGear.level.Valid = true;
                        levelOld[controlGear.shortAddress.Wert].ValidWert = controlGear.level.Wert;
                    }
                }
            }
        }

        // Update the backlevel for all levels that are saved
        if (backActive == true)
        { DaliSequence backSequence = new DaliSequence(TypePriority.Priority2);
            // With backActive, every saved gear is first set to backLevel. Each gear gets its own
            // sequence: enable-DAPC-sequence at its command byte 2s+1, then the level at its level
            // byte 2s.
            for (index = 0; index < levelOld.Count; index++)
            { if (levelOld[index].Valid == true)
                { backSequence.AddTwoByteCommand(System.Convert.ToByte(2 * index + 1), (byte)TypeCmdNr.DALI_C_EnableDapcSequence, null);
                    backSequence.AddTwoByteCommand(System.Convert.ToByte(2 * index), backLevel, null);
                    port.SendSequence(backSequence);
                    backSequence = new DaliSequence(TypePriority.Priority2);
                }
            }
            if (backSequence.Count > 0)
                port.SendSequence(backSequence);
        }

        // Start the blink process
        string backString = "";
        // The log line records the kind of target and the number text. It also gives the two
        // levels, or the words Max and Min when sendMinMax is set, plus the interval and the back
        // level setting.
        if (backActive == true)
        { backString = String.Format(Common.Resource.GetString("IDS_backLevel", english), backLevel.ToString());
        }
        string backActiveString = "";
        if (sendMinMax == true)
        { backActiveString = Common.Resource.GetString("IDS_blinkStart", english);
            backActiveString = string.Format(backActiveString, oldTreeSelected.ToString(), number, "Max", "Min", blinkTimer.Interval.ToString(), backActive.ToString(), backString);
        }
        else
        { backActiveString = Common.Resource.GetString("IDS_blinkStart", english);
            backActiveString = string.Format(backActiveString, oldTreeSelected.ToString(), number, maxBlink.ToString(), minBlink.ToString(), blinkTimer.Interval.ToString(), backActive.ToString(), backString);
        }
        logstring = portString + "; " + controlGearContainer.controlGearGroupContainer.DaliUnit.Name + " " + controlGearContainer.controlGearGroupContainer.DaliUnit.DaliUnitSerialNumber.Text + " " + controlGearContainer.controlGearGroupContainer.DaliUnit.titel.Text + ": ";
            Common.ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, logstring + backActiveString);
        // The timer starts only after levelOld holds every target's previous level, so each tick's
        // changes can be undone.
        blinkTimer.Start();
        if (m_OnBlinkLedChange != null)
        { m_OnBlinkLedChange(ControlGearBlink.Blinkstate.start);
        }
    }


    /// <summary>
    /// Blinks one gear through its command address 2s+1. A gear without a short address (0xFF), or
    /// a null gear, stops any running blink instead.
    /// </summary>
    public static void BlinkStart(ControlGear controlGear)
    { if (controlGear != null)
        { oldTreeSelected = ControlGearBlink.TreeSelected.TControlGear;
            ControlGearContainer controlGearContainer = controlGear.controlGearContainer;
            byte portindex = controlGear.port.Wert;
            byte address = 0xFF;
            if (controlGear.shortAddress.Wert != 0xFF)
            { address = System.Convert.ToByte(2 * controlGear.shortAddress.Wert + 1);
            }
            else
            { ControlGearContainer.BlinkStop();
                return;
            }
            ControlGearContainer.BlinkStart(controlGearContainer, portindex, address, controlGear.shortAddress.ToString());
        }
        else
        { ControlGearContainer.BlinkStop();

        }
    }

    /// <summary>
    /// Blinks a group through its command address 2g+129; for example group 3 gives 135. This works
    /// only when the group's unit is a DaliUnit_BaseExtended; otherwise the blink stops.
    /// </summary>
    public static void BlinkStart(ControlGearGroup controlGearGroup)
    { if (controlGearGroup != null)
        { DaliUnit_BaseExtended daliUnit = controlGearGroup.ControlGearGroupContainer.DaliUnit as DaliUnit_BaseExtended;
            if (daliUnit != null)
            { if (daliUnit != null)
                { oldTreeSelected = ControlGearBlink.TreeSelected.TControlGearGroup;
                    ControlGearContainer controlGearContainer = daliUnit.controlGearContainer;
                    byte portindex = controlGearGroup.port.Wert;
                    byte address = System.Convert.ToByte(2 * controlGearGroup.group.Wert + 129);
                    ControlGearContainer.BlinkStart(controlGearContainer, portindex, address, controlGearGroup.group.ToString());
                    return;
                }
            }
        }
        ControlGearContainer.BlinkStop();
    }

    /// <summary>
    /// Marks the whole group container as selected, so BlinkTimer iterates all non-empty groups of
    /// the unit. Port index 0 and address 1 make blink_ShortAddress 0, which BlinkTimer does not
    /// use in this mode.
    /// </summary>
    public static void BlinkStart(ControlGearGroupContainer controlGearGroupContainer)
    { if (controlGearGroupContainer != null)
        { DaliUnit_BaseExtended daliUnit = controlGearGroupContainer.DaliUnit as DaliUnit_BaseExtended;
            if (daliUnit != null)
            { if (daliUnit != null)
                { oldTreeSelected = ControlGearBlink.TreeSelected.TControlGearGroupContainer;
                    newTreeSelected = ControlGearBlink.TreeSelected.TControlGearGroupContainer;
                    ControlGearContainer controlGearContainer = daliUnit.controlGearContainer;
                    byte portindex = 0;
                    ControlGearContainer.BlinkStart(controlGearContainer, portindex, 1, "");
                    return;
                }
            }
        }
        ControlGearContainer.BlinkStop();
    }

    /// <summary>
    /// A unit is blinked by broadcast (address 0xFF), and only when it has a single port. With more
    /// ports, any running blink is stopped instead.
    /// </summary>
    public static void BlinkStart(DaliUnit_BaseExtended daliUnit)
    { if (daliUnit != null)
        { oldTreeSelected = ControlGearBlink.TreeSelected.TDaliUnit;
            ControlGearContainer controlGearContainer = daliUnit.controlGearContainer;
            if (daliUnit.daliPortContainer.Count > 1)
            { ControlGearContainer.BlinkStop();
            }
            else
            { byte address = 0xFF;
                ControlGearContainer.BlinkStart(controlGearContainer, 0, address, "");
            }
        }
        else
        { ControlGearContainer.BlinkStop();
        }
    }

    /// <summary>
    /// Moves a running blink to another gear. Within the same container the targets are retargeted
    /// in place and the change is logged. Otherwise the old blink is stopped on its own port and a
    /// new one is started for this gear.
    /// </summary>
    public static void BlinkChange(ControlGear controlGear)
    { if (controlGear != null)
        { string logstring = string.Empty;
            newTreeSelected = ControlGearBlink.TreeSelected.TControlGear;
            if (oldControlGearContainer == controlGear.controlGearContainer)
            { ControlGearContainer controlGearContainer = controlGear.controlGearContainer;
                byte portindex = controlGear.port.Wert;
                byte address = 0xFF;
                if (controlGear.shortAddress.Wert != 0xFF)
                { address = System.Convert.ToByte(2 * controlGear.shortAddress.Wert + 1);
                }
                else
                { ControlGearContainer.BlinkStop();
                    return;
                }
                ControlGearContainer.BlinkChange(controlGearContainer, portindex, address);
                logstring = controlGearContainer.controlGearGroupContainer.DaliUnit.Name
                        + " " + controlGearContainer.controlGearGroupContainer.DaliUnit.DaliUnitSerialNumber.Text
                        + " " + controlGearContainer.controlGearGroupContainer.DaliUnit.titel.Text
                        + ": ";
                Common.ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, logstring + string.Format(Common.Resource.GetString("IDS_changeBlinkingSelection", english), oldTreeSelected.ToString(), controlGear.shortAddress.Wert.ToString()));
            }
            else
            { port = oldPort;
                // port was reset to oldPort just before this, so BlinkStop restores the saved
                // levels on the port the previous blink used.
                ControlGearContainer.BlinkStop();
                ControlGearContainer.BlinkStart(controlGear);
            }
        }
    }

    /// <summary>
    /// With adrchange set, the blinking gear has been given a new short address: its saved level
    /// moves from the old slot to the new one, and the blink address follows. Example: blinking
    /// short address 5 (blink_ShortAddress 10) moved to 7 clears levelOld[5], puts its value in
    /// levelOld[7] and sets blink_ShortAddress to 14. Without adrchange this is a normal retarget.
    /// </summary>
    public static void BlinkChange(ControlGear controlGear, bool adrchange)
    { if (controlGear != null)
        { if (adrchange == true)
            { byte backvalue = levelOld[blink_ShortAddress / 2].Wert;
                levelOld[blink_ShortAddress / 2].ValidWert = 255;
                levelOld[blink_ShortAddress / 2].Valid = false;
                levelOld[controlGear.shortAddress.Wert].Valid = true;
                levelOld[controlGear.shortAddress.Wert].Wert = backvalue;
                blink_ShortAddress = (byte)(controlGear.shortAddress.Wert * 2);
            }
            else
            { BlinkChange(controlGear);
            }
        }
    }

    /// <summary>
    /// Group variant of the retarget. The unit's container must be the one the blink started in;
    /// otherwise the blink restarts for the group.
    /// </summary>
    public static void BlinkChange(ControlGearGroup controlGearGroup)
    { if (controlGearGroup != null)
        { DaliUnit_BaseExtended daliUnit = controlGearGroup.ControlGearGroupContainer.DaliUnit as DaliUnit_BaseExtended;
            if (daliUnit != null)
            { string logstring = string.Empty;
                newTreeSelected = ControlGearBlink.TreeSelected.TControlGearGroup;
                if (oldControlGearContainer == daliUnit.controlGearContainer)
                { ControlGearContainer controlGearContainer = daliUnit.controlGearContainer;
                    byte portindex = controlGearGroup.port.Wert;
                    byte address = System.Convert.ToByte(2 * controlGearGroup.group.Wert + 129);
                    ControlGearContainer.BlinkChange(controlGearContainer, portindex, address);
                    logstring = daliUnit.Name
                        + " " + daliUnit.DaliUnitSerialNumber.Text
                        + " " + daliUnit.titel.Text
                        + ": ";
                    Common.ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, logstring + String.Format(Common.Resource.GetString("IDS_changeBlinkingSelection", english), oldTreeSelected.ToString(), controlGearGroup.group.Wert.ToString()));
                }
                else
                { port = oldPort;
                    ControlGearContainer.BlinkStop();
                    ControlGearContainer.BlinkStart(controlGearGroup);
                }
            }
            else
            { ControlGearContainer.BlinkStop();
            }
        }
        else
        { ControlGearContainer.BlinkStop();
        }
    }

    public static void BlinkChange(ControlGearGroupContainer controlGearGroupContainer)
    { if (controlGearGroupContainer != null)
        { DaliUnit_BaseExtended daliUnit = controlGearGroupContainer.DaliUnit as DaliUnit_BaseExtended;
            if (daliUnit != null)
            { string logstring = string.Empty;
                newTreeSelected = ControlGearBlink.TreeSelected.TControlGearGroupContainer;
                // Here the group containers are compared, not the gear containers.
                if (oldControlGearContainer.controlGearGroupContainer == daliUnit.controlGearGroupContainer)
                { ControlGearContainer controlGearContainer = daliUnit.controlGearContainer;
                    byte portindex = 0;
                    ControlGearContainer.BlinkChange(controlGearContainer, portindex, 1);
                    logstring = daliUnit.Name
                        + " " + daliUnit.DaliUnitSerialNumber.Text
                        + " " + daliUnit.titel.Text
                        + ": ";
                    Common.ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, logstring + String.Format(Common.Resource.GetString("IDS_changeBlinkingSelection", english), oldTreeSelected.ToString(), Common.Resource.GetString("IDS_Groups", english)));
                }
                else
                { port = oldPort;
                    ControlGearContainer.BlinkStop();
                    ControlGearContainer.BlinkStart(controlGearGroupContainer);
                }
            }
            else
            { ControlGearContainer.BlinkStop();
            }
        }
        else
        { ControlGearContainer.BlinkStop();
        }
    }

    /// <summary>
    /// Broadcast retarget for a single-port unit. Units with more ports stop the blink.
    /// </summary>
    public static void BlinkChange(DaliUnit_BaseExtended daliUnit)
    { if (daliUnit != null)
        { string logstring = string.Empty;
            newTreeSelected = ControlGearBlink.TreeSelected.TDaliUnit;
            if (oldControlGearContainer == daliUnit.controlGearContainer)
            { ControlGearContainer controlGearContainer = daliUnit.controlGearContainer;
                if (daliUnit.daliPortContainer.Count > 1)
                { ControlGearContainer.BlinkStop();
                }
                else
                { byte address = 0xFF;
                    if (oldControlGearContainer != controlGearContainer)
                    { oldControlGearContainer = controlGearContainer;
                    }
                    ControlGearContainer.BlinkChange(controlGearContainer, 0, address);
                    logstring = daliUnit.Name
                        + " " + daliUnit.DaliUnitSerialNumber.Text
                        + " " + daliUnit.titel.Text
                        + ": ";
                    Common.ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, logstring + String.Format(Common.Resource.GetString("IDS_changeBlinkingSelection", english), oldTreeSelected.ToString(), ""));
                }

            }
            else
            { port = oldPort;
                ControlGearContainer.BlinkStop();
                ControlGearContainer.BlinkStart(daliUnit);
            }
        }
        else
        { ControlGearContainer.BlinkStop();
        }
    }

    /// <summary>
    /// Stops the timer. If the container differs, the blink restarts from scratch. Otherwise each
    /// saved gear is sent back, to backLevel when backActive is set or to its saved level, each as
    /// its own two-command sequence. blink_ShortAddress then points at newAddress - 1 and the timer
    /// restarts. levelOld keeps its entries, so the old targets are still the ones restored later.
    /// </summary>
    public static void BlinkChange(ControlGearContainer controlGearContainer, byte portindex, byte newAddress)
    { DaliSequence sequence = new DaliSequence(TypePriority.Priority2);
        blinkTimer.Stop();
        if (m_OnBlinkLedChange != null)
        { m_OnBlinkLedChange(ControlGearBlink.Blinkstate.stop);
        }
        if (controlGearContainer != oldControlGearContainer)
        { port = oldPort;
            ControlGearContainer.BlinkStop();
            ControlGearContainer.BlinkStart(controlGearContainer, portindex, newAddress, "");
        }
        else
        { 
            // Restore intensity
            for (int index = 0; index < ControlGearContainer.levelOld.Count; index++)
            { if (ControlGearContainer.levelOld[index].Valid == true)
                { if (backActive == true)
                    { sequence.AddTwoByteCommand(System.Convert.ToByte(2 * index + 1), (byte)TypeCmdNr.DALI_C_EnableDapcSequence, null);
                        sequence.AddTwoByteCommand(System.Convert.ToByte(2 * index), backLevel, null);
                        port.SendSequence(sequence);
                        sequence = new DaliSequence(TypePriority.Priority2);
                    }
                    else
                    { sequence.AddTwoByteCommand(System.Convert.ToByte(2 * index + 1), (byte)TypeCmdNr.DALI_C_EnableDapcSequence, null);
                        sequence.AddTwoByteCommand(System.Convert.ToByte(2 * index), ControlGearContainer.levelOld[index].Wert, null);
                        port.SendSequence(sequence);
                        sequence = new DaliSequence(TypePriority.Priority2);
                    }
                }
            }
            // Dimm-Level nochmal senden, wenn keine anderen commands bis jetzt
            if (sequence.Count > 0)
            { port.SendSequence(sequence);
            }

            // Update BlinkAdress of daliCommunication
            blink_ShortAddress = System.Convert.ToByte(newAddress - 1);
            // Restart Blinking
            blinkTimer.Start();
            if (m_OnBlinkLedChange != null)
            { m_OnBlinkLedChange(ControlGearBlink.Blinkstate.start);
            }
            // Only here does the pending selection become the one named in later log lines.
            oldTreeSelected = newTreeSelected;            
        }
    }

    /// <summary>
    /// Applies one blink setting from a number. The levels must fit a byte, or Convert.ToByte
    /// throws. timeChanged counts in half seconds: 3 gives 1500 ms, applied at once to an existing
    /// timer. 0 sets the default back to 500 ms but leaves an existing timer's interval as it is.
    /// backSet and sendMinMax are switched on only by exactly 1.
    /// </summary>
    public static void BlinkParamChange(ControlGearBlink.Blinkstate param, decimal value)
    { switch (param)
        { case ControlGearBlink.Blinkstate.maxChanged:
                maxBlink = System.Convert.ToByte(value);
                break;
            case ControlGearBlink.Blinkstate.minChanged:
                minBlink = System.Convert.ToByte(value);
                break;
            case ControlGearBlink.Blinkstate.backSet:
                if (value == 1)
                { backActive = true;
                }
                else
                { backActive = false;
                }
                break;
            case ControlGearBlink.Blinkstate.backChanged:
                backLevel = System.Convert.ToByte(value);
                break;
            case ControlGearBlink.Blinkstate.timeChanged:
                if (value != 0)
                { blinkDefaultTime = value * 500;
                    if (blinkTimer != null)
                    { blinkTimer.Interval = (double)(value * 500);
                    }
                }
                else
                { blinkDefaultTime = 500;
                }

                break;
            case ControlGearBlink.Blinkstate.sendMinMax:
                if (value == 1)
                { sendMinMax = true;
                }
                else
                { sendMinMax = false;
                }
                break;
            // Any other Blinkstate, including the start, stop, on and off notifications, throws
            // NotSupportedException.
            default:                    throw (new System.NotSupportedException(string.Format("Change order: {0} not implemented!", param)));
        }

    }

    /// <summary>
    /// Does nothing until a blink has been started once. Otherwise it stops the timer and sends
    /// every saved gear back to its saved level on the current port. It logs the stop with the unit
    /// of the last container if one is still known, forgets that container, and clears the
    /// selection so BlinkTimer leaves group mode. levelOld keeps its entries until the next
    /// BlinkStart resets them.
    /// </summary>
    public static void BlinkStop()
    { DaliSequence sequence = new DaliSequence(TypePriority.Priority2);
        if (blinkTimer != null)
        { string logstring = string.Empty;
            blinkTimer.Stop();
            if (m_OnBlinkLedChange != null)
            { m_OnBlinkLedChange(ControlGearBlink.Blinkstate.stop);
            }
            for (int index = 0; index < ControlGearContainer.levelOld.Count; index++)
            { if (ControlGearContainer.levelOld[index].Valid == true)
                { sequence.AddTwoByteCommand(System.Convert.ToByte(2 * index + 1), (byte)TypeCmdNr.DALI_C_EnableDapcSequence, null);
                    sequence.AddTwoByteCommand(System.Convert.ToByte(2 * index), ControlGearContainer.levelOld[index].Wert, null);
                    port.SendSequence(sequence);
                    sequence = new DaliSequence(TypePriority.Priority2);
                }
            }
            if (sequence.Count > 0)
            { port.SendSequence(sequence);
            }
            // Wenn noch eine vorhanden...
            if (oldControlGearContainer != null && oldControlGearContainer.controlGearGroupContainer != null && null != oldControlGearContainer.controlGearGroupContainer.DaliUnit)
            { logstring = oldControlGearContainer.controlGearGroupContainer.DaliUnit.Name
                    + " " + oldControlGearContainer.controlGearGroupContainer.DaliUnit.DaliUnitSerialNumber.Text
                    + " " + oldControlGearContainer.controlGearGroupContainer.DaliUnit.titel.Text
                    + ": ";
                oldControlGearContainer = null;
            }
            newTreeSelected = ControlGearBlink.TreeSelected.TClear;
            Common.ProtocolCenter.Add(RaiseCategory.INFO, Logging.FILE, logstring + String.Format(Common.Resource.GetString("IDS_blinkStop", english)));
        }
    }

    /// <summary>
    /// Timer tick that alternates between a high and a low phase. In group-container mode each
    /// non-empty group of the last container gets its own commands; otherwise only the single
    /// target at blink_ShortAddress does. Each phase sends enable-DAPC-sequence followed by
    /// maxBlink or minBlink at the level address. With sendMinMax it sends a single command at the
    /// command address instead: Cmd_10 for high, DALI_C_Off for low. All commands of one tick go
    /// out as one sequence on port.
    /// </summary>
    public static void BlinkTimer(object sender, System.Timers.ElapsedEventArgs e)
    { DaliSequence sequence = new DaliSequence(TypePriority.Priority2);
        if (blink_Toggle == true)
        { if (ControlGearBlink.TreeSelected.TControlGearGroupContainer == newTreeSelected)
            { foreach (ControlGearGroup controlGearInGroup in oldControlGearContainer.controlGearGroupContainer)
                { if (controlGearInGroup.Count > 0)
                    { if (sendMinMax == true)
                        { sequence.AddTwoByteCommand(System.Convert.ToByte(2 * controlGearInGroup.group.Wert + 129), (byte)TypeCmdNr.Cmd_10, null);
                        }
                        else
                        { sequence.AddTwoByteCommand(System.Convert.ToByte(2 * controlGearInGroup.group.Wert + 129), (byte)TypeCmdNr.DALI_C_EnableDapcSequence, null);
                            // Group g takes its level at byte 2g+128 after the command at 2g+129;
                            // group 2 gives 133 and 132.
                            sequence.AddTwoByteCommand(System.Convert.ToByte(2 * controlGearInGroup.group.Wert + 128), maxBlink, null);
                        }
                    }
                }
            }
            else
            { if (sendMinMax == true)
                { sequence.AddTwoByteCommand(System.Convert.ToByte(blink_ShortAddress + 1), (byte)TypeCmdNr.Cmd_10, null);
                }
                else
                { sequence.AddTwoByteCommand(System.Convert.ToByte(blink_ShortAddress + 1), (byte)TypeCmdNr.DALI_C_EnableDapcSequence, null);
                    sequence.AddTwoByteCommand(blink_ShortAddress, maxBlink, null);
                }
            }
            if (m_OnBlinkLedChange != null)
            { m_OnBlinkLedChange(ControlGearBlink.Blinkstate.on);
            }
        }
        else
        { if (ControlGearBlink.TreeSelected.TControlGearGroupContainer == newTreeSelected)
            { foreach (ControlGearGroup controlGearInGroup in oldControlGearContainer.controlGearGroupContainer)
                { if (controlGearInGroup.Count > 0)
                    { if (sendMinMax == true)
                        { sequence.AddTwoByteCommand(System.Convert.ToByte(2 * controlGearInGroup.group.Wert + 129), (byte)TypeCmdNr.DALI_C_Off, null);
                        }
                        else
                        { sequence.AddTwoByteCommand(System.Convert.ToByte(2 * controlGearInGroup.group.Wert + 129), (byte)TypeCmdNr.DALI_C_EnableDapcSequence, null);
                            sequence.AddTwoByteCommand(System.Convert.ToByte(2 * controlGearInGroup.group.Wert + 128), minBlink, null);
                        }
                    }
                }
            }
            else
            { if (sendMinMax == true)
                { sequence.AddTwoByteCommand(System.Convert.ToByte(blink_ShortAddress + 1), (byte)TypeCmdNr.DALI_C_Off, null);
                }
                else
                { sequence.AddTwoByteCommand(System.Convert.ToByte(blink_ShortAddress + 1), (byte)TypeCmdNr.DALI_C_EnableDapcSequence, null);
                    sequence.AddTwoByteCommand(blink_ShortAddress, minBlink, null);
                }
                if (m_OnBlinkLedChange != null)
                { m_OnBlinkLedChange(ControlGearBlink.Blinkstate.off);
                }
            }
        }
        blink_Toggle = !blink_Toggle;
        port.SendSequence(sequence);
    }

    private string getMethodname()
    { string methodName = string.Empty;
        System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
        System.Diagnostics.StackFrame[] frames = stackTrace.GetFrames();
        methodName = frames[1].GetMethod().Name;
        methodName = " " + methodName;
        return methodName;
    }

    /// <summary>
    /// Shared setup for both constructors. It sets the element's XML and container flags and
    /// creates the Progress used by search, scan and addressing. When enableAnalysing is set, it
    /// subscribes GetDaliItem to the received frames of every port, so bus traffic updates gears
    /// and creates new ones.
    /// </summary>
    public void Init(DeviceTitelContainer deviceTitelContainer, DaliPortContainer daliPortContainer, bool enableAnalysing)
    { this.xmlName = "ControlGearContainer";
        this.name = "BallastContainer";
        this.isOnlyContainer = true;
        this.isClearable = true;
        this.storeContainerInXml = true;
        this.generateToStringMessageWithCountChange = true;
        this.progress = new Progress();
        this.deviceTitelContainer = deviceTitelContainer;
        this.daliPortContainer = daliPortContainer;
        if ((daliPortContainer != null && enableAnalysing))
        { this.daliItemEventHandler = new ReceiveDaliItemEventHandler(GetDaliItem);
            for (byte portindex = 0; portindex < daliPortContainer.Count; portindex++)
            { DaliPort daliPort = (DaliPort)daliPortContainer.GetElement(portindex);
                if (daliPort != null)
                { daliPort.OnReceiveDaliItem += this.daliItemEventHandler;
                }
            }
        }
    }

    /// <summary>
    /// Creates a container that does not listen to the bus and has no change log, title container
    /// or group container.
    /// </summary>
    public ControlGearContainer(DaliPortContainer daliPortContainer)
    { Init(null, daliPortContainer, false);
    }

    /// <summary>
    /// Full container: its gears get the change log, and group membership found by a search is
    /// passed on to the group container.
    /// </summary>
    public ControlGearContainer(DeviceTitelContainer deviceTitelContainer, DaliPortContainer daliPortContainer, DataChangeLog dataChangeLog, ControlGearGroupContainer controlGearGroupContainer)
    { this.dataChangeLog = dataChangeLog;
        this.controlGearGroupContainer = controlGearGroupContainer;
        Init(deviceTitelContainer, daliPortContainer, true);
    }

    /// <summary>
    /// Clears the gears and also removes the control gear titles from the title container.
    /// </summary>
    public override void  DestroyContainer()
    { base.ClearContainer();
        if (deviceTitelContainer != null)
        { deviceTitelContainer.ClearContainer(TypeDeviceTitelClass.ControlGear);
        }
    }

    /// <summary>
    /// With no gears, the list is filled from the ControlGear class description (built on first
    /// use), as long as deep - 1 lies between 1 and deepMax. For example, deep 2 with deepMax 1
    /// adds it; deep 1 does not.
    /// </summary>
    public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
    { if (Count == 0)
        { if ((deep - 1 <= deepMax && deep - 1 > 0))
            { if (DaliControlGear.ControlGear.dataItemList == null)
                { DaliControlGear.ControlGear.InitClass();
                }
                list.AddList(DaliControlGear.ControlGear.dataItemList);
            }
        }
        else
        { base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }
    }

    /// <summary>
    /// Returns the resource text for no device, or the device count text followed by the number.
    /// </summary>
    public override string  ToString()
    { if ((container == null || container.Count == 0))
        { return Common.Resource.GetString("IDS_No_Device");
        }
        else
        { return (Common.Resource.GetString("IDS_Device_Count") + ": " + container.Count.ToString());
        }
    }

    /// <summary>
    /// When the caller wants all change messages, gears are added with the negative filter instead,
    /// so the dtr, dtr1, dtr2 and mem properties raise no change messages.
    /// </summary>
    public override int  Add(Common.Element item, TypeMessageFilter messageFilter, StringContainer changeMessageFilter)
    { if (gearChangeMessageFilterNegative == null)
        { gearChangeMessageFilterNegative = new StringContainer();
            gearChangeMessageFilterNegative.Add("dtr");
            gearChangeMessageFilterNegative.Add("dtr1");
            gearChangeMessageFilterNegative.Add("dtr2");
            gearChangeMessageFilterNegative.Add("mem");
        }
        if (messageFilter == TypeMessageFilter.All)
        { return base.Add(item, TypeMessageFilter.OnlyChangeMessageFilterNegativ, gearChangeMessageFilterNegative);
        }
        else
        { return base.Add(item, messageFilter, changeMessageFilter);
        }
    }

    /// <summary>
    /// Combines level, levelMin or levelMax over all gears. wert stays valid only when every gear
    /// has the same value, and rangeStart and rangeEnd become the smallest and largest values.
    /// Returns false for an empty container, an unknown name, or any gear whose value is not valid.
    /// Example: levels 100, 120 and 100 leave wert cleared and give a range of 100 to 120.
    /// </summary>
    public bool GetParameterInformation(string name, ref Common.ValidByte wert, ref Common.ValidByte rangeStart, ref Common.ValidByte rangeEnd)
    { bool flag = false;
        Common.ValidByte element = null;
        wert.Clear();
        rangeStart.Clear();
        rangeEnd.Clear();
        if ((container == null || container.Count == 0))
        { return false;
        }
        foreach (ControlGear controlGear in container)
        { switch (name)
            { case "level":
                    element = controlGear.level;
                    break;
                case "levelMin":
                    element = controlGear.levelMin;
                    break;
                case "levelMax":
                    element = controlGear.levelMax;
                    break;
                default:
                    wert.Clear();
                    rangeStart.Clear();
                    rangeEnd.Clear();
                    return false;
            }
            if ((!element.Valid))
            { return false;
            }
            // The first gear sets all three outputs.
            if ((!flag))
            { wert.ValidWert = element.Wert;
                rangeStart.ValidWert = element.Wert;
                rangeEnd.ValidWert = element.Wert;
                flag = true;
            }
            if (wert.Valid)
            { if ((!(wert.Wert == element.Wert)))
                { wert.Clear();
                }
            }
            if (rangeStart.Wert > element.Wert)
            { rangeStart.Wert = element.Wert;
            }
            if (rangeEnd.Wert < element.Wert)
            { rangeEnd.Wert = element.Wert;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns a valid byte only when every gear has the parameter valid and equal to the first
    /// gear's value; otherwise the byte is invalid. A later gear without the parameter ends the
    /// comparison with the result found so far. An empty container, or a first gear without the
    /// parameter, gives an invalid byte.
    /// </summary>
    public Common.ValidByte GetValidByteParameterByName(string name)
    { Common.ValidByte validByte = new Common.ValidByte();
        if (Count > 0)
        { ControlGear controlGear = GetElement(0) as ControlGear;
            Common.ValidByte parameter = controlGear.GetParameterByName(name) as Common.ValidByte;
            if (parameter != null)
            { bool valid = parameter.Valid;
                byte wert = parameter.Wert;
                for (int index = 1; index < Count; index++)
                { controlGear = GetElement(index) as ControlGear;
                    parameter = controlGear.GetParameterByName(name) as Common.ValidByte;
                    if (parameter == null)
                    { break;
                    }
                    if (!parameter.Valid)
                    { valid = false;
                        wert = 0;
                    }
                    else
                    { if ((wert != parameter.Wert))
                        { valid = false;
                            wert = 0;
                        }
                    }
                }
                if (valid)
                { validByte.ValidWert = wert;
                }
            }
        }
        return validByte;
    }

    /// <summary>
    /// True if any gear belongs to the port; StartScan uses this to drop empty ports from the mask.
    /// </summary>
    public bool ExistBallastInPort(byte port)
    { foreach (ControlGear controlGear in container)
        { if ((controlGear.port.Wert == port))
            { return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The title match ignores case and skips gears whose title is not valid.
    /// </summary>
    public ControlGear GetDevice(string titel)
    { if (container != null)
        { foreach (ControlGear controlGear in container)
            { if ((controlGear.Titel.Valid && string.Compare(controlGear.Titel.Text, titel, true) == 0))
                { return controlGear;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Short address 255 finds the broadcast gear that search and monitoring create.
    /// </summary>
    public ControlGear GetDevice(byte port, byte shortAddress)
    { if (container != null)
        { foreach (ControlGear controlGear in container)
            { if ((controlGear.port.Wert == port && controlGear.shortAddress.Wert == shortAddress))
                { return controlGear;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Finds or creates the gear for a port and short address under a lock, so replies handled
    /// concurrently cannot add two gears for the same address. A new gear takes the last register
    /// values seen on the bus. The title container is updated for found and new gears alike. There
    /// is no range check here, which lets callers create the broadcast gear at 255.
    /// </summary>
    public ControlGear GetNewDevice(byte port, byte shortAddress)
    { ControlGear controlGear = null;
        lock (createLocker)
        { if (container != null)
            { foreach (ControlGear t in container)
                { if ((t.port.Wert == port && t.shortAddress.Wert == shortAddress))
                    { controlGear = t;
                        break;
                    }
                }
            }
            if (controlGear == null)
            { controlGear = new ControlGear(this, dataChangeLog, true);
                controlGear.port.ValidWert = port;
                controlGear.shortAddress.ValidWert = shortAddress;
                controlGear.dtr.Wert = dtr;
                controlGear.dtr1.Wert = dtr1;
                controlGear.dtr2.Wert = dtr2;
                Add(controlGear);
            }
            if (deviceTitelContainer != null)
            { deviceTitelContainer.UpdateControlGear(controlGear);
            }
        }
        return controlGear;
    }

    /// <summary>
    /// Unlike GetNewDevice, this creates a gear only for an existing port and a short address below
    /// 64; otherwise it returns null.
    /// </summary>
    public ControlGear GetMakeControlGear(byte port, byte shortAddress)
    { ControlGear controlGear = null;
        controlGear = GetDevice(port, shortAddress);
        if (controlGear == null)
        { if ((port < daliPortContainer.Count && shortAddress < 64))
            { controlGear = GetNewDevice(port, shortAddress);
            }
        }
        return controlGear;
    }

    public bool Search(uint portMask, ScanResultEventHandler searchResult)
    { return Search(portMask, true, searchResult);
    }

    /// <summary>
    /// Refuses while the progress is busy. A search started here reports through searchResult and
    /// does not go on to a scan.
    /// </summary>
    public bool Search(uint portMask, bool flagGroups, ScanResultEventHandler searchResult)
    { if (!progress.IsFree())
        { return false;
        }
        this.searchResult = searchResult;
        this.scanAfterSearch = false;
        return Search(portMask, flagGroups);
    }

    /// <summary>
    /// Starts a search on every existing port in portMask; only the low 16 bits are checked. The
    /// progress counts 17 steps per port. The first sequence (tag 0) queries the actual level of
    /// short addresses 0 to 3, and each reply triggers the next block through
    /// DlgSearchDevicesSequenceResult. If no port accepts the sequence, the progress is finished
    /// and the method returns false.
    /// </summary>
    public bool Search(uint portMask, bool flagGroups)
    { this.searchStepCount = 0;
        for (byte port = 0; port < 16; port++)
        { if ((portMask & (1 << port)) != 0)
            { if ((port < daliPortContainer.Count))
                { searchStepCount++;
                }
            }
        }
        if (searchStepCount == 0)
        { return false;
        }
        searchStepCount = searchStepCount * 17;
        searchActualStep = 0;
        // During a scan the progress keeps the size Scan set, so the scan's port channels survive
        // the search.
        if (!scanAfterSearch)
        { progress.SetSize(1);
        }
        progress.SetStepCount(0, searchStepCount);
        progress.Start(new CancelProgressEventHandler(DlgSearchCancel));
        searchCancel = false;
        searchFinished = false;
        DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(DlgSearchDevicesSequenceResult));
        byte tag = 0;
        sequence.tag = tag;
        // Builds the command bytes 2s+1 for short addresses 0 to 3.
        for (byte port = 0; port < 4; port++)
        { sequence.AddTwoByteCommand((byte)(port << 1 | 0x01), (byte)TypeCmdNr.DALI_C_QueryActualLevel, null);
        }
        if (daliPortContainer.SendDaliSequence(sequence, portMask) != 0)
        { return true;
        }
        progress.Finished();
        return false;
    }

    /// <summary>
    /// A forced cancel ends the search at once; otherwise the flag stops it before the next step is
    /// sent.
    /// </summary>
    public void DlgSearchCancel(bool inAnyCase)
    { if (inAnyCase)
        { SearchFinished(false);
        }
        else
        { searchCancel = true;
        }
    }

    /// <summary>
    /// Builds step n of a port's search. It queries groups 0-7 and 8-15 of the gears found in the
    /// previous block (short addresses 4n-4 to 4n-1) and the actual level of the next block (4n to
    /// 4n+3). Example: step 2 asks for the groups of found gears among 4 to 7 and the levels of 8
    /// to 11. The step for 60 to 63 also sends a broadcast version query when the broadcastDevice
    /// option is set, and step 16 only asks for groups. Returns false when nothing was sent.
    /// </summary>
    public bool SearchSendNextStep(byte step, byte port)
    { DaliSequence sequence = null;
        if (!searchCancel)
        { byte shortAddress = System.Convert.ToByte(step * 4);
            if (shortAddress >= 4)
            { byte lastShortAddress = System.Convert.ToByte(shortAddress - 4);
                for (byte index = 0; index < 4; index++)
                { ControlGear controlGear = GetDevice(port, System.Convert.ToByte(lastShortAddress + index));
                    if (controlGear != null)
                    { if (sequence == null)
                        { sequence = new DaliSequence(new DaliSequenceResultEventHandler(DlgSearchDevicesSequenceResult));
                        }
                        sequence.AddTwoByteCommand(System.Convert.ToByte((lastShortAddress + index) << 1 | 0x01), (byte)TypeCmdNr.DALI_C_QueryGroups_0_7, null);
                        sequence.AddTwoByteCommand(System.Convert.ToByte((lastShortAddress + index) << 1 | 0x01), (byte)TypeCmdNr.DALI_C_QueryGroups_8_15, null);
                    }
                }
            }
            if (shortAddress < 64)
            { if (sequence == null)
                { sequence = new DaliSequence(new DaliSequenceResultEventHandler(DlgSearchDevicesSequenceResult));
                }
                for (byte index = 0; index < 4; index++)
                { sequence.AddTwoByteCommand(System.Convert.ToByte((shortAddress + index) << 1 | 0x01), (byte)TypeCmdNr.DALI_C_QueryActualLevel, null);
                }
                if (shortAddress + 4 >= 64)
                { if (OptionData.GetOptionBool("broadcastDevice"))
                    { sequence.AddTwoByteCommand(Constant.addressBroadcast, (byte)TypeCmdNr.DALI_C_QueryVersionNumber, null);
                    }
                }
            }
            if (sequence != null)
            { sequence.tag = step;
                DaliPort daliPort = daliPortContainer.GetElement(port) as DaliPort;
                if (daliPort != null)
                { daliPort.SendSequence(sequence);
                    return true;
                }
            }
        }
        else
        { SearchFinished(false);
        }
        return false;
    }

    /// <summary>
    /// Handles each search sequence. On failure or cancel the search ends; otherwise each command's
    /// reply updates the gears, and the next step is sent with the tag plus one. The tag carries
    /// the step number from one sequence to the next.
    /// </summary>
    public void DlgSearchDevicesSequenceResult(byte port, TypeSequenceResult result, DaliSequence sequence)
    { if (searchFinished)
        { return;
        }
        if (result != DaliCommunication.TypeSequenceResult.Ok || searchCancel)
        { SearchFinished(false);
            return;
        }
        byte step = 0;
        // A tag that cannot be cast to byte drops the reply without sending a further step.
        try
        { step = (byte)sequence.tag;
        }
        catch
        { return;
        }
        for (byte index = 0; index < sequence.Count; index++)
        { byte address = 0;
            byte command = 0;
            if (sequence.GetTwoByteCommand(index, ref address, ref command))
            { if (address != 255)
                { byte shortAddress = (byte)((address & 0x7E) >> 1);
                    ControlGear controlGear;
                    switch (command)
                    { case (byte)TypeCmdNr.DALI_C_QueryActualLevel:
                            switch (sequence.GetReplyType(index))
                            { case TypeReply.Value:
                                    controlGear = GetDevice(port, shortAddress);
                                    if (controlGear == null)
                                    { controlGear = GetNewDevice(port, shortAddress);
                                    }
                                    if (controlGear != null)
                                    { controlGear.level.ValidWert = sequence.GetReplyValue(index);
                                    }
                                    break;
                                case TypeReply.Invalid:
                                    controlGear = GetDevice(port, shortAddress);
                                    if (controlGear == null)
                                    { controlGear = GetNewDevice(port, shortAddress);
                                    }
                                    break;
                                case TypeReply.Timeout:
                                default:
                                    controlGear = GetDevice(port, shortAddress);
                                    if (controlGear != null)
                                    { DeviceTitel title = controlGear.DeviceTitel;
                                        if (title != null)
                                        { title.existing.ValidWert = false;
                                        }
                                        controlGear.Destroy();
                                    }
                                    break;
                            }
                            break;
                        case (byte)TypeCmdNr.DALI_C_QueryGroups_0_7:
                            // Change messages are held back while the eight group flags are set;
                            // then one groups message is sent and the group container is updated.
                            // Bit i of the reply is membership of group i. An invalid reply marks
                            // the eight flags as not valid, and a timeout leaves them unchanged.
                            controlGear = GetDevice(port, shortAddress);
                            if (controlGear != null)
                            { controlGear.blockChangeMessage = true;
                                if ((sequence.GetReplyType(index) == TypeReply.Value))
                                { byte replyValue = sequence.GetReplyValue(index);
                                    for (byte groupIndex = 0; groupIndex < 8; groupIndex++)
                                    { if ((replyValue & (1 << groupIndex)) != 0)
                                        { controlGear.groups[groupIndex].ValidWert = true;
                                        }
                                        else
                                        { controlGear.groups[groupIndex].ValidWert = false;
                                        }
                                    }
                                }
                                else
                                { if ((sequence.GetReplyType(index) == TypeReply.Invalid))
                                    { for (byte groupIndex = 0; groupIndex < 8; groupIndex++)
                                        { controlGear.groups[groupIndex].Valid = false;
                                        }
                                    }
                                }
                                controlGear.blockChangeMessage = false;
                                controlGear.SendChangeMessage("groups");
                                if (controlGearGroupContainer != null)
                                { controlGearGroupContainer.ControlGearUpdateInGroup(controlGear);
                                }
                            }
                            break;
                        case (byte)TypeCmdNr.DALI_C_QueryGroups_8_15:
                            // Same handling for groups 8 to 15, with bit i mapping to group i + 8.
                            controlGear = GetDevice(port, shortAddress);
                            if (controlGear != null)
                            { controlGear.blockChangeMessage = true;
                                if ((sequence.GetReplyType(index) == TypeReply.Value))
                                { byte replyValue = sequence.GetReplyValue(index);
                                    for (byte groupIndex = 0; groupIndex < 8; groupIndex++)
                                    { if ((replyValue & (1 << groupIndex)) != 0)
                                        { controlGear.groups[groupIndex + 8].ValidWert = true;
                                        }
                                        else
                                        { controlGear.groups[groupIndex + 8].ValidWert = false;
                                        }
                                    }
                                }
                                else
                                { if ((sequence.GetReplyType(index) == TypeReply.Invalid))
                                    { for (byte groupIndex = 0; groupIndex < 8; groupIndex++)
                                        { controlGear.groups[groupIndex + 8].Valid = false;
                                        }
                                    }
                                }
                                controlGear.blockChangeMessage = false;
                                controlGear.SendChangeMessage("groups");
                                if (controlGearGroupContainer != null)
                                { controlGearGroupContainer.ControlGearUpdateInGroup(controlGear);
                                }
                            }
                            break;
                    }
                }
                else
                { ControlGear controlGear;
                    // Broadcast version query: a timeout removes the broadcast gear at address
                    // 255, and any other reply creates it.
                    if ((command == (byte)TypeCmdNr.DALI_C_QueryVersionNumber))
                    { if ((sequence.GetReplyType(index) == TypeReply.Timeout))
                        { controlGear = GetDevice(port, 255);
                            if (controlGear != null)
                            { controlGear.Destroy();
                            }
                        }
                        else
                        { controlGear = GetNewDevice(port, 255);
                        }
                    }
                }
            }
        }
        // Each handled reply counts one step, and a next step that had nothing to send counts one
        // more, since no reply will come for it. Example: with no gear at 60 to 63, the reply for
        // step 15 sends nothing next, so the port ends at 15 + 2 = 17. The counter is shared by
        // all ports, and the search finishes when it reaches the total.
        step++;
        if (!SearchSendNextStep(step, port))
        { searchActualStep++;
        }
        searchActualStep++;
        if (progress != null)
        { progress.SetStep(0, searchActualStep);
        }
        if (searchActualStep >= searchStepCount)
        { SearchFinished(true);
        }
    }

    /// <summary>
    /// Runs once per search. After a successful search started by Scan, it goes on with StartScan
    /// and leaves the progress running. Otherwise it finishes the progress, reports ok and removes
    /// the cancel handler.
    /// </summary>
    private void SearchFinished(bool ok)
    { if (searchFinished)
        { return;
        }
        searchFinished = true;
        if (scanAfterSearch)
        { if (ok)
            { StartScan();
                return;
            }
        }
        progress.Finished();
        if ((searchResult != null))
        { searchResult(ok);
        }
        progress.ClearCancelEventHandler();
    }

    /// <summary>
    /// Result handler installed by Scan. It is reached only when that search fails, since a
    /// successful one goes straight to StartScan, and then it finishes the progress.
    /// </summary>
    private void StartScanAfterSearch(bool ok)
    { if (ok)
        { StartScan();
        }
        else
        { progress.Finished();
        }
    }

    /// <summary>
    /// Starts a scan of the listed data items on the ports in portMask. It needs a free progress,
    /// an online adapter and a non-empty item list. Progress channel 1 + n belongs to port n, with
    /// 64 steps per item; for example, 3 items give 192. An empty container is searched first and
    /// the scan follows from SearchFinished; otherwise the scan starts at once.
    /// </summary>
    public bool Scan(uint portMask, DataItemDiscriptorList scanDataItemListList, ScanResultEventHandler scanResult)
    { if (!progress.IsFree())
        { return false;
        }
        if ((daliPortContainer == null || daliPortContainer.daliUnit == null || daliPortContainer.daliUnit.adapter == null || !daliPortContainer.daliUnit.adapter.isOnline.Wert))
        { return false;
        }
        if ((scanDataItemListList == null || scanDataItemListList.Count == 0))
        { return false;
        }
        this.scanPortMask = portMask;
        this.scanDataItemListList = scanDataItemListList;
        this.scanResult = scanResult;
        progress.SetSize((byte)(daliPortContainer.Count + 1));
        progress.Clear();
        byte countPort = 0;
        for (byte index = 0; index < daliPortContainer.Count; index++)
        { if (((portMask & (1 << index)) != 0))
            { countPort++;
                progress.SetStepCount((byte)(1 + index), (uint)(this.scanDataItemListList.Count * 64));
            }
        }
        // No existing port is in the mask, so there is nothing to scan.
        if (countPort == 0)
        { progress.Clear();
            return false;
        }
        if ((Count == 0))
        { scanAfterSearch = true;
            if (Search(scanPortMask, false))
            { searchResult = new ScanResultEventHandler(StartScanAfterSearch);
                return true;
            }
            else
            { return false;
            }
        }
        scanAfterSearch = false;
        StartScan();
        return true;
    }

    /// <summary>
    /// With no gears, the scan reports success at once. Ports without gears are removed from the
    /// mask, and the rest is run by a ScanManagerPorts that shares this progress and result
    /// handler.
    /// </summary>
    public void StartScan()
    { if (Count == 0)
        { if (scanResult != null)
            { scanResult(true);
            }
            return;
        }
        for (byte port = 0; port < daliPortContainer.Count; port++)
        { if (((scanPortMask & (1 << port)) != 0))
            { if ((!ExistBallastInPort(port)))
                { scanPortMask = scanPortMask & ~(System.Convert.ToUInt32(1) << port);
                }
            }
        }
        ScanManagerPorts scanManager = new ScanManagerPorts(scanDataItemListList, this, this.daliPortContainer, this.scanPortMask, this.scanResult, this.progress, 1);
        scanManager.Start();
    }

    /// <summary>
    /// True if any gear has a valid short address below 64, which leaves out the broadcast gear at
    /// 255.
    /// </summary>
    public bool ExistAnyAddressedDevices()
    { if (Count > 0)
        { foreach (ControlGear item in container)
            { if ((item.shortAddress.Valid && item.shortAddress.Wert < 64))
                { return true;
                }
            }
        }
        return false;
    }

    public void CancelProgress()
    { progress.CancelAction();
    }

    public bool AddressingStart(uint portMask, bool synchroniseContainer, ResultEventHandler adressingResultEventHandler)
    { return AddressingStart(portMask, synchroniseContainer, TypeAddressingProtocol.Nothing, false, false, adressingResultEventHandler);
    }

    public bool AddressingStart(uint portMask, bool synchroniseContainer, TypeAddressingProtocol protocol, bool noRandomise, bool noAddressChange)
    { return AddressingStart(portMask, synchroniseContainer, protocol, noRandomise, noAddressChange, null);
    }

    /// <summary>
    /// Starts addressing on each port in portMask through its Addressing_Ballast. It refuses while
    /// the progress is busy, while an earlier run still has ports running, or for an empty mask.
    /// Each port whose Start succeeds gets its bit in addressingPortMaskRunning and one progress
    /// step on channel port + offset; other ports get zero steps. Returns whether any port started.
    /// </summary>
    public bool AddressingStart(uint portMask, bool synchroniseContainer, TypeAddressingProtocol protocol, bool noRandomise, bool noAddressChange, ResultEventHandler adressingResultEventHandler)
    { if (progress != null)
        { if (!progress.IsFree())
            { return false;
            }
        }
        if (addressingPortMaskRunning != 0 || portMask == 0)
        { return false;
        }
        // The array is sized to the ports present at first use and kept afterwards.
        if (addressingArray == null)
        { addressingArray = new Addressing_Ballast[daliPortContainer.Count];
            for (byte index = 0; index < daliPortContainer.Count; index++)
            { DaliPort daliPort = daliPortContainer.GetElement(index) as DaliPort;
                addressingArray[index] = new Addressing_Ballast(daliPort);
            }
        }
        if (progress != null)
        { if ((progress.Size < addressingArray.Length + addressingProgressChannelOffset))
            { progress.SetSize((byte)(addressingArray.Length + addressingProgressChannelOffset));
            }
            progress.Clear();
        }
        dlgAdressingResultEventHandler = adressingResultEventHandler;
        addressingResult = true;
        for (byte index = 0; index < addressingArray.Length; index++)
        { bool startAddressing = false;
            if (((portMask & (1 << index)) != 0))
            { startAddressing = addressingArray[index].Start(new AddressingResultsEventHandler(DlgAddressingResults), synchroniseContainer, protocol, noRandomise, noAddressChange);
            }
            if (startAddressing)
            { Binary.SetBit(ref addressingPortMaskRunning, index);
                if (progress != null)
                { progress.SetStepCount((byte)(index + addressingProgressChannelOffset), 1);
                }
            }
            else
            { if (progress != null)
                { progress.SetStepCount((byte)(index + addressingProgressChannelOffset), 0);
                }
            }
        }
        // The abort handler is both added to OnCancelProgress and passed to Start.
        // DlgAddressingResults removes the added one once all ports are done.
        if (addressingPortMaskRunning != 0)
        { if ((dlgAddressingCancel == null))
            { dlgAddressingCancel = new CancelProgressEventHandler(AddressingAboard);
            }
            progress.OnCancelProgress += dlgAddressingCancel;
            progress.Start(new CancelProgressEventHandler(AddressingAboard));
        }
        return addressingPortMaskRunning != 0;
    }

    /// <summary>
    /// Aborts every addressing object not in the Nothing state, passing inAnyCase on. It finishes
    /// the progress if any was running and clears the running mask so a new run can start.
    /// </summary>
    public void AddressingAboard(bool inAnyCase)
    { bool anyRunning = false;
        if (addressingArray != null)
        { foreach (Addressing_Ballast addressing in addressingArray)
            { if (addressing.state != TypeAddressingState.Nothing)
                { addressing.Abort(inAnyCase);
                    anyRunning = true;
                }
            }
        }
        if (anyRunning)
        { progress.Finished();
        }
        addressingPortMaskRunning = 0;
    }

    /// <summary>
    /// Called per port by Addressing_Ballast. A finishing port clears its bit and completes its
    /// progress channel, and any result other than Finish makes the overall result false. When no
    /// port is left running, the result handler gets the combined outcome; for example, Finish on
    /// port 0 and another result on port 1 gives false.
    /// </summary>
    private void DlgAddressingResults(byte port, TypeAddressingResult result, bool finish, byte shortAddress, uint randomAddress)
    { if (finish)
        { Binary.ClearBit(ref addressingPortMaskRunning, port);
            if (progress != null)
            { progress.SetStepFinished((byte)(port + addressingProgressChannelOffset));
            }
            if((result != TypeAddressingResult.Finish))
            { addressingResult = false;
            }
        }
        if(addressingPortMaskRunning == 0)
        { if((dlgAdressingResultEventHandler != null))
            { dlgAdressingResultEventHandler(addressingResult);
            }
            if((dlgAddressingCancel != null))
            { progress.OnCancelProgress -= dlgAddressingCancel;
            }
        }
    }

    /// <summary>
    /// Clears the missing and invalid reply markers of every gear.
    /// </summary>
    public void ResetInvalidMissingReply()
    { foreach (ControlGear gear in container)
        { gear.missingReply.Clear();
            gear.invalidReply.Clear();
        }
    }

    /// <summary>
    /// Monitors two-byte frames from the ports. Frames to all addresses with Cmd_257, Cmd_273 or
    /// Cmd_274 record dtr, dtr1 or dtr2 for the container and for every gear on that port.
    /// Broadcast frames go to the broadcast gear and to every gear on the port. Addressed frames go
    /// to that gear, or create it when a reply came back without a timeout. Group frames go to each
    /// gear on the port that is in the group.
    /// </summary>
    public override void GetDaliItem(DaliItem daliItem)
    { if (daliItem.type != TypDaliItemTyp.TwoByte)
        { return;
        }
        switch (daliItem.cmdAdressTyp)
        { case TypCmdAdress.All:
                if (daliItem.group == TypDaliItemGroup.Command)
                { switch (daliItem.cmdNr)
                    { case TypeCmdNr.Cmd_257:
                            this.dtr = daliItem.lowByte;
                            if (container != null)
                            { for (byte shortAddress = 0; shortAddress < 64; shortAddress++)
                                { ControlGear gear = GetDevice(daliItem.port, shortAddress);
                                    if (gear != null)
                                    { gear.dtr.ValidWert = daliItem.lowByte;
                                    }
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_273:
                            this.dtr1 = daliItem.lowByte;
                            if (container != null)
                            { for (byte shortAddress = 0; shortAddress < 64; shortAddress++)
                                { ControlGear gear = GetDevice(daliItem.port, shortAddress);
                                    if (gear != null)
                                    { gear.dtr1.ValidWert = daliItem.lowByte;
                                    }
                                }
                            }
                            break;
                        case TypeCmdNr.Cmd_274:
                            this.dtr2 = daliItem.lowByte;
                            if (container != null)
                            { for (byte shortAddress = 0; shortAddress < 64; shortAddress++)
                                { ControlGear gear = GetDevice(daliItem.port, shortAddress);
                                    if (gear != null)
                                    { gear.dtr2.ValidWert = daliItem.lowByte;
                                    }
                                }
                            }
                            break;
                    }
                }
                break;
            case TypCmdAdress.Broadcast:
                if (container != null)
                { ControlGear controlGear = GetDevice(daliItem.port, 255);
                    if (controlGear != null)
                    { controlGear.GetDaliItem(daliItem);
                    }
                    for (byte shortAddress = 0; shortAddress < 64; shortAddress++)
                    { controlGear = GetDevice(daliItem.port, shortAddress);
                        if (controlGear != null)
                        { controlGear.GetDaliItem(daliItem);
                        }
                    }
                }
                break;
            case TypCmdAdress.Address:
                ControlGear controlGear1 = GetDevice(daliItem.port, daliItem.cmdAdressValue);
                if (controlGear1 != null)
                { controlGear1.GetDaliItem(daliItem);
                }
                else
                { if ((daliItem.group == TypDaliItemGroup.Reply && !daliItem.replyTimeout))
                    { controlGear1 = GetNewDevice(daliItem.port, daliItem.cmdAdressValue);
                        if (controlGear1 != null)
                        { controlGear1.GetDaliItem(daliItem);
                        }
                    }
                }
                break;
            case TypCmdAdress.Group:
                for (byte shortAddress = 0; shortAddress < 64; shortAddress++)
                { ControlGear controlGear = GetDevice(daliItem.port, shortAddress);
                    if (controlGear != null)
                    { if (controlGear.InGroup(daliItem.cmdAdressValue))
                        { controlGear.GetDaliItem(daliItem);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Applies a new short address to gear. 255 removes the gear unless the broadcastDevice option
    /// allows a broadcast gear. If another gear on the port already has the address, that gear
    /// stays as the one for this address: it is marked invalid, its title is removed and it is
    /// flagged with an invalid reply, while the moved gear object is destroyed. Otherwise the gear
    /// simply takes the address.
    /// </summary>
    public void UpdateShortAddress(ControlGear gear, byte shortAddress)
    { if ((shortAddress == 255 && OptionData.GetOptionBool("broadcastDevice") == false))
        { gear.Destroy();
        }
        else
        { ControlGear existGear =GetDevice(gear.port.Wert, shortAddress);
            if (existGear != null)
            { existGear.SetInvalid();
                DeviceTitel title = existGear.DeviceTitel;
                if (title != null)
                { existGear.Delete(title);
                }
                existGear.SendChangeMessage("titel");
                existGear.invalidReply.ValidWert = true;
                gear.Destroy();
            }
            else
            { gear.shortAddress.ValidWert = shortAddress;
            }
        }
    }

    public int GetPortGearCount(byte port)
    { int count = 0;
        if (container != null)
        { foreach (ControlGear gear in container)
            { if ((gear.port.Wert == port))
                { count++;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// One bit per port that holds a gear; for example, gears on ports 0 and 2 give 5.
    /// </summary>
    public uint GetPortMaskExistGear()
    { uint portMask = 0;
        if (container != null)
        { foreach (ControlGear gear in container)
            { portMask |= (uint)1 << gear.port.Wert;
            }
        }
        return portMask;
    }

    /// <summary>
    /// Creates and adds a gear when the XML element name is ControlGear; any other name returns
    /// null.
    /// </summary>
    public override Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid)
    { Element containerElement = null;
        switch (xmlName)
        { case "ControlGear":
                containerElement = new ControlGear(this, dataChangeLog, makeGuid);
                break;
        }
        if (containerElement != null)
        { Add(containerElement);
        }
        return containerElement;
    }
    
    /// <summary>
    /// Adds a blank line, a headline with the gear count, and each gear's own report lines. An
    /// empty container adds nothing.
    /// </summary>
    public override void FillReportData(Common.ReportData reportData)
    { if (reportData != null)
        { if (container != null && container.Count > 0)
            { reportData.Add("");
                string headline = string.Format("Es gibt {0} EVG:", container.Count.ToString() );
                reportData.Add(headline);           
                foreach (Element element in container)
                { element.FillReportData(reportData);
                }
            }
        }
    }
}
}

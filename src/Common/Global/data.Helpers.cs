using System;
using System.Collections.Generic;
using System.Threading;

using DaliCommunication;

using Professional;

namespace Common.Global
{
    public static partial class data
    {
        /// <summary>
        /// What the controller holds about the project stored on it.
        /// </summary>
        public static ProjectDataInfo pdi = new ProjectDataInfo();

        /// <summary>
        /// Device, unit and event descriptions; built in, written to description.xml at the first
        /// start.
        /// </summary>
        public static description Descr = new description();

        /// <summary>
        /// The control gear list read from Ecg.xml in the program folder.
        /// </summary>
        public static DaliControlGear.ControlGearList controlGearList = new DaliControlGear.ControlGearList();

        /// <summary>
        /// The shared generator of the controller program.
        /// </summary>
        public static ConfigGenerator CfgGenerator = new ConfigGenerator();

        /// <summary>
        /// Sends the entries as one sequence on a port of the unit. With wait the call returns
        /// when the replies are in (or the sequence timed out). Returns the sequence, or null when
        /// nothing was sent (no unit, offline, invalid port, empty list).
        /// </summary>
        public static object SendDaliCmdLst(List<daliCmdEntry> parCmds, int parPort, bool parWait, DaliUnit_Base parUnit)
        {
            try
            {
                if ((parUnit == null) || (parCmds == null) || (parCmds.Count == 0) || !parUnit.IsOnline() || (parUnit.daliPortContainer == null))
                {
                    return null;
                }
                if ((parPort < 0) || (parPort >= parUnit.daliPortContainer.Count))
                {
                    return null;
                }
                DaliPort port = parUnit.daliPortContainer.GetElement(parPort) as DaliPort;
                if (port == null)
                {
                    return null;
                }

                DaliSequence seq = new DaliSequence();
                foreach (daliCmdEntry e in parCmds)
                {
                    byte high = e.highByte;

                    if ((e.sendMode & SendMode.Raw) != 0)
                    {
                        seq.AddSyrovioCommand(e.highByte, e.lowByte, false, e.dlgReply, e.tag);
                        continue;
                    }
                    if ((e.sendMode & SendMode.Send2Address) != 0)
                    {
                        // 254 and 255 stand for all devices of the port (broadcast)
                        if (e.highByte >= 254)
                        {
                            high = (byte)(((e.sendMode & SendMode.DirectArcPowerCmd) != 0) ? 0xFE : 0xFF);
                        }
                        else if ((e.sendMode & SendMode.DirectArcPowerCmd) != 0)
                        {
                            high = (byte)((e.highByte & 0x3F) << 1);
                        }
                        else
                        {
                            high = (byte)(((e.highByte & 0x3F) << 1) | 0x01);
                        }
                    }
                    if (e.bitSize == 24)
                    {
                        seq.AddThreeByteCommand(high, e.lowByte, e.thirdByte, e.dlgReply, e.tag);
                    }
                    else
                    {
                        seq.AddTwoByteCommand(high, e.lowByte, e.dlgReply, e.tag);
                    }
                }

                if (parWait)
                {
                    port.SendSequenceSync(seq);
                }
                else if (!port.SendSequence(seq))
                {
                    return null;
                }
                return seq;
            }
            catch (Exception e1)
            {
                ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.FILE, e1);
            }
            return null;
        }

        /// <summary>
        /// Reply handler for daliCmdEntry lists: stores the reply in the ValidByte, ValidUInt16 or
        /// ValidString given as tag. With ValueAdd it adds to the value already there, with
        /// ValueShift8 the reply goes into the high byte, with ValueAddSep a "-" follows each text
        /// value; timeouts change nothing.
        /// </summary>
        public static void DlgValueSet(byte parPort, TypeReply parReplyType, byte parReplyValue, object parTag)
        {
            daliCmdEntryData entry = parTag as daliCmdEntryData;

            if ((entry == null) || (entry.data == null) || (parReplyType == TypeReply.Timeout))
            {
                return;
            }
            if (entry.data is ValidByte)
            {
                ValidByte v = (ValidByte)entry.data;
                v.ValidWert = ((entry.sendMode & SendMode.ValueAdd) != 0) ? (byte)(v.Wert + parReplyValue) : parReplyValue;
            }
            else if (entry.data is ValidUInt16)
            {
                ValidUInt16 v = (ValidUInt16)entry.data;
                ushort val = parReplyValue;
                if ((entry.sendMode & SendMode.ValueShift8) != 0)
                {
                    val <<= 8;
                }
                v.ValidWert = ((entry.sendMode & SendMode.ValueAdd) != 0) ? (ushort)(v.Wert + val) : val;
            }
            else if (entry.data is ValidString)
            {
                ValidString v = (ValidString)entry.data;
                string txt = ((entry.sendMode & SendMode.ValueAdd) != 0) ? v.Text + parReplyValue.ToString() : parReplyValue.ToString();
                if ((entry.sendMode & SendMode.ValueAddSep) != 0)
                {
                    txt += "-";
                }
                v.ValidText = txt;
            }
        }

        /// <summary>
        /// Gives an empty id a new one: the class letters followed by a unique token (letters and
        /// digits only, as ids become part of controller program names). A given id is kept.
        /// </summary>
        public static void CreateUniqueId(ref string parId, string parClassId)
        {
            if (string.IsNullOrEmpty(parId))
            {
                parId = parClassId + Guid.NewGuid().ToString("N");
            }
        }

        /// <summary>
        /// A level in the configured level unit turned into a DALI arc value of the unit.
        /// </summary>
        public static double Percent2Value(double parPercent, Unit parUnit)
        {
            double p;

            switch (Cfg.LevelUnit)
            {
                case Configuration.LevelUnitType.DaliValue:
                    return parPercent;
                case Configuration.LevelUnitType.PercentMinMax:
                case Configuration.LevelUnitType.PercentRelative:
                    if ((parPercent <= 0) || (parUnit == null))
                    {
                        return (parPercent <= 0) ? 0 : DaliUtil.InverseDimmkurvePercentToDali(parPercent);
                    }
                    double pMin = DaliUtil.DimmkurveDaliToPercent(parUnit.minLevel);
                    double pMax = DaliUtil.DimmkurveDaliToPercent(parUnit.maxLevel);
                    p = pMin + (pMax - pMin) * Math.Min(parPercent, 100.0) / 100.0;
                    return DaliUtil.InverseDimmkurvePercentToDali(p);
                default:
                    return DaliUtil.InverseDimmkurvePercentToDali(parPercent);
            }
        }

        /// <summary>
        /// The product name of a described device, empty when the GTIN is unknown.
        /// </summary>
        public static string GetProductName(string parGtin)
        {
            foreach (descriptionDevice d in Descr.Devices)
            {
                if ((parGtin != null) && (string.Compare(d.GTIN, parGtin, true) == 0))
                {
                    return Resource.GetString(d.txtId);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The event of a coupler message (its event byte), among the events the unit sends; None
        /// when there is none.
        /// </summary>
        public static CouplerEvent CouplerEventGet(Unit parUnit, byte parEventByte)
        {
            if (parUnit != null)
            {
                foreach (int i in Descr.GetPossibleEvents(parUnit.type, parUnit.featureId, parUnit.GTIN, false))
                {
                    if (Descr.Events[i].eventCode == parEventByte)
                    {
                        return Descr.Events[i].coupEvent;
                    }
                }
            }
            return CouplerEvent.None;
        }
    }
}

/*
 * Keeps a QTI flag and a CIN value for one control gear and reads them over DALI during a scan. A
 * static descriptor list is built once and shared by all instances, and the constructor takes the
 * descriptors for its two data items from it. The scan manager calls ScanStep to build and send a
 * query for its current item name, then calls SetScanStepResult to store the replies.
 * scanManager.UserIndex carries state between the two calls: 255 when IfGearFactoryModeEnabled
 * returned false, 1 while QTI is fetched as a prerequisite of CIN, and 2 once that reply is
 * stored. CIN is queried only when QTI is valid and true.
 */
using System.Linq;
using System.Text;
using Common;
using DaliCommunication;

namespace DaliControlGear
{
    public class QtiGear : ElementDataItems
    {
        /// <summary>
        /// Filled lazily by InitClass and stays null until the first InitClass call or the first
        /// constructor.
        /// </summary>
        public static DataItemDiscriptorList dataItemList = null;

        public ValidBool qti;
        public ValidCin cin;
        public ControlGear controlGear = null;

        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();

                dataItemList.list.Add(new DataItemDiscriptor("toString", 150));
                dataItemList.list.Add(new DataItemDiscriptor("qti", 75));
                dataItemList.list.Add(new DataItemDiscriptor("cin", 150));
            }
        }

        public QtiGear(ControlGear controlGear)
        {
            xmlName = "QtiGear";
            name = "Qti";

            this.controlGear = controlGear;

            // Makes sure the descriptors exist before GetDataItemByName below, so an instance can
            // be created without calling InitClass first.
            if (dataItemList == null)
            {
                InitClass();
            }

            // qti
            qti = new ValidBool(dataItemList.GetDataItemByName("qti"), this);
            dataItems.Add(qti);
            // cin
            cin = new ValidCin(dataItemList.GetDataItemByName("cin"), this);
            dataItems.Add(cin);
        }

        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Own descriptors are added only for depths from 1 to deepMax, while the base call
            // below runs for any depth. With onlyDefault only qti and cin are added; otherwise the
            // whole list is added, including "toString".
            if ((deepMax >= deep) && (deep > 0))
            {
                if (onlyDefault)
                {
                    list.AddItem(dataItemList.GetDataItemByName("qti"));
                    list.AddItem(dataItemList.GetDataItemByName("cin"));
                }
                else
                {

                    list.AddList(dataItemList);
                }
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            string name = discriptor.Name;

            return base.GetDataItemStringObject(discriptor);
        }

        public override string ToString()
        {
            StringBuilder stb = new StringBuilder();

            stb.Append("QTi: ");
            
            // Only the qti value is printed; cin does not appear in the text.
            stb.Append(qti.ToString());

            return stb.ToString();
        }

        public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
        {
            DaliSequence sequence = null;

            // A gear without a ControlGear, or on a port other than the one being scanned, is
            // passed over with Ok and nothing is sent.
            if (controlGear == null || controlGear.port.Wert != scanManager.Port)
            {
                return TypeQueryDataItemResult.Ok;
            }

            string scanState = scanManager.GetItemName();

            if (!(scanState == "qti" || scanState == "cin"))
            {
                return TypeQueryDataItemResult.Ok;
            }

            // Check if the gear is factory
            if (scanManager.IfGearFactoryModeEnabled() == false)
            {
                // Returns Run without sending anything; the 255 marker tells SetScanStepResult
                // that there is no reply to store.
                scanManager.UserIndex = 255;
                return TypeQueryDataItemResult.Run;
            }

            // Values above 2, such as a 255 left by an earlier step, restart the state at 0. The
            // values 1 and 2 survive because they belong to a running CIN fetch.
            if (scanManager.UserIndex > 2)
            {
                scanManager.UserIndex = 0;
            }

            switch (scanState)
            {
                case "qti":
                    // send query qti.
                    sequence = new DaliSequence(TypePriority.Middel, controlGear.HighByteEins, 0x04, false);
                    break;
                case "cin":
                    // At the start of a CIN fetch with mistrustExistingValues set, the stored qti
                    // is cleared, so it is queried again rather than an old reply being reused.
                    if ((scanManager.UserIndex == 0) && (scanManager.mistrustExistingValues == true))
                    {
                        qti.Clear();
                    }

                    // If QTI is unknown, it is queried first and UserIndex is set to 1. The next
                    // cin call then sees UserIndex 2 and a valid qti, and goes on to the CIN
                    // query.
                    if ((qti.Valid == false))
                    {
                        // send query qti.
                        sequence = new DaliSequence(TypePriority.Middel, controlGear.HighByteEins, 0x04, false);
                        scanManager.UserIndex = 1;
                    }
                    else if (qti.Wert == true)
                    {
                        // send query cin.
                        sequence = new DaliSequence(TypePriority.Middel, controlGear.HighByteEins, 0x08, false);
                        // Together with the first command, this queues eight commands from 0x08 to
                        // 0x0F; SetScanStepResult reads replies 0 to 7 in the same order.
                        sequence.AddSyrovioCommand(controlGear.HighByteEins, 0x09, false, null);
                        sequence.AddSyrovioCommand(controlGear.HighByteEins, 0x0A, false, null);
                        sequence.AddSyrovioCommand(controlGear.HighByteEins, 0x0B, false, null);
                        sequence.AddSyrovioCommand(controlGear.HighByteEins, 0x0C, false, null);
                        sequence.AddSyrovioCommand(controlGear.HighByteEins, 0x0D, false, null);
                        sequence.AddSyrovioCommand(controlGear.HighByteEins, 0x0E, false, null);
                        sequence.AddSyrovioCommand(controlGear.HighByteEins, 0x0F, false, null);
                    }
                    else
                    {
                        return TypeQueryDataItemResult.Ok;
                    }
                    break;
                default:
                    return TypeQueryDataItemResult.Ok;
            }

            // send sequence
            scanManager.SendSequence(sequence);
            return TypeQueryDataItemResult.Run;
        }

        public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            if (scanManager.UserIndex == 255)
            {
                return true;
            }

            // This is the reply to the prerequisite QTI query. UserIndex becomes 2 so the
            // following ScanStep keeps its state, and the method returns true only when the reply
            // gave a valid qti.
            if (scanManager.UserIndex == 1)
            {
                scanManager.UserIndex = 2;
                qti.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                if (qti.Valid)
                {
                    return true;
                }
                return false;
            }
            string scanState = scanManager.GetItemName();

            switch (scanState)
            {
                case "qti":
                    qti.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                    break;
                case "cin":
                    // Reply i goes to CIN part i, matching the order of the eight queued commands.
                    for (byte i = 0; i < 8; i++)
                    {
                        cin.ClearSetReplay(i, sequence.GetReplyType(i), sequence.GetReplyValue(i));
                    }
                    // After CIN is stored, the device title container is refreshed for this gear;
                    // if any link in the chain is null, nothing is updated.
                    if (controlGear != null)
                    {
                        if (controlGear.controlGearContainer != null)
                        {
                            if (controlGear.controlGearContainer.deviceTitelContainer != null)
                            {
                                controlGear.controlGearContainer.deviceTitelContainer.UpdateControlGear(controlGear);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            return false;
        }
    }

}

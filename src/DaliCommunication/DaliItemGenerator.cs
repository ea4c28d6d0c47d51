/*
 * Turns a stream of DaliEvent objects into DaliItem objects one call at a time, using the previous
 * item to join events that belong together. A one-byte frame or error that arrives soon after a
 * query command becomes that command's reply, and reply events attach to the previous item. Two-
 * or three-byte frames that repeat the previous one are marked as twice. A device-type byte taken
 * from a Cmd_272 command is carried into the following command through enableDeviceTyp. Events
 * must be passed in arrival order, since each call reads and updates this shared state.
 */
using System;

namespace DaliCommunication
{
    public class DaliItemGenerator
    {
        /// <summary>
        /// Upper limits on an event's delta for pairing it with the previous item: replies use the
        /// first, repeated frames the second. A delta of 0 never pairs.
        /// </summary>
        const byte locConReplyDelta = 26;
        const byte locConTwiceDelta = 244;

        /// <summary>
        /// The item that the next event is compared against.
        /// </summary>
        DaliItem lastDaliItem = null;
        /// <summary>
        /// True once a reply event has been attached to lastDaliItem, so that a further reply event
        /// becomes a standalone item.
        /// </summary>
        bool lastDaliItem_reply = false;
        /// <summary>
        /// Device type handed to the next command's cmdDeviceType; 0xFF is the reset value.
        /// </summary>
        byte enableDeviceTyp = 0xff;

        public UInt32 timeStart = 0;

        //-----------

        public DaliItemGenerator()
        {
        }

        /// <summary>
        /// Resets the pairing state but leaves enableDeviceTyp as it is.
        /// </summary>
        public void Clear()
        {
            lastDaliItem = null;
            lastDaliItem_reply = false;
        }

        public DaliItem MakeDaliItem(DaliEvent daliEvent)
        {
            DaliItem daliItem = null;

            switch (daliEvent.type)
            {
                case TypeDaliEventType.Nothing:
                    break;

                case TypeDaliEventType.OneByte:
                    if (lastDaliItem != null)
                    {
                        // For example, a one-byte frame with delta 20 after a query in the Command
                        // group becomes its reply; with delta 0 or 30 it becomes a separate item.
                        if (daliEvent.delta != 0 && daliEvent.delta <= locConReplyDelta)
                        {
                            if (lastDaliItem.IsQuery)
                            {
                                if (lastDaliItem.group == TypDaliItemGroup.Command)
                                {
                                    daliItem = lastDaliItem.CreateReplyDaliItem(daliEvent);
                                    break;
                                }
                            }
                        }
                    }
                    daliItem = new DaliItem(daliEvent);
                    break;

                case TypeDaliEventType.Reply:
                case TypeDaliEventType.ReplyTimeOut:
                case TypeDaliEventType.ReplyError:
                    // Only the first reply event after an item attaches to it; a second one, or
                    // one with no previous item, stands alone.
                    if (lastDaliItem != null && !lastDaliItem_reply)
                    {
                        daliItem = lastDaliItem.CreateReplyDaliItem(daliEvent);
                        lastDaliItem_reply = true;
                    }
                    else
                    {
                        daliItem = new DaliItem(daliEvent);
                    }
                    break;

                case TypeDaliEventType.TwoByte:
                case TypeDaliEventType.Syrovio:
                    daliItem = new DaliItem(daliEvent);

                    // A repeat needs a previous item that expects repetition and is not already a
                    // repeat itself, plus a delta of 1–244 and the same low byte and vendor bit.
                    // The same high byte marks Yes; a different one marks Type when the previous
                    // cmdNr lies in 0–0xFF.
                    if (lastDaliItem != null && daliEvent.delta != 0 && daliEvent.delta <= locConTwiceDelta)
                    {
                        if (lastDaliItem.twice == 0 && lastDaliItem.IsTwice)
                        {
                            if (lastDaliItem.lowByte == daliItem.lowByte && lastDaliItem.vendorBit == daliItem.vendorBit)
                            {
                                if (lastDaliItem.highByte == daliItem.highByte) daliItem.twice = TypeTwice.Yes;
                                else
                                {
                                    if ((int)lastDaliItem.cmdNr >= 0 && (int)lastDaliItem.cmdNr <= 0xff)
                                    {
                                        daliItem.twice = TypeTwice.Type;
                                    }
                                }
                            }
                        }
                    }
                    break;

                case TypeDaliEventType.ThreeByte:
                    enableDeviceTyp = 0xff;
                    daliItem = new DaliItem(daliEvent);

                    if (lastDaliItem != null && daliEvent.delta != 0 && daliEvent.delta <= locConTwiceDelta)
                    {
                        if (lastDaliItem.twice == 0 && lastDaliItem.IsTwice)
                        {
                            // Three-byte frames match on the low byte and the third byte instead,
                            // and use Type only for previous cmdNr values of 10012–10197.
                            if (lastDaliItem.lowByte == daliItem.lowByte && lastDaliItem.thirdByte == daliItem.thirdByte)
                            {
                                if (lastDaliItem.highByte == daliItem.highByte) daliItem.twice = TypeTwice.Yes;
                                else
                                {
                                    if ((int)lastDaliItem.cmdNr >= 10012 && (int)lastDaliItem.cmdNr <= 10197)
                                    {
                                        daliItem.twice = TypeTwice.Type;
                                    }
                                }
                            }
                        }
                    }
                    break;

                case TypeDaliEventType.RS232:
                    daliItem = new DaliItem(daliEvent);
                    break;

                case TypeDaliEventType.RS232Reply:
                case TypeDaliEventType.RS232TimeOut:
                case TypeDaliEventType.RS232Any:
                    // RS232 reply-type events are returned at once and leave the pairing state
                    // untouched.
                    return new DaliItem(daliEvent);


                case TypeDaliEventType.Error:
                    enableDeviceTyp = 0xff;
                    if (lastDaliItem != null)
                    {
                        // An error frame can stand in for a query's reply under the same rule as
                        // one-byte frames. Otherwise it is returned directly without updating
                        // lastDaliItem, after enableDeviceTyp has already been reset.
                        if (daliEvent.delta != 0 && daliEvent.delta <= locConReplyDelta)
                        {
                            if (lastDaliItem.IsQuery)
                            {
                                if (lastDaliItem.group == TypDaliItemGroup.Command)
                                {
                                    daliItem = lastDaliItem.CreateReplyDaliItem(daliEvent);
                                    break;
                                }
                            }
                        }
                    }
                    return new DaliItem(daliEvent);

                case TypeDaliEventType.Unknown:
                    enableDeviceTyp = 0xff;
                    if (daliEvent.bitSize == 24)
                    {
                        // A 24-bit frame with the stop flag is retyped as ThreeByte in the passed
                        // event itself, so the caller's object changes too.
                        if (daliEvent.FlagStopBit)
                        {
                            daliEvent.type = TypeDaliEventType.ThreeByte;
                            daliItem = new DaliItem(daliEvent);
                        }
                    }
                    daliItem = new DaliItem(daliEvent);
                    break;

                default:
                    // Other types are returned without touching the pairing state.
                    return new DaliItem(daliEvent);
            }

            if (daliItem != null)
            {
                // For commands, cmdDeviceType is assigned before DailAnalyse is called, and a
                // Cmd_272 item then stores its low byte for the next command.
                if (daliItem.group == TypDaliItemGroup.Command)
                {
                    if (lastDaliItem != null)
                    {
                        // A previous repeatable command followed by something that is not its
                        // repeat drops the carried device type.
                        if (lastDaliItem.IsTwice && daliItem.twice == TypeTwice.No)
                        {
                            enableDeviceTyp = 0xff;
                        }
                    }
                    daliItem.cmdDeviceType = enableDeviceTyp;
                    daliItem.DailAnalyse();
                    if (daliItem.cmdNr == TypeCmdNr.Cmd_272)
                    {
                        enableDeviceTyp = daliItem.lowByte;
                    }
                    else
                    {
                        // The value is kept across the first send of a repeatable command so that
                        // its repeat sees it; any other command resets it.
                        if (lastDaliItem != null && daliItem.IsTwice && daliItem.twice == TypeTwice.No)
                        {
                        }
                        else
                        {
                            enableDeviceTyp = 0xff;
                        }
                    }
                }
            }

            if (daliItem != null)
            {
                // Commands and signals always become the new reference item, but a Reply-group
                // item does so only when it did not time out, so a timed-out reply leaves
                // lastDaliItem in place. Item groups not listed leave the state as it was.
                switch (daliItem.group)
                {
                    case TypDaliItemGroup.Command:
                    case TypDaliItemGroup.Signal:
                        lastDaliItem = daliItem;
                        lastDaliItem_reply = false;
                        break;
                    case TypDaliItemGroup.Reply:
                        if (!daliItem.replyTimeout)
                        {
                            lastDaliItem = daliItem;
                            lastDaliItem_reply = false;
                        }
                        break;
                }
            }
            else
            {
                // A null result, as for a Nothing event, clears the reference so that the next
                // event cannot pair with anything.
                lastDaliItem = null;
                lastDaliItem_reply = false;
            }

            return daliItem;
        }
    }
}

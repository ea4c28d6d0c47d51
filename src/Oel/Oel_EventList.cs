/*
 * Represents one event list: an index, an optional name, a priority flag and its ordered steps,
 * together with the position of its first step in the shared step table. The container assigns
 * that position through UpdateFirstStepIndex. It then writes each list's 5-byte entry and its
 * steps into separate sections.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Oel
{
    public class Oel_EventList
    {
        public UInt16 index;
        public List<Oel_Step> steps = null;
        /// <summary>
        /// Stays 0xffff for a list without steps, because UpdateFirstStepIndex leaves it unchanged
        /// in that case.
        /// </summary>
        public UInt16 firstStepIndex = 0xffff;
        public string eventListName = null;
        public bool highPriority = true;

        public Oel_EventList()
        {
            steps = new List<Oel_Step>();
        }

        public Oel_EventList(UInt16 index)
        {
            steps = new List<Oel_Step>();
            this.index = index;
            highPriority = true;
        }

        public Oel_EventList(UInt16 index, string eventListName)
        {
            steps = new List<Oel_Step>();
            this.index = index;
            this.eventListName = eventListName;
            highPriority = true;
        }

        public Oel_EventList(UInt16 index, string eventListName, bool highPriority)
        {
            steps = new List<Oel_Step>();
            this.index = index;
            this.eventListName = eventListName;
            this.highPriority = highPriority;
        }

        public void Clear()
        {
            steps.Clear();
        }

        /// <summary>
        /// Appends only when index equals the current step count, so steps must arrive in order 0,
        /// 1, 2 and so on. Any other index returns false and adds nothing.
        /// </summary>
        public bool AddStep(UInt16 index, ushort stepId, UInt32 data, UInt16 parameter)
        {
            if (steps.Count == index)
            {
                Oel_Step s = new Oel_Step(stepId, data, parameter);
                steps.Add(s);
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (this.eventListName == null)
            {
                sb.AppendLine("  EventList: " + index.ToString());
            }
            else
            {
                sb.AppendLine("  EventList: " + index.ToString() + " (" + eventListName + ")");
            }
            sb.AppendLine("    FirstStepIndex: 0x" + firstStepIndex.ToString("X"));
            foreach (Oel_Step s in steps)
            {
                sb.AppendLine(s.ToString());
            }
            sb.AppendLine("  <-");
            return sb.ToString();
        }

        /// <summary>
        /// Takes the next free step position and returns the one after this list. With index 4 and
        /// 3 steps, firstStepIndex becomes 4 and 7 is returned; an empty list returns 4 unchanged.
        /// </summary>
        public UInt16 UpdateFirstStepIndex(UInt16 index)
        {
            if (steps.Count == 0)
            {
                return index;
            }
            firstStepIndex = index;
            return (UInt16)(index + steps.Count);
        }

        /// <summary>
        /// Writes 5 bytes, matching OelConst.EventListSize: the step count, the first step index,
        /// and 1 or 0 for priority.
        /// </summary>
        public void WriteToMemoryStream(System.IO.MemoryStream stream)
        {
            byte[] ibuffer = new byte[2];
            Common.Binary.SetUInt16(ibuffer, 0, (UInt16)steps.Count);
            stream.Write(ibuffer, 0, 2);
            Common.Binary.SetUInt16(ibuffer, 0, firstStepIndex);
            stream.Write(ibuffer, 0, 2);
            if (highPriority)
            {
                stream.WriteByte(0x01);
            }
            else
            {
                stream.WriteByte(0x00);
            }
        }

        public void WriteStepsToMemoryStream(System.IO.MemoryStream stream)
        {
            foreach (Oel_Step s in steps)
            {
                s.WriteStepToMemoryStream(stream);
            }
        }
    }
}

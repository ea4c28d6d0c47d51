/*
 * Collects the event lists of a program and lays them out for the binary image. MakeReady must run
 * first: it sorts the lists by index, fills gaps with empty lists and gives each list its starting
 * position in one shared step table. The two writers then emit an event list section and a step
 * section, each with the common section header.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Oel
{
    public class Oel_EventListContainer
    {
        public List<Oel_EventList> container = null;
        public UInt16 stepCount = 0;


        public Oel_EventListContainer()
        {
            container = new List<Oel_EventList>();
        }

        /// <summary>
        /// Empties each list's steps before dropping the lists, so step lists still referenced
        /// elsewhere are emptied too.
        /// </summary>
        public void Clear()
        {
            if (container.Count > 0)
            {
                foreach (Oel_EventList list in container)
                {
                    if (list != null)
                    {
                        list.Clear();
                    }
                }
            }
            container.Clear();
        }

        public bool AddEventList(Oel_EventList eventList)
        {
            if (eventList != null)
            {
                container.Add(eventList);
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("EventList Container");
            foreach (Oel_EventList list in container)
            {
                sb.Append(list.ToString());
            }
            sb.AppendLine("<-");
            return sb.ToString();
        }

        /// <summary>
        /// Case-insensitive name lookup that returns the list's index, or 0xffff when no list
        /// matches.
        /// </summary>
        public UInt16 GetEventListId(string eventListName)
        {
            foreach (Oel_EventList list in container)
            {
                if (string.Compare(list.eventListName, eventListName, true) == 0)
                {
                    return list.index;
                }
            }
            return 0xffff;
        }

        /// <summary>
        /// After sorting, position i must hold index i, so each missing index gets an empty list:
        /// indices 0, 2, 3 become 0, 1, 2, 3. Step positions are assigned in that order, and
        /// stepCount ends as the total number of steps.
        /// </summary>
        public void MakeReady()
        {
            int i = 0;
            UInt16 step_index = 0;
            if (container.Count == 0)
            {
                return;
            }
            container.Sort(CompareByIndex);
            do
            {
                if (i < container[i].index)
                {
                    Oel_EventList list3 = new Oel_EventList((UInt16)i);
                    container.Insert(i, list3);
                }
                step_index = container[i].UpdateFirstStepIndex(step_index);
                i++;
            }
            while (i < container.Count);
            stepCount = step_index;
        }

        private static int CompareByIndex(Oel_EventList x, Oel_EventList y)
        {
            if (x.index < y.index)
            {
                return -1;
            }
            else if (x.index > y.index)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Writes nothing when there are no lists. Otherwise the header length is the list count
        /// times 5, for example 20 for 4 lists, followed by each list's entry in container order.
        /// </summary>
        public void WriteToMemoryStream(System.IO.MemoryStream stream)
        {
            if (container.Count == 0)
            {
                return;
            }
            byte[] buffer = new byte[4];
            UInt32 len = (UInt32)(container.Count * OelConst.EventListSize);

            stream.WriteByte(OelConst.HeaderType_EventList);
            Common.Binary.SetUInt32(buffer, 0, len);
            stream.Write(buffer, 0, 4);

            Common.Binary.SetUInt16(buffer, 0, (UInt16)container.Count);
            stream.Write(buffer, 0, 2);
            Common.Binary.SetUInt16(buffer, 0, OelConst.EventListSize);
            stream.Write(buffer, 0, 2);

            foreach (Oel_EventList list in container)
            {
                list.WriteToMemoryStream(stream);
            }
        }

        /// <summary>
        /// Relies on stepCount from MakeReady and writes steps list by list in the same order, so
        /// each list's steps start at its firstStepIndex; for example 5 steps give a length of 40.
        /// </summary>
        public void WriteStepsToMemoryStream(System.IO.MemoryStream stream)
        {
            if (container.Count == 0)
            {
                return;
            }
            byte[] buffer = new byte[4];

            stream.WriteByte(OelConst.HeaderType_Step);
            // The length is computed in 32 bits, so large step counts keep their full length.
            Common.Binary.SetUInt32(buffer, 0, (UInt32)(this.stepCount * OelConst.StepSize));
            stream.Write(buffer, 0, 4);

            Common.Binary.SetUInt16(buffer, 0, this.stepCount);
            stream.Write(buffer, 0, 2);
            Common.Binary.SetUInt16(buffer, 0, OelConst.StepSize);
            stream.Write(buffer, 0, 2);

            foreach (Oel_EventList list in container)
            {
                list.WriteStepsToMemoryStream(stream);
            }
        }

    }
}

/*
 * A growable list of booleans, addressed by index 0 to 999 and created on the first SetBit or Add.
 * Setting a bit pads the list with false up to that index, while clearing and reading never make
 * it longer. Compare counts missing trailing positions as false, so lists of different length can
 * still be equal.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Common
{
    public class BitMap
    {
        /// <summary>
        /// SetBit and ClearBit silently ignore indices outside 0 to 999.
        /// </summary>
        public const int indexLimit = 1000;
        /// <summary>
        /// Null until a bit is set or Add runs. Clear empties the list but does not set it back to
        /// null.
        /// </summary>
        public List<bool> field = null;

        public void Clear()
        {
            if (null != field)
            {
                field.Clear();
            }
        }
        public void SetBit(int index)
        {
            if ((index < 0) || (index >= BitMap.indexLimit))
            {
                return;
            }

            if (null == field)
            {
                field = new List<bool>();
            }

            // Pads with false. With Count 2, SetBit(5) adds positions 2 to 5 as false and then
            // sets 5, giving Count 6.
            if (field.Count <= index)
            {
                for (int count = field.Count; count <= index; count++)
                {
                    field.Add(false);
                }
            }

            field[index] = true;
        }
        public void ClearBit(int index)
        {
            // Never grows the list: clearing a position that was never stored changes nothing,
            // because it already reads as false.
            if ((index < 0) || (index >= BitMap.indexLimit) || (null == field) || (index >= field.Count))
            {
                return;
            }
            field[index] = false;
        }
        public bool IfBitSet(int index)
        {
            if (null != field)
            {
                if (field.Count > index)
                {
                    return field[index];
                }
            }
            return false;
        }
        public bool IfAnyBitSet()
        {
            if (null != field)
            {
                for (int count = 0; count < field.Count; count++)
                {
                    if (field[count])
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public int NumberOfSetBit()
        {
            int count_setbits = 0;
            if (null != field)
            {
                for (int index = 0; index < field.Count; index++)
                {
                    if (true == field[index])
                    {
                        count_setbits++;
                    }
                }
            }
            return count_setbits;
        }
        public bool Compare(BitMap bitMap)
        {
            if (null == bitMap)
            {
                return false;
            }

            // Two null lists are equal. A null list and a non-null one, even an empty one, are
            // not.
            if ((null == this.field) && (null == bitMap.field))
            {
                return true;
            }

            if ((null == this.field) || (null == bitMap.field))
            {
                return false;
            }

            int index;
            // The common prefix must match and any extra positions must all be false. [1,0] equals
            // [1,0,0,0], but [1] does not equal [1,0,1].
            for (index = 0; index < this.field.Count; index++)
            {
                if (index < bitMap.field.Count)
                {
                    if (this.field[index] != bitMap.field[index])
                    {
                        return false;
                    }
                }
                else
                {
                    if (true == this.field[index])
                    {
                        return false;
                    }
                }
            }

            if (bitMap.field.Count > this.field.Count)
            {
                for (index = this.field.Count; index < bitMap.field.Count; index++)
                {
                    if (true == bitMap.field[index])
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// ORs the other map into this one. It goes through SetBit, so the 0 to 999 range applies,
        /// and it creates an empty list even when the argument is null.
        /// </summary>
        public void Add(BitMap bitMap)
        {
            if (null == this.field)
            {
                this.field = new List<bool>();
            }

            if ((null != bitMap) && (null != bitMap.field))
            {
                for (int i = 0; i < bitMap.field.Count; i++)
                {
                    if (true == bitMap.field[i])
                    {
                        this.SetBit(i);
                    }
                }
            }
        }

        /// <summary>
        /// [true,false,true] gives "1-0-1", an empty list gives "", and a null list gives "No
        /// Data".
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            if (null != this.field)
            {
                for (int i = 0; i < this.field.Count; i++)
                {
                    if (i > 0)
                    {
                        str.Append("-");
                    }
                    if (true == this.field[i])
                    {
                        str.Append("1");
                    }
                    else
                    {
                        str.Append("0");
                    }
                }
            }
            else
            {
                str.Append("No Data");
            }
            return str.ToString();
        }
    }
}

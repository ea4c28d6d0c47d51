/*
 * Holds the data node of one item inside a category. IsHit tests a client point against that
 * node's rect, and a null Data makes it return false through the catch.
 */
using System;
using System.Linq;
using System.Drawing;

namespace Common.Controls
{
    public class BoxControlCategoryItem
    {
        private BoxControlDataBase data = new BoxControlDataBase();
        public BoxControlDataBase Data
        {
            get { return data; }
            set { data = value; }
        }

        //********************************************************************************************************************************
        // IsHit
        public bool IsHit(Point parPntClient)
        {
            bool Hit = false;

            try
            {
                Hit = data.rect.Contains(parPntClient);
            }
            catch { }
            return Hit;

        }
    }

}

/*
 * Finds a FoundUnit in a list by its id. The unit being looked for is kept in the fu field so that
 * the private Equals can serve as the FindIndex predicate, and concurrent calls on one instance
 * would share that field. GetIndex returns 0 for a unit not in the list, the same as for a match
 * at index 0.
 */
namespace Common.FindUnits
{
    using System;
    using System.Collections.Generic;

    public class SearchHelper
    {
        private List<FoundUnit> units = null;
        private FoundUnit fu = null;

        public SearchHelper(List<FoundUnit> units)
        {
            this.units = units;
        }

        private bool Equals(FoundUnit fu)
        {
            return (fu.id == this.fu.id);
        }

        public bool Contains(FoundUnit fu)
        {
            this.fu = fu;
            return (-1 != this.units.FindIndex(new Predicate<FoundUnit>(this.Equals)));
        }

        public int GetIndex(FoundUnit fu)
        {
            this.fu = fu;
            int index = this.units.FindIndex(new Predicate<FoundUnit>(this.Equals));
            if (-1 == index)
            {
                index = 0;
            }
            return index;
        }
    }
}

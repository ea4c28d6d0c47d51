/*
 * Finds the first unassigned unit that the found unit reports as equal, with false as isEqual's
 * second argument, keeping the found unit in a field for List.Find's predicate.
 */
using System.Collections.Generic;
using Professional;

///////////////////////////////////////////////////////////////////////
namespace Common.FindUnits
{
  public class SearchUnit
   {
      FoundUnit fu_ = null;
      ///////////////////////////////////////////////////////////////////////
      public Unit Search(FoundUnit fu, List<Unit> units)
      {
         fu_ = fu;
         return units.Find(Match);
      }
      ///////////////////////////////////////////////////////////////////////
      private bool Match(Unit u)
      {
         return !(u.assigned) && fu_.isEqual(u, false);
      }
   }
}

using System;
using System.Collections.Generic;
using Common.FindUnits;
using Professional;

namespace Common.Controls
{
    public class FoundUnitsLst
    {
        // Lesen und Schreiben in lst
        public List<FoundUnit> lst = new List<FoundUnit>();

        public int currentIndex = 0;
        public bool skipped = true;

        FoundUnit curUnit = null;
        public FoundUnit CurUnit
        {
            get { return curUnit; }
            set { curUnit = value; }
        }
        public bool showOnlyNamedUnits = true;

        // Anzahl der Doppeladressen die nach dem letzten Startadress-Änderungen in Startadress-Änderungs-Formular aufgelöst wurden. 
        public int resolvedDoubleAddresses = 0;

        public int cntNotChanged = 0;
        public int cntReplaced = 0;
        public int cntAdded = 0;
        public int cntRemoved = 0;
        public int cntSkipped = 0;
        public int cntVersion = 0;
        public int cntDataChanged = 0;
        public int cntErrors = 0;

        public bool isChanged = false;
        
        /// <summary>
        /// Löscht die aktuelle Liste und alle Zähler
        /// </summary>
        public void Clear()
        {
            try
            {
                resolvedDoubleAddresses = 0;

                CurUnit = null;
                // CurUnit is cleared before the list, so it never keeps pointing at a unit that is
                // no longer in lst.
                lst.Clear();

                skipped = true;

                // Resetting the counters also sets isChanged back to false.
                ClearCounter();
            }
            catch
            { }
        }

        /// <summary>
        /// Löscht alle Zähler
        /// </summary>
        public void ClearCounter()
        {
            try
            {
                cntNotChanged = 0;
                cntReplaced = 0;
                cntAdded = 0;
                cntVersion = 0;
                cntRemoved = 0;
                cntDataChanged = 0;
                cntSkipped = 0;
                cntErrors = 0;
                
                isChanged = false;
            }
            catch
            { }
        }

        /// <summary>
        /// Berechnt, obe es Änderungen gab.
        /// </summary>
        public void CalcCounter()
        {
            try
            {
                // Unchanged, skipped and error counts never set isChanged; only added, replaced,
                // removed, version or data changes do, e.g. cntSkipped = 3 with all others 0 gives
                // false.
                isChanged = !(cntReplaced == 0 &&
                              cntAdded == 0 &&
                              cntRemoved == 0 &&
                              cntVersion == 0) ||
                                            cntDataChanged != 0;
            }
            catch
            { }
        }
        /// <summary>
        /// Liefert die Anzahl der Geräte filtert nach Status und Port
        /// </summary>
        public int Count(FoundUnit.UnitState parState, int parPort)
        {
            int cnt = 0;
            try
            {
                // Unknown together with port -1 means no filter, so the whole list is counted
                // without a loop.
                if ((parState == FoundUnit.UnitState.Unknown) && (parPort == -1))
                {
                    cnt = lst.Count;
                }
                else
                {
                    foreach (FoundUnit fu in lst)
                    {
                        // The state is tested as a bit mask, so a combined parState counts every
                        // unit that has any one of its bits set.
                        if (((parState == FoundUnit.UnitState.Unknown) || ((fu.state & parState) != 0)) &&
                            ((parPort == -1) || (parPort == fu.port)))
                        {
                            cnt++;
                        }
                    }
                }
            }
            catch
            { }
            return cnt;
        }
        /// <summary>
        /// Sucht nach Gerät in lst und gibt Index zurück.
        /// Bei Busgeräte mit Zufallsadresse und Dali2 mit Seriennummer wird die Seriennummer mit verglichen.
        /// </summary>
        /// <param name="parFu">gegebenes Gerät</param>
        public int GetIndex(FoundUnit parFu)
        {
            // The channel is cast to int, so any fractional part of Wert is dropped before the
            // comparison.
            return GetIndex(parFu.address, parFu.port, (int)parFu.channelIndex.Wert, parFu.serial.Text, parFu.randomAddress.Text);
        }

        /// <summary>
        /// Sucht nach Gerät in lst und gibt Index zurück.
        /// Bei Busgeräte mit Zufallsadresse und Dali2 mit Seriennummer wird die Seriennummer mit verglichen.
        /// </summary>
        /// <param name="parAddress">gegebene Adresse</param>
        /// <param name="parPort">gegebener Port</param>
        /// <param name="parChannel">gegebener Kanal</param>
        /// <param name="parSerial">gegebene Seriennummer (leere Zeichenkette wenn nicht bekannt)</param>
        /// <param name="parRandomAddress">gegebene Zufallsadresse (leere Zeichenkette wenn nicht bekannt)</param>
        public int GetIndex(int parAddress, int parPort, int parChannel, string parSerial, string parRandomAddress)
        {
            int index = -1;
            try
            {
                for (int i = 0; i < lst.Count; i++)
                {
                    // Only units for which Unit.IsSendingEvents holds can match at all; other
                    // units are passed over, so the result stays -1 even when address, port and
                    // channel would fit.
                    if (Unit.IsSendingEvents(lst[i].type))
                    {
                        // Busgerät oder DALI2 -> standard
                        if ((lst[i].address == parAddress) &&
                            (lst[i].port == parPort) &&
                            (lst[i].channelIndex.Wert == parChannel))
                        {
                            index = i;
                            // wenn bei beiden nicht leer dann müssen sie übereinstimmen
                            if ((parSerial.Length > 0) && lst[i].serial.Valid)
                            {
                                if (String.Compare(lst[i].serial.Text, parSerial, true) != 0)
                                {
                                    index = -1;
                                }
                            }
                            // Same rule for the random address; either mismatch alone is enough to
                            // rule this entry out.
                            if ((parRandomAddress.Length > 0) && lst[i].randomAddress.Valid)
                            {
                                if (String.Compare(lst[i].randomAddress.Text, parRandomAddress, true) != 0)
                                {
                                    index = -1;
                                }
                            }
                            // The search stops at the first unit whose address, port and channel
                            // fit and whose serial and random address do not rule it out; otherwise
                            // later entries with the same address are checked as well.
                            if (index != -1)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch
            { }
            return index;
        }
    }
}

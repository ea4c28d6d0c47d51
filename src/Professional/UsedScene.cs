/*
 * Tracks one shared scene slot: a list of scene ids, each with per-port ballast masks, plus a
 * per-port union of all their masks. CanInsertNewScene uses the union to admit a new id only if
 * its ballasts overlap none already in the slot. AddBallasts records the id and merges its masks
 * into the union without checking for overlap itself. Clear empties the slot for reuse.
 */
namespace Professional
{
    using System;
    using System.Collections.Generic;

    public class UsedScene
    {
        private List<UsedSceneSingle> sceneList = new List<UsedSceneSingle>();
        /// <summary>
        /// One mask per port, sized to Port_Amount by the constructor; the bit-OR of every entry's
        /// masks.
        /// </summary>
        private List<ulong> totalUsedBallastsMaskList = new List<ulong>();
        public int daliSceneNumber = -1;
        public bool saveScene = false;

        public UsedScene()
        {
            for (int i = 0; i < Common.Const.Port_Amount; i++)
            {
                this.totalUsedBallastsMaskList.Add((ulong)0L);
            }
        }

        /// <summary>
        /// Returns the index of the entry with this id whose masks equal the given ones on every
        /// port, or -1 if there is none. An entry for id A with masks {0x3, 0} does not match a
        /// query of {0x3, 0x1}, so the search goes on to later entries.
        /// </summary>
        public int ContainsScene(Usedballasts parUsedBallasts, string parSceneId)
        {
            int index = -1;
            foreach (UsedSceneSingle single in this.sceneList)
            {
                if (single.UsedBySceneId == parSceneId)
                {
                    index = this.sceneList.IndexOf(single);
                    for (int i = 0; i < Common.Const.Port_Amount; i++)
                    {
                        if (single.UsedBallastsMaskList[i] != parUsedBallasts.GetUsedBallastsMask(i))
                        {
                            index = -1;
                            break;
                        }
                    }
                    if (index != -1)
                    {
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// True when the exact id and masks are already present. Otherwise it is false as soon as a
        /// port's mask shares a bit with the union. With a union of 0x3, a mask of 0x4 is accepted
        /// and 0x6 is refused through the shared bit 0x2.
        /// </summary>
        public bool CanInsertNewScene(Usedballasts parUsedBallasts, string parSceneId)
        {
            bool flag = true;
            if (this.ContainsScene(parUsedBallasts, parSceneId) == -1)
            {
                for (int i = 0; i < Common.Const.Port_Amount; i++)
                {
                    if ((parUsedBallasts.GetUsedBallastsMask(i) != 0L) && ((this.TotalUsedBallastsMaskList[i] & parUsedBallasts.GetUsedBallastsMask(i)) != 0L))
                    {
                        return false;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Does nothing when the exact id and masks are already present; the same id with other
        /// masks gets another entry.
        /// </summary>
        public void AddBallasts(Usedballasts parUsedBallasts, string parSceneId)
        {
            if (this.ContainsScene(parUsedBallasts, parSceneId) == -1)
            {
                UsedSceneSingle item = new UsedSceneSingle();
                item.UsedBySceneId = parSceneId;
                this.sceneList.Add(item);
                for (int i = 0; i < Common.Const.Port_Amount; i++)
                {
                    List<ulong> usedBallastsMaskList = item.UsedBallastsMaskList;
                    usedBallastsMaskList[i] |= parUsedBallasts.GetUsedBallastsMask(i);
                    totalUsedBallastsMaskList[i] |= parUsedBallasts.GetUsedBallastsMask(i);
                }
            }
        }

        public void Clear()
        {
            for (int i = 0; i < Common.Const.Port_Amount; i++)
            {
                this.TotalUsedBallastsMaskList[i] = 0UL;
            }
            this.sceneList.Clear();
            this.daliSceneNumber = -1;
            this.saveScene = false;
        }

        /// <summary>
        /// Returns the live list, so changes made by callers alter this slot.
        /// </summary>
        public List<UsedSceneSingle> SceneList
        {
            get
            {
                return this.sceneList;
            }
        }

        /// <summary>
        /// Returns the live list, so a caller's writes change the union that CanInsertNewScene
        /// checks.
        /// </summary>
        public List<ulong> TotalUsedBallastsMaskList
        {
            get
            {
                return this.totalUsedBallastsMaskList;
            }
        }
    }
}

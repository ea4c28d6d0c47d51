/*
 * Groups scene requests into UsedScene slots, each of which gets one scene number. AddScene puts a
 * request into the first slot that already holds it or whose ballasts overlap none on any port,
 * and opens a new slot otherwise. GetScene finds the slot holding an exact request. Calculate then
 * counts scene resources per port and numbers the slots in list order.
 */
namespace Professional
{
    using Common;
    using System;
    using System.Collections.Generic;

    public class DaliSceneManager
    {
        public List<UsedScene> usedBallastsSceneList = new List<UsedScene>();

        /// <summary>
        /// Each slot adds one Scene resource on every port where it uses any ballast. Slots are
        /// numbered from Scene_Min upward. Once Scene_Max has been used, later slots keep their
        /// current daliSceneNumber, which is -1 for a slot never numbered.
        /// </summary>
        public void Calculate(Configuration parConfig)
        {
            int num = Common.Const.Scene_Min;
            foreach (UsedScene scene in this.usedBallastsSceneList)
            {
                for (int i = 0; i < Common.Const.Port_Amount; i++)
                {
                    if (scene.TotalUsedBallastsMaskList[i] != 0L)
                    {
                        parConfig.DaliRes.lstRes[i].AddValue(1, DaliResourceState.ValueType.Scene);
                    }
                }
                if (num <= Common.Const.Scene_Max)
                {
                    scene.daliSceneNumber = num;
                    num++;
                }
            }
        }

        public void Clear()
        {
            this.usedBallastsSceneList.Clear();
        }

        public UsedScene AddScene(Usedballasts parUsedBallasts, string parSceneId)
        {
            UsedScene scene = null;
            foreach (UsedScene candidate in this.usedBallastsSceneList)
            {
                if (candidate.CanInsertNewScene(parUsedBallasts, parSceneId))
                {
                    scene = candidate;
                    break;
                }
            }
            if (scene == null)
            {
                scene = new UsedScene();
                this.usedBallastsSceneList.Add(scene);
            }
            if (scene != null)
            {
                scene.AddBallasts(parUsedBallasts, parSceneId);
            }
            return scene;
        }

        /// <summary>
        /// Returns null when no slot holds the same id with the same masks on every port, or when
        /// the search throws.
        /// </summary>
        public UsedScene GetScene(Usedballasts parUsedBallasts, string parSceneId)
        {
            UsedScene scene = null;
            int index = -1;
            try
            {
                foreach (UsedScene candidate in this.usedBallastsSceneList)
                {
                    index = candidate.ContainsScene(parUsedBallasts, parSceneId);
                    if (index != -1)
                    {
                        scene = candidate;
                        break;
                    }
                }
            }
            catch
            {
            }
            return scene;
        }
    }
}

/*
 * Defines scene values and per-port usage records for scenes. SceneData carries a level, an RGB
 * triple and a color temperature, each with its own flag to leave that part unchanged, all
 * defaulting to constants from Common.Const. UsedSceneSingle keeps one ballast mask per port,
 * together with the ID of the scene that uses them.
 */
using System.Collections.Generic;
using Common;

namespace Professional
{
    /// <summary>
    /// Values of a single scene: level, RGB color and color temperature,
    /// each with a flag to leave it unchanged
    /// </summary>
    public class SceneData
    {
        public double level = Const.SceneDefault;
        public bool dontChangeLevel = false;
        public int red = Const.Color_Red;
        public int green = Const.Color_Green;
        public int blue = Const.Color_Blue;
        public bool dontChangeRGB = false;
        public double colorTemperature = Const.Color_Temperature;
        public bool dontChangeColorTemperature = false;

        public SceneData()
        {

        }

        /// <summary>
        /// Copies every field, so the new object can be changed without affecting the source.
        /// </summary>
        public SceneData(SceneData parSd)
        {
            this.level = parSd.level;
            this.dontChangeLevel = parSd.dontChangeLevel;

            this.red = parSd.red;
            this.green = parSd.green;
            this.blue = parSd.blue;
            this.dontChangeRGB = parSd.dontChangeRGB;
            this.colorTemperature = parSd.colorTemperature;
            this.dontChangeColorTemperature = parSd.dontChangeColorTemperature;
        }
    }

    /// <summary>
    /// Class for saving the currently used scene IDs per port
    /// </summary>
    public class UsedSceneSingle
    {
        private List<ulong> usedBallastsMaskList = new List<ulong>();
        public List<ulong> UsedBallastsMaskList
        {
            get { return usedBallastsMaskList; }
        }
        /// <summary>
        /// Empty until a scene ID is assigned.
        /// </summary>
        private string usedBySceneId = string.Empty;
        public string UsedBySceneId
        {
            get { return usedBySceneId; }
            set { usedBySceneId = value; }
        }

        public UsedSceneSingle()
        {
            // One zero mask per port, so the list can be indexed by port number from the start.
            for (int l = 0; l < Const.Port_Amount; l++)
            {
                usedBallastsMaskList.Add(0);
            }
        }
    }
}

/*
 * Keeps in-memory tables of ballasts, scenes and functions for a scene control, each keyed by a
 * caller-supplied tag object, and each scene keeps its own per-ballast values keyed the same way.
 * The Add methods create an entry only when its tag is not yet a key and return null otherwise,
 * while the Get methods return null for an unknown tag. SceneAverage sums values into two groups,
 * split by their don't-change flag, and turns them into group means and a tri-state CheckState.
 * FunctionData pairs a tag with a list of objects kept sorted by string key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NewLib.Controls
{
    public class sceneControlData
    {
        /// <summary>
        /// Only the three tables are emptied; tag, currentFunction, currentScene and the two
        /// live-view flags keep their values.
        /// </summary>
        public void Clear()
        {
            ballasts.Clear();
            scenes.Clear();
            functions.Clear();
        }

        /// <summary>
        /// Returns the new entry, or null when the tag is already a key; in that case the existing
        /// entry keeps its name and type. A null tag makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public BallastEntry AddBallast(string parName, BallastEntry.valueType parType, object parTag)
        {
            BallastEntry newBallast = null;
            if (!ballasts.ContainsKey(parTag))
            {
                BallastEntry ballast = new BallastEntry();
                ballast.nameBallast = parName;
                ballast.tag = parTag;
                ballast.ballastType = parType;
                ballasts.Add(ballast.tag, ballast);
                newBallast = ballast;
            }

            return newBallast;
        }

        /// <summary>
        /// Unlike GetSceneByTag there is no null check, so a null tag throws instead of returning
        /// null.
        /// </summary>
        public BallastEntry GetBallastByTag(object parTag)
        {
            BallastEntry ballast = null;
            if (ballasts.ContainsKey(parTag))
            {
                ballast = ballasts[parTag];
            }
            return ballast;
        }
          
        /// <summary>
        /// Same rule as AddBallast: a duplicate tag returns null and leaves the stored scene as it
        /// was.
        /// </summary>
        public SceneEntry AddScene(string parName, object parTag)
        {
            SceneEntry newScene = null;
            if (!scenes.ContainsKey(parTag))
            {
                SceneEntry scene = new SceneEntry();
                scene.nameScene = parName;
                scene.tag = parTag;
                scenes.Add(scene.tag, scene);
                newScene = scene;
            }

            return newScene;
        }

        public SceneEntry GetSceneByTag(object parTag)
        {
            SceneEntry scene = null;
            // The null check comes first because Dictionary.ContainsKey throws on a null key; a
            // null tag therefore just yields null.
            if ((parTag != null)&&(scenes.ContainsKey(parTag)))
            {
                scene = scenes[parTag];
            }
            return scene;
        }

        /// <summary>
        /// A duplicate tag returns null; a null tag throws from ContainsKey.
        /// </summary>
        public FunctionEntry AddFunction(string parName, object parTag)
        {
            FunctionEntry newFunction = null;
            if (!functions.ContainsKey(parTag))
            {
                FunctionEntry function = new FunctionEntry();
                function.nameFunction = parName;
                function.tag = parTag;
                functions.Add(function.tag, function);
                newFunction = function;
            }

            return newFunction;
        }

        public FunctionEntry GetFunctionByTag(object parTag)
        {
            FunctionEntry function = null;
            if (functions.ContainsKey(parTag))
            {
                function = functions[parTag];
            }
            return function;
        }

        public object tag = null;
        public object currentFunction = null;
        public object currentScene = null;
        /// <summary>
        /// Keys are compared with the tag object's Equals and GetHashCode, which is reference
        /// equality unless the tag's type overrides them.
        /// </summary>
        public Dictionary<object, BallastEntry> ballasts = new Dictionary<object, BallastEntry>();
        public Dictionary<object, SceneEntry> scenes = new Dictionary<object, SceneEntry>();
        public Dictionary<object, FunctionEntry> functions = new Dictionary<object, FunctionEntry>();
        public bool showLiveView = true;
        public bool liveView = false;
    }

    public class BallastEntry
    {
        public string nameBallast = string.Empty;
        public object tag = null;
        /// <summary>
        /// Flags lets the values combine into one field, for example level | RGB gives 0x05.
        /// </summary>
        [Flags]
        public enum valueType
        {
            none         = 0x00,
            level        = 0x01,
            colorTemperature = 0x02,
            RGB          = 0x04
        };

        /// <summary>
        /// New ballasts start as level-only unless AddBallast is given another type.
        /// </summary>
        public valueType ballastType = valueType.level;
        /// <summary>
        /// Starts with no bits set, so no value kind is marked.
        /// </summary>
        public valueType ballastChangedValues = valueType.none;
    }

    public class FunctionEntry
    {
        public string nameFunction = string.Empty;
        public object tag = null;
    }

    public class SceneEntry
    {
        /// <summary>
        /// Each shorter overload forwards to the full one, filling the parts it lacks with 0.0 and
        /// setting their don't-change flags to false.
        /// </summary>
        public SceneEntryValue AddSceneValue(double parLevel, bool parDontChangeLevel, object parTag, BallastEntry parBallast)
        {
            return AddSceneValue(parLevel, parDontChangeLevel, 0.0, false, 0.0, 0.0, 0.0, false, parTag, parBallast);
        }

        public SceneEntryValue AddSceneValue(double parLevel, bool parDontChangeLevel, double parColorTemperature, bool parDontChangeColorTemperature, object parTag, BallastEntry parBallast)
        {
            return AddSceneValue(parLevel, parDontChangeLevel, parColorTemperature, parDontChangeColorTemperature, 0.0, 0.0, 0.0, false, parTag, parBallast);
        }
        
        public SceneEntryValue AddSceneValue(double parLevel, bool parDontChangeLevel, double parRed, double parGreen, double parBlue, bool parDontChangeRGB, object parTag, BallastEntry parBallast)
        {
            return AddSceneValue(parLevel, parDontChangeLevel, 0.0, false, parRed, parGreen, parBlue, parDontChangeRGB, parTag, parBallast);
        }

        /// <summary>
        /// Stores one value per tag; a tag already present returns null and the stored value is not
        /// updated. The ballast reference is kept as given and is not checked against any table.
        /// </summary>
        public SceneEntryValue AddSceneValue(double parLevel, bool parDontChangeLevel, double parColorTemperature, bool parDontChangeColorTemperature, double parRed, double parGreen, double parBlue, bool parDontChangeRGB, object parTag, BallastEntry parBallast)
        {
            SceneEntryValue newSceneValue = null;
            if (!sceneValues.ContainsKey(parTag))
            {
                SceneEntryValue sceneValue = new SceneEntryValue();
                sceneValue.level = parLevel;
                sceneValue.dontChangeLevel = parDontChangeLevel;
                sceneValue.colorTemperature = parColorTemperature;
                sceneValue.dontChangeColorTemperature = parDontChangeColorTemperature;
                sceneValue.red = parRed;
                sceneValue.green = parGreen;
                sceneValue.blue = parBlue;
                sceneValue.dontChangeRGB = parDontChangeRGB;
                sceneValue.tag = parTag;
                sceneValue.ballast = parBallast;
                sceneValues.Add(sceneValue.tag, sceneValue);
                newSceneValue = sceneValue;
            }

            return newSceneValue;
        }

        /// <summary>
        /// Returns null for an unknown tag; a null tag throws from ContainsKey.
        /// </summary>
        public SceneEntryValue GetSceneValue(object parTag)
        {
            SceneEntryValue sceneValue = null;
            if (sceneValues.ContainsKey(parTag))
            {
                sceneValue = sceneValues[parTag];
            }
            return sceneValue;
        }


        public string nameScene = string.Empty;
        public object tag = null;
        public Dictionary<object, SceneEntryValue> sceneValues = new Dictionary<object, SceneEntryValue>();

    }

    public class SceneEntryValue
    {
        public object tag = null;
        public double level = 0.0;
        public double colorTemperature = 0.0;
        public double red = 0.0;
        public double green = 0.0;
        public double blue = 0.0;
        public bool dontChangeLevel = false;
        public bool dontChangeColorTemperature = false;
        public bool dontChangeRGB = false;
        public BallastEntry ballast = null;
    }

    /// <summary>
    /// Collects values into two groups, changeable and don't-change, each kept as a running sum
    /// with a count, so that means can be read out later.
    /// </summary>
    public class SceneAverage
    {
        /// <summary>
        /// AddValue only ever adds, so Reset must run before a new set of values is collected, or
        /// the old sums and counts stay in the averages.
        /// </summary>
        public void Reset()
        {
            this.value = 0.0;
            this.valueDontChange = 0.0;
            this.cntValue = 0;
            this.cntValueDontChange = 0;
        }

        public void AddValue(double parValue, bool parDontChange)
        {
            if (!parDontChange)
            {
                this.value += parValue;
                this.cntValue++;
            }
            else
            {
                this.valueDontChange += parValue;
                this.cntValueDontChange++;
            }
        }

        /// <summary>
        /// Both groups non-empty gives Indeterminate, only don't-change values gives Checked, and
        /// only changeable values or no values gives Unchecked. Example: adding (50, false), (70,
        /// false) and (30, true) gives Indeterminate.
        /// </summary>
        public CheckState GetCheckState()
        {
            CheckState returnState = CheckState.Unchecked;
            if ((this.cntValue != 0) && (this.cntValueDontChange != 0))
            {
                returnState = CheckState.Indeterminate;
            }
            else
            {
                if (this.cntValue != 0)
                {
                    returnState = CheckState.Unchecked;
                }
                else
                {
                    if (this.cntValueDontChange != 0)
                    {
                        returnState = CheckState.Checked;
                    }
                }
            }

            return returnState;
        }

        /// <summary>
        /// The flag picks which group's count is returned.
        /// </summary>
        public int GetValueCnt(bool parDontChange)
        {
            int cnt = 0;
            if (!parDontChange)
            {
                cnt = this.cntValue;
            }
            else
            {
                cnt = this.cntValueDontChange;
            }

            return cnt;
        }

        public int GetCnt()
        {
            return this.cntValue + this.cntValueDontChange;
        }

        /// <summary>
        /// Returns the mean of the chosen group, or 0.0 when that group is empty instead of
        /// dividing by zero. With the example above, GetValue(false) is (50 + 70) / 2 = 60 and
        /// GetValue(true) is 30.
        /// </summary>
        public double GetValue(bool parDontChange)
        {
            double returnValue = 0.0;
            int cnt = GetValueCnt(parDontChange);
            if (cnt != 0)
            {
                if (!parDontChange)
                {
                    returnValue = this.value / cnt;
                }
                else
                {
                    returnValue = this.valueDontChange / cnt;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Each sum pairs with the count below it, and the two change only together in AddValue and
        /// Reset.
        /// </summary>
        private double value = 0.0;
        private double valueDontChange = 0.0;
        private int cntValue = 0;
        private int cntValueDontChange = 0;
    }

    public class FunctionData
    {
        public object tag = null;
        /// <summary>
        /// SortedList keeps its entries ordered by their string keys, and each key can appear only
        /// once.
        /// </summary>
        public SortedList<string, object> functions = new SortedList<string,object>();
    }
}

/*
 * Holds settings for detecting by colour. ColorThresholds carries an enable flag plus a minimum
 * and maximum for each of red, green and blue, along with an operator and a group index.
 * ByColorDetectionSettings keeps such thresholds in flat lists and in groups keyed by integer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LaserTrainingSystem
{
    public class ByColorDetectionSettings
    {
        public List<int> SchemeIndexer = new List<int>();
        public List<ColorThresholds> thresholds = new List<ColorThresholds>();

        /// <summary>
        /// Each group is keyed by the dictionary's count when it was added, so keys run 0, 1, 2 and
        /// so on.
        /// </summary>
        public Dictionary<int, List<ColorThresholds>> detections = new Dictionary<int, List<ColorThresholds>>();

        /// <summary>
        /// Adds an empty threshold list under the next key and returns that key, e.g. 2 when two
        /// groups already exist. Keys stay unique only while no entry has been removed, because
        /// Dictionary.Add throws on a key that is already present.
        /// </summary>
        public int AddDetectionGroup()
        {
            detections.Add(detections.Count, new List<ColorThresholds>()); 

            return detections.Count - 1;
        }

        public List<ColorThresholds> GetScheme(int index)
        {
            return null;
        }

    }

    public class ColorThresholds
    {
        public bool useBlue = false;
        public bool useGreen = false;
        public bool useRed = false;

        /// <summary>
        /// The defaults of 0 and 255 span the full range of an 8-bit channel value.
        /// </summary>
        public int minRed = 0;
        public int minGreen = 0;
        public int minBlue = 0;
        public int maxRed = 255;
        public int maxGreen = 255;
        public int maxBlue = 255;

        public Operators opp = Operators.And;
        public int groupIndex = 0;

        public ColorThresholds(int groupIndex)
        {
            this.groupIndex = groupIndex;
        }
    }
}

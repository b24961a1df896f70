/*
 * Describes one playable sound: its category, display name, file path and id, plus a relative
 * volume from which an absolute volume is computed. The media alias is the trimmed name with
 * spaces removed. SoundString writes the alias and the relative volume as NAME:volume.
 */
using System;

namespace LaserTrainingSystem
{
    public class LtsSound
    {
        public string Name { get; private set; }
        public string MediaAliasName { get; }
        public SoundCategoryEnum SoundCategory { get; set; }
        public string SoundPath { get; private set; }
        public int Id { get; set; }
        /// <summary>
        /// Absolute volume is the relative volume times 100, so the default of 10 gives 1000.
        /// </summary>
        public int Volume { get { return VolumeRelative * 100; } }
        public int VolumeRelative { get; set; } = 10;

        public LtsSound(SoundCategoryEnum cat, string name, string path, int id)
        {
            SoundCategory = cat;
            Name = name;
            MediaAliasName = name.Trim().Replace(" ", String.Empty);
            SoundPath = path;
            Id = id;
        }

        public string SoundString()
        {
            return string.Format("{0}:{1}", MediaAliasName, VolumeRelative);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

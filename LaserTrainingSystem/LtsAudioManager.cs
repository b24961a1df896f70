using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LaserTrainingSystem;

namespace LaserTrainingSystem
{
    /// <summary>
    /// Audio Manager Class
    /// Contains the audio defaults and methods to play it
    /// </summary>
    public class LtsAudioManager
    {
        /// <summary>
        /// Audio Manager Constructor
        /// </summary>
        /// <param name="audioPath"></param>
        public LtsAudioManager(string audioPath)
        {
            // The path and the sound list are static, so creating a second manager replaces them
            // for every instance.
            mAudioFilesPath = audioPath;
            AudioPlayers = new Dictionary<string, LtsAudioPlayer>();

            // Must run before the defaults are resolved, since every lookup below searches the
            // static LtsFXSounds list.
            LtsFXSounds = AvailableSounds();

            // initialize the default sound
            DefaultSoundGun = GetSoundFromParam(AppParametersEnum.DefaultSoundGun);
            if (DefaultSoundGun == null)
            {
                DefaultSoundGun = GetDefaultSound(SoundCategoryEnum.Gun, "9MM");
            }

            DefaultSoundTargetImpact = GetSoundFromParam(AppParametersEnum.DefaultSoundTgImpact);
            if (DefaultSoundTargetImpact == null)
            {
                DefaultSoundTargetImpact = GetDefaultSound(SoundCategoryEnum.Impact, "METAL");
            }

            DefaultSoundTargetDestroy = GetSoundFromParam(AppParametersEnum.DefaultSoundTgDestroyed);
            if (DefaultSoundTargetDestroy == null)
            {
                DefaultSoundTargetDestroy = GetDefaultSound(SoundCategoryEnum.TargetEnd, "BROKENGLASS");
            }

            // GetSoundByAlias uses SingleOrDefault, so two sounds with the alias "EASY" throw
            // here; with none, SoundGreatJob stays null.
            SoundGreatJob = GetSoundByAlias("EASY");
        }

        /// <summary>
        /// saves the default sounds to app Params, so the app remmembers them
        /// </summary>
        private void SaveDefaultSounds()
        {
            // A default is null when its category folder has no .wav files; its stored setting
            // is then left as it is.
            if (DefaultSoundGun != null)
                LtsParameters.SetParam(AppParametersEnum.DefaultSoundGun, DefaultSoundGun.SoundString());

            if (DefaultSoundTargetImpact != null)
                LtsParameters.SetParam(AppParametersEnum.DefaultSoundTgImpact, DefaultSoundTargetImpact.SoundString());

            if (DefaultSoundTargetDestroy != null)
                LtsParameters.SetParam(AppParametersEnum.DefaultSoundTgDestroyed, DefaultSoundTargetDestroy.SoundString());
        }

        /// <summary>
        /// Get LtsSound from AppParameter
        /// this comes from a string in the format
        /// ALIASNAME:audioVolume
        /// example (for a 9mm with full volume)
        /// 9mm:100
        /// </summary>
        /// <param name="sound"></param>
        /// <returns></returns>
        private static LtsSound GetSoundFromParam(AppParametersEnum sound)
        {
            // A stored value with no ':' makes sndChunks[1] throw, and a non-numeric volume makes
            // int.Parse throw; neither is caught here. Example: "9mm:100" gives alias 9MM at
            // volume 100.
            string[] sndChunks = LtsParameters.GetParam(sound).ValueString().Split(':');
            LtsSound snd = GetSoundByAlias(sndChunks[0]);
            if (snd == null)
            {
                return null;
            }
            // This sets the volume on the shared instance in LtsFXSounds, so every user of that
            // sound sees the change.
            snd.VolumeRelative = int.Parse(sndChunks[1]);

            return snd;
        }

        /// <summary>
        /// generates a list of avaliable sounds based on
        /// the Audio Directory in the current profile
        /// </summary>
        /// <returns></returns>
        private static List<LtsSound> AvailableSounds()
        {
            var r = new List<LtsSound>();
            if (Directory.Exists(mAudioFilesPath))
            {
                var dir = new DirectoryInfo(mAudioFilesPath);

                // Folders with any other name still load, under SoundCategoryEnum.None.
                foreach (var directory in dir.GetDirectories())
                {
                    var sc = SoundCategoryEnum.None;
                    if (directory.Name.ToUpper() == "GUN")
                        sc = SoundCategoryEnum.Gun;
                    else if (directory.Name.ToUpper() == "IMPACT")
                        sc = SoundCategoryEnum.Impact;
                    else if (directory.Name.ToUpper() == "TARGETEND")
                        sc = SoundCategoryEnum.TargetEnd;
                    else if (directory.Name.ToUpper() == "GENERAL")
                        sc = SoundCategoryEnum.General;

                    var soundName = string.Empty;
                    var count = 0;
                    foreach (var file in directory.GetFiles())
                    {
                        if (file.Extension.ToUpper() != ".WAV") continue;
                        // The index counts only .wav files and restarts at 1 in each folder.
                        count++;
                        // Names are upper-cased so that case-insensitive lookups such as "9MM" or
                        // "METAL" can match.
                        soundName = Path.GetFileNameWithoutExtension(file.Name.Trim()).ToUpper();
                        r.Add(new LtsSound(sc, soundName, file.FullName, count));
                    }
                }
            }
            return r;
        }

        public static LtsSound GetDefaultSound(SoundCategoryEnum sc, string sndName="Noname")
        {
            // Prefers the named sound, then the first sound in the category, and gives null when
            // the category is empty.
            var sndList = LtsFXSounds.Where(x => x.SoundCategory == sc).ToList();
            var sndListName = sndList.Where(x => x.Name.ToUpper() == sndName.ToUpper()).ToList();
            if (sndListName.Count > 0)
                return sndListName[0];
            if (sndList.Count > 0)
                return sndList[0];
            return null;
        }

        public static LtsSound GetSoundByAlias(string alias)
        {
            // The alias is upper-cased here, so callers can pass any case; a null alias throws.
            return LtsFXSounds.SingleOrDefault(x => x.MediaAliasName == alias.ToUpper());
        }

        public void CloseAudio()
        {
            SaveDefaultSounds();
            foreach (var ap in AudioPlayers)
            {
                ap.Value.CloseAudio();
            }
        }
        
        public void AddNewSound(LtsSound newSound)
        {
            try
            {
                // Keyed by alias, so each sound gets one player, and later calls reuse it.
                if (!AudioPlayers.ContainsKey(newSound.MediaAliasName))
                {
                    AudioPlayers.Add(newSound.MediaAliasName, new LtsAudioPlayer(newSound));
                }
            }
            catch (Exception ex)
            {
                LtsErrorLog.LogError("AddNewSound: " + ex.Message);
            }
        }

        public void PlayAudio(string alias, bool async, int delay = 0)
        {
            if (async)
            {
                PlayAudioAsync(GetSoundByAlias(alias.ToUpper()), delay);
            }
            else
                PlayAudio(GetSoundByAlias(alias.ToUpper()), delay);
        }

        /// <summary>
        /// audio playing with multithreading
        /// </summary>
        /// <param name="sound"></param>
        public void PlayAudioAsync(LtsSound sound, int delay = 0)
        {
            if (sound == null)
            {
                return;
            }

            try
            {
                // if is a fist time, creates a new audio player
                if (!AudioPlayers.ContainsKey(sound.MediaAliasName))
                {
                    AddNewSound(sound);
                }

                // The delay blocks the calling thread before the worker thread starts, so only the
                // playback itself runs in the background.
                Thread.Sleep(delay);
                var ap = AudioPlayers[sound.MediaAliasName];
                // The thread uses the player looked up here, not the dictionary, and PlayAudio is
                // given the 5000 ms close wait.
                var playAudioThread = new Thread(() => ap.PlayAudio(waitTimeToCloseAudio));
                playAudioThread.Priority = ThreadPriority.Highest;
                playAudioThread.Start();
            }
            catch (Exception ex)
            {
                LtsErrorLog.LogError("PlayAudioAsync: " + ex.Message);
            }

            GC.Collect();
        }

        public void PlayAudioThread(string alias, int timeToClose)
        {
            AudioPlayers[alias].PlayAudio(timeToClose);
        }

        /// <summary>
        /// single threaded audio playing
        /// </summary>
        /// <param name="sound"></param>
        public void PlayAudio(LtsSound sound, int delay = 0)
        {
            if (sound != null )
            {
                // if is a fist time, creates a new audio player 
                if (!AudioPlayers.ContainsKey(sound.MediaAliasName))
                {
                    AddNewSound(sound);
                }

                Thread.Sleep(delay);
                // Blocks the caller for the whole playback.
                AudioPlayers[sound.MediaAliasName].PlayAudio(waitTimeToCloseAudio);

                GC.Collect();
            }
        }

        ~LtsAudioManager()
        {
            // Runs on the finalizer thread, where the parameters store and the players it touches
            // may already have been finalized.
            CloseAudio();
        }

        public LtsSound DefaultSoundGun;
        public LtsSound DefaultSoundTargetImpact;
        public LtsSound DefaultSoundTargetDestroy;

        public LtsSound SoundGreatJob;

        #region attributes

        public static List<LtsSound> LtsFXSounds = null;
        private static string mAudioFilesPath = string.Empty;

        private int waitTimeToCloseAudio = 5000;

        /// <summary>
        /// Dictionary to store Ltsounds.
        /// The Alias is the key to access the sound
        /// </summary>
        private Dictionary<string, LtsAudioPlayer> AudioPlayers;
        #endregion
    }
}

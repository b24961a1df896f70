/*
 * Tests LtsAudioManager against a per-test temporary folder of empty .wav files under the Gun,
 * Impact, TargetEnd and General category folders, using a fresh settings file. Default sounds are
 * stored as settings of the form NAME:volume. The tests expect an unknown stored name to fall back
 * to a sound of its category and names to match without regard to case. An empty category has no
 * default, and CloseAudio writes the defaults back to the settings. Playback is checked through a
 * log of the MCI commands sent.
 */
using System;
using System.IO;
using System.Threading;
using LaserTrainingSystem;
using Xunit;

namespace LaserTrainingSystem.Tests
{
    /// <summary>
    /// The audio manager's choice of default sounds from a sound folder and the stored
    /// NAME:volume settings, and playback through the winmm stand-in (stubs/winmm), whose log
    /// shows the MCI commands sent.
    /// </summary>
    [Collection("LtsParameters")]
    public class AudioManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own folder, which
        /// Dispose deletes.
        /// </summary>
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "lts-fx-" + Guid.NewGuid().ToString("N"));

        public AudioManagerTests()
        {
            foreach (string sound in new[] { "Gun/45ACP.wav", "Gun/9MM.wav", "Impact/WOOD.wav", "TargetEnd/GLASS.wav", "General/EASY.wav" })
            {
                // Each category folder is created before its file is written. Empty files are
                // enough here.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(mFolder, "FX", sound)));
                File.WriteAllBytes(Path.Combine(mFolder, "FX", sound), new byte[0]);
            }
            // LtsParameters is static, which is why the class shares the "LtsParameters"
            // collection and does not run in parallel with the other users of the settings.
            LtsParameters.InitParameters(Path.Combine(mFolder, "params.xml"));
        }

        public void Dispose()
        {
            Directory.Delete(mFolder, true);
        }

        [Fact]
        public void DefaultSounds_WithoutStoredSound_AreTheNamedOrFirstOfCategory()
        {
            // "NONE" names no file in Gun, so the manager must fall back to 9MM.
            LtsParameters.SetParam(AppParametersEnum.DefaultSoundGun, "NONE:10");

            var manager = new LtsAudioManager(Path.Combine(mFolder, "FX"));

            Assert.Equal("9MM", manager.DefaultSoundGun.Name);
            // The lowercase "45acp" still resolves to the 45ACP file.
            Assert.Equal("45ACP", LtsAudioManager.GetDefaultSound(SoundCategoryEnum.Gun, "45acp").Name);
            Assert.Equal("WOOD", manager.DefaultSoundTargetImpact.Name);
            Assert.Equal("GLASS", manager.DefaultSoundTargetDestroy.Name);
            Assert.Equal("EASY", manager.SoundGreatJob.Name);
        }

        [Fact]
        public void AnEmptySoundCategory_HasNoDefault_AndClosingSavesTheOtherDefaults()
        {
            // Removing its only file leaves the TargetEnd category empty.
            File.Delete(Path.Combine(mFolder, "FX", "TargetEnd", "GLASS.wav"));

            var manager = new LtsAudioManager(Path.Combine(mFolder, "FX"));
            manager.CloseAudio();

            Assert.Null(manager.DefaultSoundTargetDestroy);
            // After CloseAudio, the impact default is stored as "WOOD:10", with volume 10.
            Assert.Equal("WOOD:10", LtsParameters.GetParam(AppParametersEnum.DefaultSoundTgImpact).ValueString());
        }

        [Fact]
        public void StoredSound_IsPlayedAtItsVolume()
        {
            string log = Path.Combine(mFolder, "mci.log");
            // The winmm replacement appends every MCI command it receives to the file named by
            // this variable.
            Environment.SetEnvironmentVariable("WINMM_STANDIN_LOG", log);
            LtsParameters.SetParam(AppParametersEnum.DefaultSoundGun, "45acp:3");

            var manager = new LtsAudioManager(Path.Combine(mFolder, "FX"));
            manager.PlayAudioAsync(manager.DefaultSoundGun);

            Assert.Equal("45ACP", manager.DefaultSoundGun.Name);
            // Playback is asynchronous, so the test polls up to 50 × 100 ms (5 s) until the play
            // command has been logged.
            for (int i = 0; i < 50 && !(File.Exists(log) && File.ReadAllText(log).Contains("Play 45ACP")); i++)
            {
                Thread.Sleep(100);
            }
            // The stored volume 3 is sent as 300 in the setaudio command.
            Assert.Contains("setaudio 45ACP volume to 300", File.ReadAllText(log));
            Environment.SetEnvironmentVariable("WINMM_STANDIN_LOG", null);
        }
    }
}

using System;
using System.IO;

namespace LaserTrainingSystem.Tests
{
    /// <summary>
    /// A temporary folder with a fresh settings file and two sounds, as the program sets them up
    /// before targets are made.
    /// </summary>
    public abstract class LtsTestFolder : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "lts-test-" + Guid.NewGuid().ToString("N"));

        protected LtsTestFolder()
        {
            foreach (string sound in new[] { "Impact/METAL.wav", "TargetEnd/BROKENGLASS.wav" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Folder, "FX", sound)));
                File.WriteAllBytes(Path.Combine(Folder, "FX", sound), new byte[0]);
            }
            LtsParameters.InitParameters(Path.Combine(Folder, "hiprm.hpf"));
            new LtsAudioManager(Path.Combine(Folder, "FX"));
        }

        public virtual void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}

/*
 * Plays sound files through Windows MCI string commands sent to winmm.dll, addressing each file by
 * the alias carried in its LtsSound. LoadAudio or the constructor opens the file. PlayAudio
 * reopens, plays and closes it in one blocking call, and CloseAudio or the finalizer releases the
 * alias. Every command's return code lands in errCode and is overwritten by the next command.
 */
using System;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;

namespace LaserTrainingSystem
{
    public enum EnumLtsSounds
    {
        /// <summary>
        /// -1 lies outside the 0–12 range used by the actual sounds.
        /// </summary>
        None = -1,
        BrokenGlass = 0,
        GunShot9mm = 1,
        MetalHit = 2,
        Hit1 = 3,
        Hit2 = 4,
        Hit3 = 5,
        Hit4 = 6,
        Hit5 = 7,
        Hit6 = 8,
        Hit7 = 9,
        Hit8 = 10,
        Hit9 = 11,
        Hit10 = 12
    }

    public class LtsAudioPlayer
    {
        [DllImport("winmm.dll", EntryPoint = "mciSendString")]
        static extern int mciSendString(string strCommand,
                                StringBuilder strReturn,
                                int iReturnLength, IntPtr hwndCallback);

        [DllImport("winmm.dll")]
        public static extern int mciGetErrorString(int errCode, StringBuilder errMsg, int buflen);

        bool isOpen;
        int errCode;
        LtsSound Sound;

        public int Volume { get; set; }
        public IntPtr FormHandle { get; set; }
        string mediaAliasName = string.Empty;
        string audioFile = string.Empty;
        string pCommand = string.Empty;

        public LtsAudioPlayer()
        {
        }

        public LtsAudioPlayer(LtsSound sound)
        {
            LoadAudio(sound);
        }

        public void LoadAudio(LtsSound sound)
        {
            Sound = sound;
            pCommand = "Open \"" + Sound.SoundPath + "\" type mpegvideo alias " + Sound.MediaAliasName;
            DoMciCommand(pCommand, out errCode);
        }


        /// <summary>
        /// Closing first frees an alias left open by LoadAudio or an earlier call, so the following
        /// Open starts from a closed alias. Volume comes from Sound.Volume, not from this player's
        /// Volume property. Play returns at once, so the Sleep is what lets the clip sound: with
        /// waitMs 500, a two-second file is cut off after half a second by the final Close.
        /// </summary>
        public void PlayAudio(int waitMs)
        {
            string pCommand = "Close " + Sound.MediaAliasName;
            DoMciCommand(pCommand, out errCode);
            pCommand = "Open \"" + Sound.SoundPath + "\" type mpegvideo alias " + Sound.MediaAliasName;
            DoMciCommand(pCommand, out errCode);
            pCommand = string.Format("setaudio {0} volume to {1}", Sound.MediaAliasName, Sound.Volume);
            DoMciCommand(pCommand, out errCode);
            pCommand = "Play " + Sound.MediaAliasName;
            DoMciCommand(pCommand, out errCode);
           Thread.Sleep(waitMs);
            pCommand = "Close " + Sound.MediaAliasName;
            DoMciCommand(pCommand, out errCode);
        }

        public void CloseAudio()
        {
            // Sound is null when the parameterless constructor was used and LoadAudio was never
            // called.
            pCommand = "Close " + (Sound != null ? Sound.MediaAliasName : mediaAliasName);
            DoMciCommand(pCommand, out errCode);
        }

        private bool DoMciCommand(string command, out int errcode)
        {
            errcode = 0;

            // A nonzero result is an MCI error code, which mciGetErrorString can turn into text.
            errcode = mciSendString(command, null, 0, FormHandle);
            return errcode == 0;
        }

        ~LtsAudioPlayer()
        {
            CloseAudio();
        }
    }
}

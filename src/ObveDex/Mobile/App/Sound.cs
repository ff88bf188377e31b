/*
 * Plays sounds on Windows CE through the PlaySound function in CoreDll.DLL. A sound can come from
 * a wave file, a system sound alias or a built-in tone held as a resource byte array. An instance
 * remembers the one source its constructor was given, and Play sends it to the matching static
 * overload, which can also be called directly. A tone played without waiting keeps its byte array
 * pinned in the shared static m_PlayingSound until the next such tone replaces it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App {
    public class Sound {
        #region ALSOUNDEX

        // PlaySound function
        [DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
        private static extern int WCE_PlaySound(
            string szSound,
            IntPtr hMod,
            int flags);

        // PlaySound function
        [DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
        private static extern int WCE_PlaySoundBytes(
            Byte[] bySound,
            IntPtr hMod,
            int flags);
        #endregion

        private string m_FileName = string.Empty;

        /// <summary>
        /// The enum has no member numbered -1, so -1 marks that no system sound was given;
        /// m_CommonSound uses the same marker.
        /// </summary>
        private SystemSound m_SystemSound = (Sound.SystemSound)(-1);

        /// <summary>
        /// The member names themselves are sent to PlaySound as alias names through ToString, so
        /// renaming a member changes which sound plays.
        /// </summary>
        public enum SystemSound {
            SystemAsterisk,
            SystemDefault,
            SystemExclamation,
            SystemHand,
            SystemQuestion,
            SystemStart
        }

        public enum CommonSound {
            Pic,
            Tap,
            Fail,
            Measure,
            Tilt,
            Stakeout
        }

        private CommonSound m_CommonSound = (Sound.CommonSound)(-1);

        /// <summary>
        /// The wave image of the last asynchronous tone, pinned while PlaySound may still read it
        /// after returning; freed once the next tone has replaced it.
        /// </summary>
        private static GCHandle m_PlayingSound;

        #region WCETA API: PlaySound function

        /// <summary>
        /// PlaySound flags, combined with bitwise OR in the calls below. For example, SND_ASYNC
        /// with SND_FILENAME plays a file without waiting.
        /// </summary>
        private enum Flags {
            SND_SYNC = 0x0000,
            SND_ASYNC = 0x0001,
            SND_NODEFAULT = 0x0002,
            SND_MEMORY = 0x0004,
            SND_LOOP = 0x0008,
            SND_NOSTOP = 0x0010,
            SND_NOWAIT = 0x00002000,
            SND_ALIAS = 0x00010000,
            SND_ALIAS_ID = 0x00110000,
            SND_FILENAME = 0x00020000,
            SND_RESOURCE = 0x00040004
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Each constructor sets one source and leaves the other two at their unset markers, which
        /// is what Play tests.
        /// </summary>
        public Sound(string fileName) {
            this.m_FileName = fileName;
        }

        public Sound(SystemSound systemSound) {
            this.m_SystemSound = systemSound;
        }

        public Sound(CommonSound cs) {
            this.m_CommonSound = cs;
        }
        #endregion

        #region Player

        /// <summary>
        /// Tests the sources in a fixed order: a non-empty file name first, then a set system
        /// sound, else the common tone. A Sound built with an empty file name reaches the last
        /// branch with the unset tone and plays nothing. One built with a null name takes the first
        /// branch, where the static overload ignores it.
        /// </summary>
        public void Play() {
            if (m_FileName != string.Empty) {
                Play(m_FileName);
            } else if (m_SystemSound != (Sound.SystemSound)(-1)) {
                Play(m_SystemSound);
            } else {
                Play(m_CommonSound);
            }
        }

        /// <summary>
        /// Returns without a sound when the name is null, empty or names no existing file.
        /// Otherwise PlaySound returns at once while the file plays.
        /// </summary>
        public static void Play(string fileName) {
            if (!string.IsNullOrEmpty(fileName))
                if (File.Exists(fileName)) {
                    WCE_PlaySound(
                    fileName, IntPtr.Zero,
                    (Int32)Flags.SND_ASYNC | (Int32)Flags.SND_FILENAME);
                }
        }

        public static void Play(SystemSound systemSound) {
            // For example, SystemAsterisk is passed as the string SystemAsterisk together with
            // SND_ALIAS.
            if (systemSound != (Sound.SystemSound)(-1)) {
                WCE_PlaySound(
                    systemSound.ToString(), IntPtr.Zero,
                    (Int32)Flags.SND_ASYNC | (Int32)Flags.SND_ALIAS);
            }
        }

        /// <summary>
        /// Plays a built-in tone from an in-memory wave image without waiting. Unset or unmapped
        /// tones are skipped. One call at a time, as each frees the handle the last one pinned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static void Play(CommonSound commonSound) {
            Byte[] soundBytes;
            if (commonSound != (Sound.CommonSound)(-1) && CommonSoundToByteArray(commonSound, out soundBytes)) {
                // The previous tone's handle is set aside and freed only after the new call. Its
                // array thus stays pinned until PlaySound has been handed the replacement.
                GCHandle playing = m_PlayingSound;
                m_PlayingSound = GCHandle.Alloc(soundBytes, GCHandleType.Pinned);
                WCE_PlaySoundBytes(
                    soundBytes, IntPtr.Zero,
                    (Int32)Flags.SND_ASYNC | (Int32)Flags.SND_MEMORY);
                if (playing.IsAllocated) {
                    playing.Free();
                }
            }
        }

        /// <summary>
        /// 選択されたCommonSoundをByteArrayに変換する
        /// </summary>
        /// <param name="commonSound">コモンサウンドの列挙型</param>
        /// <param name="soundBytes">out:バイト配列</param>
        /// <returns>指定したコモンサウンドの番号が見つからない場合ただちにfalseを返す</returns>
        private static bool CommonSoundToByteArray(CommonSound commonSound, out Byte[] soundBytes) {
            // Maps each tone to its resource array, for example Measure to Resources.pi and
            // Stakeout to Resources.VeryNear. Any other number, including the -1 marker, takes the
            // default branch, which assigns an empty array so the out parameter is always set.
            switch (commonSound) {
                case Sound.CommonSound.Pic:
                    soundBytes = new Byte[Properties.Resources.Pic.Length];
                    soundBytes = ObveDex.Mobile.App.Properties.Resources.Pic;
                    break;
                case Sound.CommonSound.Tap:
                    soundBytes = new Byte[Resources.Tap.Length];
                    soundBytes = Resources.Tap;
                    break;
                case Sound.CommonSound.Fail:
                    soundBytes = new Byte[Resources.Fail.Length];
                    soundBytes = Resources.Fail;
                    break;
                case Sound.CommonSound.Measure:
                    soundBytes = new Byte[Resources.pi.Length];
                    soundBytes = Resources.pi;
                    break;
                case Sound.CommonSound.Tilt:
                    soundBytes = new Byte[Resources.tilt.Length];
                    soundBytes = Resources.tilt;
                    break;
                case Sound.CommonSound.Stakeout:
                    soundBytes = new Byte[Resources.VeryNear.Length];
                    soundBytes = Resources.VeryNear;
                    break;
                default:
                    soundBytes = new Byte[0];
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Leaves out SND_ASYNC, so the call waits until the tone ends. No pinned handle is kept
        /// here, since the array is not needed once the call returns.
        /// </summary>
        public static void PlaySync(CommonSound commonSound) {
            Byte[] soundBytes;
            if (commonSound != (Sound.CommonSound)(-1) && CommonSoundToByteArray(commonSound, out soundBytes)) {
                WCE_PlaySoundBytes(
                    soundBytes, IntPtr.Zero,
                    (Int32)Flags.SND_MEMORY);
            }
        }
        #endregion
    }
}

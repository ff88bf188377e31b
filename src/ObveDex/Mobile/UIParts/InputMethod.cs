namespace ObveDex.Mobile.UIParts
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Class InputMethod  TSIP Control class.
    /// It is based on TInputPanel.
    /// </summary>
    public sealed class InputMethod
    {
        /// <summary>
        /// I Guid.
        /// </summary>
        private Guid m_Clsid;

        /// <summary>
        /// Whether to draw this input panel in draw mouse.
        /// </summary>
        private bool m_Draw;

        /// <summary>
        /// Name of the SIP.
        /// </summary>
        private string m_Name;

        /// <summary>
        /// SIP icon.
        /// </summary>
        private Bitmap m_Bitmap;

        /// <summary>
        /// Gets SIP ID, because there are 2 SIP - standard and transcription.
        /// </summary>
        public Guid Clsid
        {
            get
            {
                return m_Clsid;
            }

            // The setter is internal. InputMethodCollection.Add assigns Clsid and Name, and code
            // outside the assembly can only read them.
            internal set
            {
                m_Clsid = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether can the system automatically create an icon (in the Pocket Pc maximum size.
        /// </summary>
        public bool Draw
        {
            get
            {
                return m_Draw;
            }

            // Add never sets Draw, so entries it creates keep false.
            internal set
            {
                m_Draw = value;
            }
        }

        /// <summary>
        /// Gets name of the SIP.
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }

            // Name is the text that SetSIPInfoToMenuItem puts on each menu item.
            internal set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// Gets or Sets SIP icon.
        /// </summary>
        public Bitmap Bitmap
        {
            get
            {
                return m_Bitmap;
            }

            // Add never sets Bitmap, so entries it creates hold null.
            internal set
            {
                m_Bitmap = value;
            }
        }
    }

    /// <summary>
    /// initialize input panel.
    /// </summary>
    public static class InputPanelTool
    {
        /// <summary>
        /// Local SIP conversion setting path.
        /// </summary>
        private const string SIPPath = "Settings\\SIP";

        /// <summary>
        /// define IME_CMODE_ALPHANUMERIC.
        /// </summary>
        private const uint IME_CMODE_ALPHANUMERIC = 0x0000;

        /// <summary>
        /// define IME_CMODE_NATIVE.
        /// </summary>
        private const uint IME_CMODE_NATIVE = 0x0001;

        /// <summary>
        /// define IME_CMODE_KATAKANA.
        /// </summary>
        private const uint IME_CMODE_KATAKANA = 0x0002;   // only effect with IME_CMODE_NATIVE

        /// <summary>
        /// define IME_CMODE_FULLSHAPE.
        /// </summary>
        private const uint IME_CMODE_FULLSHAPE = 0x0008;

        /// <summary>
        ///  define IME_CMODE_ROMAN.
        /// </summary>
        private const uint IME_CMODE_ROMAN = 0x0010;

        /// <summary>
        /// MODE_0 number/kana input.
        /// </summary>
        private const uint MODE_0 = IME_CMODE_ROMAN | IME_CMODE_FULLSHAPE | IME_CMODE_NATIVE;

        /// <summary>
        /// MODE_1 number input.
        /// </summary>
        private const uint MODE_1 = IME_CMODE_ROMAN | IME_CMODE_FULLSHAPE | IME_CMODE_KATAKANA | IME_CMODE_NATIVE;

        /// <summary>
        /// MODE_2 kana input.
        /// </summary>
        private const uint MODE_2 = IME_CMODE_ROMAN | IME_CMODE_FULLSHAPE;

        /// <summary>
        /// MODE_3 alphanumeric input.
        /// </summary>
        private const uint MODE_3 = IME_CMODE_ROMAN | IME_CMODE_KATAKANA | IME_CMODE_NATIVE;

        /// <summary>
        /// MODE_4 symbol input.
        /// </summary>
        private const uint MODE_4 = IME_CMODE_ROMAN;

        /// <summary>
        /// IME_SMODE_AUTOMATIC use automatic recognition.
        /// </summary>
        private const uint IME_SMODE_AUTOMATIC = 0x0004;

        /// <summary>
        /// IME_SMODE_PHRASEPREDICT apply speech context.
        /// </summary>
        private const uint IME_SMODE_PHRASEPREDICT = 0x0008;

        /// <summary>
        /// The GetOpenStatus function determines whether an input context is open.
        /// </summary>
        /// <param name="hIMC">Input-context handle. Using this handle, the application accesses the context.</param>
        /// <returns>If the function successfully determines whether the context is open, the return value is valid value.</returns>
        [DllImport("imm32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto)]
        private static extern bool ImmGetOpenStatus(IntPtr hIMC);

        /// <summary>
        /// The SetOpenStatus function opens or closes an input context. If open/closed status is not meaningful to a given input context, this function has no effect.
        /// </summary>
        /// <param name="hMMC">Input-context handle. Using this handle, the application accesses the context.</param>
        /// <param name="fOpen">
        /// Open status of the input context. This parameter has the following values: 
        /// value | Meaning
        ///  true = open
        /// ------|-----------
        ///  false = closed
        /// </param>
        /// <returns>If the input context is opened or closed as specified, the return value is valid value.</returns>
        [DllImport("imm32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto)]
        private static extern bool ImmSetOpenStatus(IntPtr hMMC, bool fOpen);

        /// <summary>
        /// The SetConversionStatus function sets the input context's sentence mode and conversion mode.
        /// </summary>
        /// <param name="hIMC">Input-context handle. Using this handle, the application accesses the context.</param>
        /// <param name="fdwConversion">ConversionsFollowing values can be used (in any combination).</param>
        /// <param name="fdwSentence">
        /// Sentence conversion mode of the input context. This parameter can be any of the following:
        /// ToValuemeaning.
        /// 0 x 00000000 No conversion is applied. 
        /// 0 x 00000001 Single non-consecutive phrase conversion (Japan only). 
        /// 0 x 00000002 No list-based conversion. Conversion is applied to the selected syllable. 
        /// 0 x 00000004 Automatic recognition. If speech is enabled, all speech features are available. 
        /// 0 x 00000008 Apply speech context. Speech is unavailable (speech applications only). 
        /// 0 x 80000000 Post-process sentence list and term list (Japan and Taiwan only). This flag is ignored if passed by itself and set to a nonzero value. You must also pass another flag with this one. 
        /// </param>
        /// <returns>If the sentence conversion mode is set, the return value is valid value.</returns>
        [DllImport("imm32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto)]
        private static extern bool ImmSetConversionStatus(IntPtr hIMC, uint fdwConversion, uint fdwSentence);

        /// <summary>
        /// The GetConversionStatus function gets the status of the input context's conversion settings.
        /// </summary>
        /// <param name="hIMC">Input-context handle. Using this handle, the application accesses the context.</param>
        /// <param name="fdwConversion">
        /// Pointer to a DWORD that receives the conversion status of the input context's conversion settings. 
        /// This parameter can be one or more of the following:
        /// value | Meaning
        ///  0x0000 , Validless of speech state. The user would speak the letter "a" to enter this character.
        ///  1x0001 , Speech recognition is complex. Users speak any word to enter Japanese characters.
        ///  1x0002,  Soft or traditional. Users speak "ka" and " ta" to enter three-dimensional /"ta".
        ///  0x0004 , Half-width or double-width. The user speaks an ideograph to enter three-dimensional.Is not yet known to any front-end processors.
        ///  0x0008 , Japanese hiragana/katakana or symbol. This bit must be set for the Japanese version of IMEKR_KORPA.
        ///  0x0010 , Kanji / Numeric.This bit must be set for the Japanese version of IMEKR_KORPA.
        ///  0x0020 , Chinese Mode / other language mode.
        ///  0x80000000 , Performing post-processing is required.Reserved for internal use.
        /// </param>
        /// <param name="fdwSentence">
        /// Pointer to a DWORD that receives the sentence conversion status of the input context's conversion settings. 
        /// This parameter can be one or more of the following:
        /// value | Meaning
        ///  0x0001 , Single non-consecutive phrase conversion mode (Japanese version of IMEKR_KORPA)
        ///  0x0002 , No list-based conversion.
        ///  0x0004 , Automatic recognition. If the help of voice capabilities, all voice can get work.
        ///  0x0008 , Voice context. You can not use voice (IMEKR_KORPA voice applications).
        ///  0x80000000 , Performing dictation and dictionary of Japanese list (Japan and Taiwan only).
        /// </param>
        /// <returns>If the function succeeds, the return value is valid value.</returns>
        [DllImport("imm32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto)]
        private static extern bool ImmGetConversionStatus(IntPtr hIMC, ref uint fdwConversion, ref uint fdwSentence);
       
        /// <summary>
        /// SIP close.
        /// </summary>
        internal static void SIPClose()
        {
            // Closing goes through NTKeyPadPC alone, and the static inputPanel is not involved.
            NTKeyPadPC.Hide();
        }

        /// <summary>
        /// SIP open.
        /// </summary>
        /// <param name="control">Dialog box.</param>
        internal static void SIPOpen(Control control)
        {
            // All the open variants call NTKeyPadPC.Show with the same control.
            NTKeyPadPC.Show(control);
        }

        /// <summary>
        /// SIP open
        /// </summary>
        /// <param name="control">Dialog box.</param>
        /// <param name="index">input index.</param>
        internal static void SIPOpen(Control control, int index)
        {
            // This opens the keypad for control exactly as SIPOpen(control) does.
            NTKeyPadPC.Show(control);
        }

        /// <summary>
        /// SIP open NT KeyPad.
        /// </summary>
        /// <param name="control">Dialog box.</param>
        internal static void SIPOpenNTKeyPad(Control control)
        {
            NTKeyPadPC.Show(control);
        }

        /// <summary>
        /// SIP open or close.
        /// </summary>
        /// <param name="control">Dialog box.</param>
        internal static void SIPOpenClose(Control control)
        {
            // Toggle decides between showing and hiding, and this method keeps no state of its
            // own.
            NTKeyPadPC.Toggle(control);
        }

        /// <summary>
        ///  given menu list.
        /// </summary>
        /// <param name="listMenuItem">Menu list.</param>
        /// <param name="callBackFunc">Menu item delegate.</param>
        internal static void SetSIPInfoToMenuItem(ref List<MenuItem> listMenuItem, EventHandler callBackFunc)
        {
            // This reads the static inputPanel, built when the class is first used. With no input
            // methods loaded, the loop does nothing and the list is left as it was.
            for (int i = 0; i < inputPanel.InputMethods.Count; i++)
            {
                // One menu item is made per input method, in collection order, and appended after
                // any items already in the list.
                MenuItem subMenu = new MenuItem();
                subMenu.Text = inputPanel.InputMethods[i].Name;
                // CurrentInputMethod queries the native side on every pass. Only the item whose
                // Clsid matches is checked.
                if (inputPanel.InputMethods[i].Clsid == inputPanel.CurrentInputMethod.Clsid)
                {
                    subMenu.Checked = true;
                }
                else
                {
                    subMenu.Checked = false;
                }

                // All items share one handler, and its sender is the MenuItem that was clicked.
                subMenu.Click += new EventHandler(callBackFunc);
                listMenuItem.Add(subMenu);
            }
        }

        /// <summary>
        /// SIP dialog shift.
        /// </summary>
        /// <param name="control">Parent control.</param>
        private static void ShiftSIP(Control control)
        {
        }

        /// <summary>
        /// Is this the NT - Keyboard SIP?
        /// </summary>
        /// <param name="IM">Input panel.</param>
        /// <returns>If it is NT - Keyboard SIP, the return value is valid value.</returns>
        internal static bool IsNTKeyPad(InputMethod IM)
        {
            // Always false, so no input method counts as the NT keypad, whatever IM is.
            return false;
        }

        /// <summary>
        /// Whether to draw this input panel in draw mouse.
        /// </summary>
        /// <param name="index">Input panel index.</param>
        /// <returns>If to draw this input panel in draw mouse,the return value is true.</returns>
        internal static bool IsModeIcon(int index)
        {
            // Always false for every index.
            return false;
        }
        
        /// <summary>
        /// Gets the SIP index.
        /// </summary>
        internal static int SIPIndex
        {
            get
            {
                // Fixed at 0, independent of the collection in inputPanel.
                return 0;
            }
        }

        /// <summary>
        /// Gets Number of SIPs.
        /// </summary>
        internal static int SIPCount
        {
            get
            {
                // Fixed at 0, even when inputPanel.InputMethods holds entries.
                return 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the SIP is open.
        /// </summary>
        internal static bool SIPEnabled
        {
            get
            {
                // Fixed at false. It does not read InputPanel.Enabled.
                return false;
            }
        }
        
        /// <summary>
        /// Gets the SIP current button .
        /// </summary>
        /// <returns>SIP icon.</returns>
        internal static Bitmap GetSIPBitmap()
        {
            // No bitmap is ever returned, so callers must handle null.
            return null;
        }
        
        /// <summary>
        /// Gets the conversion mode.
        /// </summary>
        /// <returns>conversion mode.</returns>
        internal static int GetSIPCnvMode()
        {
            // Always 5, whatever mode was passed to SetSIPCnvMode.
            return 5;
        }

        /// <summary>
        /// SIP conversion mode setting.
        /// </summary>
        /// <param name="iMode">Conversion mode.</param>
        public static void SetSIPCnvMode(int iMode)
        {
        }

        /// <summary>
        /// Change the initial SIP is a NT - KeyBoord.
        /// </summary>
        public static void SetNTKeyPad()
        {
        }
        #region Internal mode
        /// <summary>
        /// define input panel inputPanel.
        /// </summary>
        private static InputPanel inputPanel = new InputPanel();

        /// <summary>
        /// define NTKeyPad string dfNTKEYPAD_NAME.
        /// </summary>
        private static string dfNTKEYPAD_NAME = "N-T KeyPad";
        #endregion
    }
}

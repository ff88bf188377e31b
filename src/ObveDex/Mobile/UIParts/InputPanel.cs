namespace ObveDex.Mobile.UIParts
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts.Properties;

    /// <summary>
    /// TSIP Control class.
    /// It is based on InputPanel.
    /// </summary>
    public sealed class InputPanel
    {
        /// <summary>
        /// delete byte data.
        /// </summary>
        /// <param name="hObject">deteted bytes.</param>
        /// <returns>if is true,success.</returns>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        #region private field
        /// <summary>
        /// list  IMENUMINFO.
        /// </summary>
        private List<Win32API.IMENUMINFO> m_IMInfo = new List<Win32API.IMENUMINFO>();

        /// <summary>
        /// input method.
        /// </summary>
        private InputMethodCollection m_InputMethods = new InputMethodCollection();
        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the InputPanel class.
        /// </summary>
        public InputPanel()
        {
            // In the designer no SIP data is loaded, so the method collection stays empty.
            if (DesignSupport.IsDesignMode == false)
            {
                LoadSIPDataAPI();
            }
        }

        /// <summary>
        /// get input method.
        /// </summary>
        /// <param name="pIMInfo">IMENUMINFO.</param>
        /// <returns>return value.</returns>
        private int SipEnumIMProc(IntPtr pIMInfo)
        {
            // Each callback appends one IMENUMINFO copied out of native memory. The nonzero return
            // lets the enumeration continue.
            Win32API.IMENUMINFO imInfo = (Win32API.IMENUMINFO)Marshal.PtrToStructure(pIMInfo, typeof(Win32API.IMENUMINFO));
            m_IMInfo.Add(imInfo);

            return 1;
        }

        /// <summary>
        /// Load the definition information of SIP.
        /// </summary>
        private void LoadSIPDataAPI()
        {
        }
        #endregion

        #region Constructor #2
        /// <summary>
        /// Initializes a new instance of the Input Panel class.
        /// </summary>
        /// <param name="mode">Create a mode.</param>
        public InputPanel(bool mode)
        {
            // Unlike the parameterless constructor, this one does not check design mode. Passing
            // false skips loading altogether.
            if (mode == true)
            {
                LoadSIPDataAPI();
            }
        }
        #endregion

        #region Public Event
        /// <summary>
        /// Occurs when the enabled state is changed.
        /// </summary>
        public event EventHandler EnabledChanged;
        #endregion

        #region Public Property
        /// <summary>
        /// Gets or sets a status bar is enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                // In design mode, Enabled always reads false and the setter does nothing.
                if (DesignSupport.IsDesignMode == false)
                {
                    Win32API.SIPINFO sipInfo = new Win32API.SIPINFO();
                    // cbSize has to hold the struct size before SipGetInfo fills the struct.
                    sipInfo.cbSize = (uint)Marshal.SizeOf(typeof(Win32API.SIPINFO));

                    Win32API.SipGetInfo(ref sipInfo);
                    // Bit 0x1 of fdwFlags is the flag this property reads and writes.
                    if ((sipInfo.fdwFlags & 1) > 0)
                    {
                        return true;
                    }

                    return false;
                }
                else
                {
                    return false;
                }
            }

            // Property changed events.
            set
            {
                if (DesignSupport.IsDesignMode == false)
                {
                    Win32API.SIPINFO sipInfo = new Win32API.SIPINFO();
                    sipInfo.cbSize = (uint)Marshal.SizeOf(typeof(Win32API.SIPINFO));
                    // The current flags are read first, so only bit 0x1 changes and every other
                    // bit is written back as it was.
                    Win32API.SipGetInfo(ref sipInfo);
                    bool oldEnabled = (sipInfo.fdwFlags & 1) > 0;

                    if (value == true)
                    {
                        sipInfo.fdwFlags |= 1;
                    }
                    else
                    {
                        // ~1u clears bit 0x1 and keeps every other bit.
                        sipInfo.fdwFlags &= ~1u;
                    }

                    Win32API.SipSetInfo(ref sipInfo);

                    // EnabledChanged fires after SipSetInfo writes the new flags, and only when
                    // the value actually changed.
                    if (oldEnabled != value && this.EnabledChanged != null)
                    {
                        EnabledChanged(this, EventArgs.Empty);
                    }
                    // After the write, the form's SIP bitmap and icon are refreshed, but only when
                    // a BaseForm instance exists.
                    if (BaseForm.Instance != null)
                    {
                        BaseForm.Instance.SetSIPBitmap();
                        BaseForm.Instance.SetSIPIcon();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the position and size of the visible Input Panel.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                Win32API.SIPINFO sipInfo = new Win32API.SIPINFO();
                sipInfo.cbSize = (uint)Marshal.SizeOf(typeof(Win32API.SIPINFO));
                Win32API.SipGetInfo(ref sipInfo);
                // This converts RECT edges to a Rectangle: left 0, top 214, right 240 and bottom
                // 320 give a 240 by 106 rectangle at (0, 214). There is no design-mode check here.
                return new Rectangle
                {
                    Height = sipInfo.rcSipRect.bottom - sipInfo.rcSipRect.top,
                    Width = sipInfo.rcSipRect.right - sipInfo.rcSipRect.left,
                    Location = new Point(sipInfo.rcSipRect.left, sipInfo.rcSipRect.top)
                };
            }
        }

        /// <summary>
        /// Gets or sets the active SIP.
        /// </summary>
        public InputMethod CurrentInputMethod
        {
            get
            {
                Guid currentInputGuid = new Guid();
                // The lookup matches by Clsid. If no entry matches, the first entry is returned,
                // and with an empty collection the indexer throws ArgumentOutOfRangeException.
                Win32API.SipGetCurrentIM(ref currentInputGuid);
                for (int i = 0; i < m_InputMethods.Count; i++)
                {
                    if (m_InputMethods[i].Clsid == currentInputGuid)
                    {
                        return m_InputMethods[i];
                    }
                }

                return m_InputMethods[0];
            }

            set
            {
                // value must not be null. Its Clsid is handed over as the 16-byte Guid array.
                Win32API.SipSetCurrentIM(value.Clsid.ToByteArray());
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Gets a collection of input methods that are available to the Pocket PC.
        /// </summary>
        public InputMethodCollection InputMethods
        {
            get
            {
                return m_InputMethods;
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Release the object.
        /// </summary>
        public void Dispose()
        {
            // This only empties the method list, and the instance can still be used afterwards.
            if (m_InputMethods != null)
            {
                m_InputMethods.Clear();
            }
        }
        #endregion

        #region Internal class definition
        /// <summary>
        /// finding input device Collection class.
        /// </summary>
        public sealed class InputMethodCollection
        {
            /// <summary>
            /// Input Method space.
            /// </summary>
            private List<InputMethod> m_InputMethod = new List<InputMethod>();

            /// <summary>
            /// Initializes a new instance of the InputMethodCollection class.
            /// </summary>
            internal InputMethodCollection()
            {
                Clear();
            }

            /// <summary>
            /// Gets a count of input methods in the collection.
            /// </summary>
            public int Count
            {
                get
                {
                    return m_InputMethod.Count;
                }
            }

            /// <summary>
            /// Gets input method.
            /// </summary>
            public InputMethod this[int index]
            {
                get
                {
                    return m_InputMethod[index];
                }
            }

            /// <summary>
            /// add new input method to collection.
            /// </summary>
            /// <param name="clsid">class id.</param>
            /// <param name="name">input name.</param>
            internal void Add(Win32API.CLSID clsid, string name)
            {
                InputMethod im = new InputMethod();
                // The four CLSID parts go in order to the Guid constructor, so entries can be
                // compared with CurrentInputMethod by Guid equality.
                im.Clsid = new Guid(clsid.Data1, clsid.Data2, clsid.Data3, clsid.Data4);
                im.Name = name;
                m_InputMethod.Add(im);
            }

            /// <summary>
            /// remove all input methods in the collection clear.
            /// </summary>
            internal void Clear()
            {
                m_InputMethod.Clear();
            }
        }
        #endregion

        #region Delegate Function
        /// <summary>
        /// set IMENUMPROC delegate.
        /// </summary>
        /// <param name="pIMInfo">IMENUMINFO.</param>
        /// <returns>return value.</returns>
        private delegate int IMENUMPROC(IntPtr pIMInfo);
        #endregion
    }
}

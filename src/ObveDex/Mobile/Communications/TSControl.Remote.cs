/*
 * Connects each TSControl to the process-wide RemoteComm singleton, which answers an external data
 * collector over a serial port. Static members forward straight to that singleton, so every
 * instance sees the same port, format and station. Instance members either forward as well or keep
 * the per-instance acceptance flag behind RemoteComm's enabled counter. The constructor and
 * Dispose call OnRemoteAttach and OnRemoteDetach, which subscribe and unsubscribe the same
 * condition handlers used for SensorDataForm.
 */
#region Using Directives

using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App;

#endregion

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// TSControl のリモートコマンド通信（RemoteComm：外部のデータコレクタへの応答）の部分。
    /// </summary>
    public partial class TSControl
    {
        #region Fields

        /// <summary>このインスタンスが RemoteComm の受信を有効にしているか</summary>
        private bool remortComandEnabledField;

        #endregion

        #region Events

        /// <summary>リモートコマンドが画面の操作を求めたときに発生します。</summary>
        public event UIRequestEventHandler UIChangeRequest;

        /// <summary>
        /// Uses the same handlers that listen to SensorDataForm, so a condition change reported by
        /// either source is re-raised on this instance's MsrConditionChanged or
        /// CorrConditionChanged.
        /// </summary>
        partial void OnRemoteAttach()
        {
            RemoteComm remote = RemoteComm.GetInstance();
            remote.MsrConditionChanged += new MsrConditionEventHandler(sensorData_MsrConditionChanged);
            remote.CorrConditionChanged += new CorrConditionEventHandler(sensorData_CorrConditionChanged);
            remote.UIChangeRequest += new UIRequestEventHandler(remote_UIChangeRequest);
        }

        /// <summary>
        /// Removing freshly created delegates works because delegate removal matches target and
        /// method. Clearing RemortComandEnabled gives back this instance's share of RemoteComm's
        /// enabled count.
        /// </summary>
        partial void OnRemoteDetach()
        {
            RemoteComm remote = RemoteComm.GetInstance();
            remote.MsrConditionChanged -= new MsrConditionEventHandler(sensorData_MsrConditionChanged);
            remote.CorrConditionChanged -= new CorrConditionEventHandler(sensorData_CorrConditionChanged);
            remote.UIChangeRequest -= new UIRequestEventHandler(remote_UIChangeRequest);
            RemortComandEnabled = false;
        }

        /// <summary>
        /// Forwards the request to this instance's subscribers, marshaled by RaiseEvent onto the
        /// SynchronizationObject thread.
        /// </summary>
        private void remote_UIChangeRequest(object sender, UIRequestEventArgs e)
        {
            RaiseEvent(UIChangeRequest, e);
        }

        #endregion

        #region Static properties

        /// <summary>リモートコマンドの通信に使うポートを取得または設定します。</summary>
        public static BaseSerialPort CommObject
        {
            get { return RemoteComm.GetInstance().CommObject; }
            set { RemoteComm.GetInstance().CommObject = value; }
        }

        /// <summary>データレコーダ（外部のデータコレクタ）とつながっているか（通信ポートがあるか）を取得します。</summary>
        public static bool IsDataRecorderMode
        {
            // Checks only that a port object is set, not that it is open.
            get { return RemoteComm.GetInstance().CommObject != null; }
        }

        /// <summary>通信データフォーマットを取得または設定します。</summary>
        public static DataRecorderType DataRecorder
        {
            get { return RemoteComm.GetInstance().DataRecorder; }
            set { RemoteComm.GetInstance().DataRecorder = value; }
        }

        /// <summary>器械点と方位の情報を取得または設定します。</summary>
        public static Station Station
        {
            get { return RemoteComm.GetInstance().Station; }
            set { RemoteComm.GetInstance().Station = value; }
        }

        /// <summary>リモートコマンドで受け取った杭打ち座標を取得します。</summary>
        public static Coordinate StakeoutCoordinate
        {
            get { return RemoteComm.GetInstance().StakeoutCoordinate; }
        }

        /// <summary>座標系（左手系/右手系）を取得します。</summary>
        public static CoordinateDefinition CoordSystem
        {
            get { return RemoteComm.GetInstance().CoordSystem; }
        }

        /// <summary>座標の表示ラベルを取得します。</summary>
        public static CoordinateDspLabel CoordLabel
        {
            get { return RemoteComm.GetInstance().CoordLabel; }
        }

        /// <summary>通信ポートの受信でリモートコマンドを処理するか（受信ハンドラの登録）を設定します。</summary>
        public static void SetRemortComandDataReceived(bool enabled)
        {
            // Registers or removes RemoteComm's receive handler on the shared port. Unlike
            // RemortComandEnabled, this setting is process-wide, not per instance.
            if (enabled)
            {
                RemoteComm.GetInstance().AddDataReceived();
            }
            else
            {
                RemoteComm.GetInstance().RemoveDataReceived();
            }
        }

        #endregion

        #region Instance properties and methods

        /// <summary>
        /// このインスタンス（画面）がリモートコマンドを受け付けるかを取得または設定します。
        /// 受け付ける画面が一つもなければ、受信したデータは捨てられます。
        /// </summary>
        public bool RemortComandEnabled
        {
            get { return remortComandEnabledField; }
            set
            {
                // Acts only on a real change, so setting true twice increments the shared count
                // once, and each instance's increments and decrements stay paired.
                if (remortComandEnabledField != value)
                {
                    remortComandEnabledField = value;
                    if (value)
                    {
                        RemoteComm.GetInstance().IncrementEnabledCount();
                    }
                    else
                    {
                        RemoteComm.GetInstance().DecrementEnabledCount();
                    }
                }
            }
        }

        /// <summary>true の間、リモートコマンドの受信処理を止めておきます。</summary>
        public bool WaitForDataReceived
        {
            // Stored in RemoteComm as a static, so setting it through one instance affects every
            // instance.
            get { return RemoteComm.WaitForDataReceived; }
            set { RemoteComm.WaitForDataReceived = value; }
        }

        /// <summary>リモートコマンドで送る水平角0の方向を取得または設定します。</summary>
        public AngleH0Direction AngleH0Direction
        {
            get { return RemoteComm.GetInstance().AngleH0Direction; }
            set { RemoteComm.GetInstance().AngleH0Direction = value; }
        }

        /// <summary>今の測距データをデータコレクタへ送ります。</summary>
        public void RemoteSendMsrData()
        {
            RemoteComm.GetInstance().SendMsrData();
        }

        #endregion
    }
}

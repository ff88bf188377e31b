/*
 * Runs inside the base progress form's background worker to fetch the list of synchronisable job
 * directories, either from the TCC cloud service or from a Bluetooth device, depending on the
 * saved synchro settings. For the cloud path OnDoWork checks connectivity, logs in, looks up the
 * file space ID and then lists directories. For the device path it lists the local-format root
 * directly. Results land in JobLists and failure texts in ErrorMessage, and e.Cancel is set on
 * those failures so the base completion handler can report them as cancelled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using GARTEBEX.DataExchange;
using ObveDex.Mobile.Communications;
using GARTEBEX.DataExchange.Devices;
using GARTEBEX.DataExchange.Models;
using GARTEBEX.DataExchange.WebClient;
using GARTEBEX.DataExchange.Utilities;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public partial class SynchroProgresJobReadForm : SynchroProgressFormBase
    {
        #region プロパティ

        /// <summary>
        /// Replaced as a whole by the TCC or Bluetooth listing, so it is null after a failed
        /// Bluetooth read and stays empty when no matching cloud file space is found.
        /// </summary>
        public List<SyncFileInfo> JobLists { get; private set; }
        /// <summary>
        /// Never cleared at the start of OnDoWork, so a text from an earlier run of the same form
        /// instance remains until a new failure overwrites it.
        /// </summary>
        public string ErrorMessage { get; private set; }

        #endregion

        /// <summary>
        /// コストラクタ
        /// </summary>
        public SynchroProgresJobReadForm()
        {
            InitializeComponent();
            JobLists = new List<SyncFileInfo>();
        }

        #region メソッド

        /// <summary>
        /// 非同期に処理するワーカーメソッド
        /// </summary>
        protected override void OnDoWork( object sender, TinyDoWorkEventArgs e )
        {
            try
            {
                base.OnDoWork( sender, e );

                JobLists.Clear(); 

                // With the base form's initial stored values of 0 and 5, this call matches them
                // and returns early after only switching on timer mode, so the bar advances in
                // 5-point steps every 200 ms while the slow work runs.
                ProgressReportCallback( 0, 5, true ); //タイマー始動

                ///バックグラウンドでメインスレッド処理をさせる
                MainThreadInvoker.CreateInstance( this );

                //設定情報取得
                SynchroPrmIO prm = new SynchroPrmIO();
                prm.Read();

                //クラウド
                if( prm.Service == SynchroPrmIO.ServiceType.TCC )
                {
                    //未接続
                    if( NetworkUtility.IsConnectedToInternet() == false )
                    {
                        ErrorMessage = Properties.Resources.WarMes_NotUseNetwork;
                        e.Cancel = true;

                        return;
                    }

                    //ログイン
                    if( DoTCCLogin( prm ) == false )
                    {
                        e.Cancel = true;
                        return;
                    }

                    DoTCCGetDirectories( prm );
                }
                //Bluetoothは任意の名前で作るので、RemotePathにローカルを入れてある
                else if( prm.Service == SynchroPrmIO.ServiceType.Device )
                {
                    //Bluetoothの場合は接続、切断も行う

                    //failed
                    if( DoBTGetDirectories( prm ) == false )
                    {
                        ErrorMessage = Properties.Resources.WarMes_FaileSynchroFile;
                        e.Cancel = true;
                    }
                }
            }
            catch( Exception ex )
            {
                // Exceptions are shown here and not rethrown, so JobLists keeps whatever was
                // assigned before the throw.
                ExceptionMessage.Show( ex );
            }
            finally
            {
                //メインスレッド処理クリア
                MainThreadInvoker.DeleteInstance();
            }
        }

        /// <summary>
        /// TCCログイン
        /// </summary>
        private bool DoTCCLogin( SynchroPrmIO prm )
        {
            if( prm == null ) 
            {
                return false;
            }

            // On false, SetErrorMes reads the reason back from LoginContext.Instance.Error.
            bool ret = LoginContext.Instance.DoTCCLogin( prm.TCCDeviceID, prm.TCCPassword, prm.TCCOrganization , null );

            //失敗 エラー表示
            if( ret == false )
            {
                SetErrorMes();
            }
            return ret;
        }

        /// <summary>
        /// TCC処理
        /// </summary>
        private void DoTCCGetDirectories( SynchroPrmIO prm )
        {
            if( prm == null )
            {
                return;
            }

            // When no file space matches, this returns without cancelling, so the work ends
            // normally with an empty JobLists and no ErrorMessage.
            if( GetTCCFileSpace( prm ) == false ) return;

            FileManager fm = new FileManager();
            TCCDevice tccDevice = new TCCDevice( SyncTool.GetTCCRemotePath( prm ) );
            JobLists = fm.GetDirectories( tccDevice ); 
        }


        /// <summary>
        /// ファイルスペースID取得
        /// </summary>
        private bool GetTCCFileSpace( SynchroPrmIO prm )
        {
            try
            {
                TCCWebService webClient = new TCCWebService();
                WebClientResult<FileSpaces> ret = webClient.GetFileSpaces( OrgFilterTCC.OnlyOrgArea );

                //失敗
                if( ret.EndedInSuccess == false )
                {
                    //TCC設定画面のアラートで実装済み
                    return false;
                }

                FileSpaces fileSpaces = ret.Result;

                // ファイルスペースIDの取得のために、FileSpaceListから該当する会社のファイル名のファイルスペースを探す
                foreach( FileSpace file in fileSpaces.filespaces )
                {
                    // The first file space whose name equals the configured TCC root is used, and
                    // its ID is stored in LoginContext; if none matches, the loop falls through to
                    // return false.
                    if( file.FileName == prm.PathRootTCC )
                    {
                        // ファイルスペースIDを会社情報に保存する
                        LoginContext.Instance.SetTCCFileSpaceID( file.fileSpaceId );
                        return true;
                    }
                }
            }
            catch( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
            return false;
        }

        /// <summary>
        /// BT処理
        /// </summary>
        private bool DoBTGetDirectories( SynchroPrmIO prm )
        {
            if( prm == null ) 
            {
                return false;
            }

            var bluetoothInst = BTCommon.GetInstance();

            string remote = prm.PathRootLocal; //BTはremoteがLocalフォーマット

            //タイムアウト処理を挟む
            JobLists = BTCommon.GetDirectory( bluetoothInst, remote , 60 );
            if( JobLists == null )
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Loginエラー文字
        /// </summary>
        private void SetErrorMes()
        {
            // The generic connection text is the default, and only the two listed error codes
            // replace it with a more specific message.
            ErrorMessage = Properties.Resources.WarMes_InvalidConnect;

            switch( LoginContext.Instance.Error )
            {
                //初回ログインで、ネットワーク切断
                case LoginContext.ErrorCode.NoNetworkConnection:
                    ErrorMessage = Properties.Resources.WarMes_NotUseNetwork;
                    break;

                //独自ログインエラー
                case LoginContext.ErrorCode.InvalidLogin:
                    ErrorMessage = Properties.Resources.WarMes_LoginFaile;
                    break;

                default:
                    break;
            }
        }

        #endregion

    }
}

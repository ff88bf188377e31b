/*
 * Keeps one wrapper object per control of a measurement view and switches the wrappers as a group
 * between a resting state and a locked state for measuring or for a warning. Each wrapper
 * (ControlBase and its combo-box subclasses, or ControlButton for a button and/or picture box)
 * stores the Visible and Enabled values wanted at rest. ChangeDisable only disables the live
 * control, so a later ChangeInit can put the stored values back. StartMsr and WarningMessage lock
 * the controls and take a snapshot of the context menu items' Enabled flags; EndMsr and Initialize
 * restore the controls and clear that snapshot. The cancel button's text or type is captured by
 * InitializeCancelButtonData and StartMsr and written back by Initialize and EndMsr, and Dispose
 * releases the wrappers and nulls each field it handles.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 用途：各View画面上のストレッチを管理するクラス。<br />
    /// 概要：View画面上のWindowオブジェクトを取得して、物理削除・Visibleの切り替えなどを行う。<br />
    /// 特記：
    /// </summary>
    public class ViewMsrControl
    {
        #region コンストラクタ
        /// <summary>
        /// 内部構成クラスのインスタンス化
        /// </summary>
        public ViewMsrControl()
        {
        }
        #endregion

        #region フィールド

        /// <summary>
        /// 継承先が生成した独自のキャンセルボタン
        /// </summary>
        private UIParts.ButtonCancelLap m_ControlCancel;

        /// <summary>
        /// キャンセルボタン表示文字列
        /// </summary>
        private string m_ManualInputStr = string.Empty;

        /// <summary>
        /// 継承先が生成した独自のメニュー
        /// </summary>
        private System.Windows.Forms.ContextMenu m_ControlMenu;

        /// <summary>
        /// 追加初期化時の Button Cancel Type
        /// </summary>
        private UIParts.ButtonCancelType m_ButtonType = UIParts.ButtonCancelType.Abort;

        /// <summary>
        /// Menuの表示/非表示保持用
        /// </summary>
        private List<bool> m_ListEnabled = new List<bool>();

        #endregion

        #region メソッド
        /// <summary>
        /// 初期化時のボタンキャンセルに渡す文字列、ボタンタイプをセットする処理。<br />
        /// </summary>
        public void InitializeCancelButtonData()
        {
            // Requires ControlCancel to have been assigned. The saved text and type are what
            // Initialize and EndMsr write back. The type is used only when the saved text is
            // empty, and it stays at its default Abort if this method never runs.
            m_ManualInputStr = ControlCancel.Text;
            m_ButtonType = ControlCancel.ButtonCancelType;
        }

        /// <summary>
        /// 初期値に戻す
        /// </summary>
        /// <param name="visible">
        /// キャンセルボタンVisibleプロパティに与える値：true to Visible、false to NotVisible
        /// </param>
        /// <param name="data">ターゲット設定データ</param>
        public void Initialize(bool visible, TargetSetData data)
        {                  
            //回転角
            ControlAngle.ChangeInit();
            //地図
            ControlMap.ChangeInit();
            //心得
            ControlPreMeasure.ChangeInit();
            //自動計算
            ControlSetup.ChangeInit();
            //後視設定
            ControlStationSetup.ChangeInit();
            //観測
            ControlMeasure.ChangeInit();
            //観測ボタンをリセット
            ControlMeasure.Text = Properties.Resources.View_Measure;
            //観測ボタンアイコン取得
            SetMeasureButtonIcon(data);
            //表示
            ControlView.ChangeInit();
            //完了ボタン
            ControlOK.ControlBtn.Enabled = ControlOK.Enabled;
            //キャンセルボタン
            if (visible)
            {
                // The cancel button is restored only when visible is true. A non-empty saved text
                // is written back and the type is left alone; otherwise the saved type is applied.
                // For example, with the saved text empty and m_ButtonType still at Abort, the
                // button gets ButtonCancelType Abort and its text is not touched.
                if (m_ManualInputStr != string.Empty)
                {
                    ControlCancel.Text = m_ManualInputStr;
                }
                else
                {
                    ControlCancel.ButtonCancelType = m_ButtonType;
                }
            }
            //点名
            ControlPointName.ChangeInit();
            //観測回数
            ControlAverageCount.ChangeInit();
            //目標高
            ControlTargetHeight.ChangeInit();
            //追加銘板番号1
            ControlTargetNo1.ChangeInit();
            //追加銘板番号2
            ControlTargetNo2.ChangeInit();
            //Traking
            ControlTracking.Enabled = true;
            //Menu
            MenuChangeInit();
            
        }

        /// <summary>
        /// Menuの表示/非表示状態にをセットし、有効/無効を切り替える
        /// </summary>
        private void MenuChangeDisable()
        {
            // The previous snapshot is restored first, so a second lock in a row, such as
            // WarningMessage after StartMsr, records the items' real states rather than the
            // all-false states left by the first lock. The snapshot follows menu order so that
            // MenuChangeInit can match it by index. ControlMenu must be set here, since MenuItems
            // is read directly.
            MenuChangeInit();
            m_ListEnabled.Clear();
            foreach (System.Windows.Forms.MenuItem menuItem in ControlMenu.MenuItems)
            {
                m_ListEnabled.Add(menuItem.Enabled);
            }
            // Disabling is a second pass that runs only after every item's state has been saved.
            foreach (System.Windows.Forms.MenuItem menuItem in ControlMenu.MenuItems)
            {
                menuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Menuの表示/非表示状態を元にもどす
        /// </summary>
        private void MenuChangeInit()
        {
            // Each saved flag goes back to the item at the same index. An index past the current
            // item count is skipped, so a menu that has lost items since the snapshot does not
            // throw. With an empty snapshot the loop reads nothing, so ControlMenu may then be
            // null.
            for (int index = 0; index < m_ListEnabled.Count; index++)
            {
                if (0 <= index && index < ControlMenu.MenuItems.Count)
                {
                    ControlMenu.MenuItems[index].Enabled = m_ListEnabled[index];
                }
            }
            // Clearing makes the snapshot single-use: a second restore without a new lock changes
            // nothing, and items beyond the saved count keep whatever state they have.
            m_ListEnabled.Clear();
        }

        /// <summary>
        /// 観測開始時のストレッチ操作
        /// </summary>
        /// <param name="averageCount">平均回数</param>
        public void StartMsr(int averageCount)
        {
            //回転角
            ControlAngle.ChangeDisable();
            //地図
            ControlMap.ChangeDisable();
            //心得
            ControlPreMeasure.ChangeDisable();
            //自動計算
            ControlSetup.ChangeDisable();
            //後視設定
            ControlStationSetup.ChangeDisable();
            //観測ボタンのテキスト
            string text = string.Empty;
            // Chooses the label for the measure button, which this method relabels but does not
            // disable. An averageCount of 3 gives View_Abort and 0 gives View_Stop; any non-zero
            // value, negative included, takes the View_Abort branch.
            if (averageCount != 0)
            {
                text = Properties.Resources.View_Abort;
            }
            else
            {
                text = Properties.Resources.View_Stop;
            }
            // ControlMeasure.Text stores the text and pushes it to the wrapped button and picture
            // box, whichever are attached.
            ControlMeasure.Text = text;
            //観測ボタンのアイコン
            if (m_MsrButtonIcon)
            {
                // Only the stop icon is set here, and SetMeasureButtonIcon in EndMsr or Initialize
                // replaces it later. When MsrButtonIcon is false, the existing icon is left as it
                // is.
                ControlMeasure.Icon = AppResources.LoadIcon(IconType.Stop);
            }

            //完了ボタン
            ControlOK.ChangeDisable();
            //キャンセルボタン
            m_ManualInputStr = ControlCancel.Text;
            // The text saved on the line above is taken before the type is switched to Abort, so
            // EndMsr can write that text back. Each StartMsr overwrites the previously saved text.
            // If that text is empty, EndMsr falls back to the type captured by
            // InitializeCancelButtonData.
            ControlCancel.ButtonCancelType = UIParts.ButtonCancelType.Abort;
            //点名
            ControlPointName.ChangeDisable();
            //観測回数
            ControlAverageCount.ChangeDisable();
            //目標高
            ControlTargetHeight.ChangeDisable();
            //追加銘板番号1
            ControlTargetNo1.ChangeDisable();
            //追加銘板番号2
            ControlTargetNo2.ChangeDisable();
            //Traking
            ControlTracking.Enabled = false;
            //Menu
            MenuChangeDisable();
        }

        /// <summary>
        /// 観測終了時のストレッチ操作
        /// </summary>
        /// <param name="data">ターゲット設定データ</param>
        /// <param name="buttonOK">OK ボタンインスタンス</param>
        public void EndMsr(TargetSetData data, UIParts.ButtonOKLap buttonOK)
        {
            //回転角
            ControlAngle.ChangeInit();
            //地図
            ControlMap.ChangeInit();
            //心得
            ControlPreMeasure.ChangeInit();
            //自動計算
            ControlSetup.ChangeInit();
            //後視設定
            ControlStationSetup.ChangeInit();
            //観測
            ControlMeasure.ChangeInit();
            //観測ボタンのテキスト
            ControlMeasure.Text = Properties.Resources.View_Measure;
            //観測ボタンのアイコン
            SetMeasureButtonIcon(data);

            //完了ボタン
            ControlOK.ControlBtn.Enabled = ControlOK_AfterMsr.Enabled;
            // The OK button's live control takes the Enabled and Visible values stored in
            // ControlOK_AfterMsr, whereas Initialize uses ControlOK's own stored Enabled.
            // ControlOK's stored flags are not changed, so a later Initialize returns to them.
            // ControlOK.ControlBtn must be non-null here and in Initialize.
            ControlOK.ControlBtn.Visible = ControlOK_AfterMsr.Visible;
            //表示
            ControlView.ChangeInit();
            //キャンセルボタン
            if (m_ManualInputStr != string.Empty)
            {
                // Uses the same rule as Initialize but applies it whether or not the button is
                // visible: a non-empty saved text wins, otherwise the saved type is used.
                // ControlCancel must be assigned.
                ControlCancel.Text = m_ManualInputStr;
            }
            else
            {
                ControlCancel.ButtonCancelType = m_ButtonType;
            }
            //点名
            ControlPointName.ChangeInit();
            //観測回数
            ControlAverageCount.ChangeInit();
            //目標高
            ControlTargetHeight.ChangeInit();
            //追加銘板番号1
            ControlTargetNo1.ChangeInit();
            //追加銘板番号2
            ControlTargetNo2.ChangeInit();
            //Traking
            ControlTracking.Enabled = true;
            //Menu
            MenuChangeInit();
        }

        /// <summary>
        /// 観測ボタン作成・設定　地形・ポイントトリム未実装対応のため、
        /// SetMeasureButtonIcon からメソッド作成
        /// </summary>
        /// <param name="data">観測対象固有情報</param>
        public void SetMeasureButtonIcon(TargetSetData data)
        {
            // The icon starts as null. When MsrButtonIcon is false, or the target kind is neither
            // Prism nor DirectReflection, the measure button ends up with no icon instead of
            // keeping the stop icon from StartMsr. data is read only when MsrButtonIcon is true.
            System.Drawing.Icon icon = null;
            if (m_MsrButtonIcon)
            {
                switch (data.TargetKind)
                {
                    case Common.MeasureTarget.Prism:
                        icon = AppResources.LoadIcon(IconType.MsrPrism);
                        break;

                    case Common.MeasureTarget.DirectReflection:
                        icon = AppResources.LoadIcon(IconType.MsrNonPrism);
                        break;
                }
            }
            // ControlButton.Icon pushes the value to whichever of the wrapped button and picture
            // box are present. ControlMeasure.ChangeInit restores only Enabled, so Initialize and
            // EndMsr set the text and call this method separately.
            ControlMeasure.Icon = icon;
        }

        /// <summary>
        /// 警告メッセージを表示する際の処理。
        /// </summary>
        public void WarningMessage()
        {
            //回転角
            ControlAngle.ChangeDisable();
            //地図
            ControlMap.ChangeDisable();
            //心得
            ControlPreMeasure.ChangeDisable();
            //自動計算
            ControlSetup.ChangeDisable();
            //後視設定
            ControlStationSetup.ChangeDisable();
            //完了ボタン
            ControlOK.ChangeDisable();

            //観測ボタンが見えていて有効な場合、無効にする。
            ControlMeasure.ChangeDisable();
            //表示
            ControlView.ChangeDisable();
            //点名
            ControlPointName.ChangeDisable();
            //観測回数
            ControlAverageCount.ChangeDisable();
            //目標高
            ControlTargetHeight.ChangeDisable();
            //追加銘板番号1
            ControlTargetNo1.ChangeDisable();
            //追加銘板番号2
            ControlTargetNo2.ChangeDisable();

            //Menu
            MenuChangeDisable();
        }

        /// <summary>
        /// ControlMeasureボタンのEnabled,VisibleイベントハンドラーにButtonMsrEnableVisibleChangedメソッドを登録。
        /// </summary>
        /// <param name="func"></param>
        internal void ButtonMsrEnableVisibleChanged(EventHandler func)
        {
            // A null handler is ignored. Each delegate gets the handler only if it has no
            // subscriber yet, so once a handler is attached, later calls add nothing to that
            // delegate. The handlers fire only from ControlButton's Enabled and Visible setters.
            // ChangeInit, ChangeDisable and SetEnabled write the wrapped controls directly and
            // raise nothing.
            if (func != null)
            {
                if (m_ControlMeasure.EnabledChanged == null)
                {
                    m_ControlMeasure.EnabledChanged += func;
                }
                if (m_ControlMeasure.VisibleChanged == null)
                {
                    m_ControlMeasure.VisibleChanged += func;
                }
            }
        }

        /// <summary>
        /// 保持しているコントロールの破棄
        /// </summary>
        public void Dispose()
        {
            // Each wrapper is disposed and its field set to null, so a second call skips it.
            // Afterwards the accessors return null, and Initialize, StartMsr, EndMsr or
            // WarningMessage would then throw a NullReferenceException.
            if (m_ControlTargetHeight != null)
            {
                m_ControlTargetHeight.Dispose();
                m_ControlTargetHeight = null;
            }
            if (m_ControlTargetHeightLabel != null)
            {
                m_ControlTargetHeightLabel.Dispose();
                m_ControlTargetHeightLabel = null;
            }
            if (m_ControlAverageCount != null)
            {
                m_ControlAverageCount.Dispose();
                m_ControlAverageCount = null;
            }
            if (m_ControlAverageCountLabel != null)
            {
                m_ControlAverageCountLabel.Dispose();
                m_ControlAverageCountLabel = null;
            }
            if (m_ControlPointName != null)
            {
                m_ControlPointName.Dispose();
                m_ControlPointName = null;
            }
            if (m_ControlPointNameLabel != null)
            {
                m_ControlPointNameLabel.Dispose();
                m_ControlPointNameLabel = null;
            }
            if (m_ControlMeasure != null)
            {
                m_ControlMeasure.Dispose();
                m_ControlMeasure = null;
            }
            if (m_ControlStationSetup != null)
            {
                m_ControlStationSetup.Dispose();
                m_ControlStationSetup = null;
            }
            if (m_ControlMap != null)
            {
                m_ControlMap.Dispose();
                m_ControlMap = null;
            }
            if (m_ControlPreMeasure != null)
            {
                m_ControlPreMeasure.Dispose();
                m_ControlPreMeasure = null;
            }
            if (m_ControlAngle != null)
            {
                m_ControlAngle.Dispose();
                m_ControlAngle = null;
            }
            if (m_ControlSetup != null)
            {
                m_ControlSetup.Dispose();
                m_ControlSetup = null;
            }
            if (m_ControlOK != null)
            {
                m_ControlOK.Dispose();
                m_ControlOK = null;
            }
            if (m_ControlOK_AfterMsr != null)
            {
                m_ControlOK_AfterMsr.Dispose();
                m_ControlOK_AfterMsr = null;
            }
            if (m_ControlCancel != null)
            {
                // Only the reference to the cancel button is dropped; the button itself is not
                // disposed here.
                m_ControlCancel = null;
            }
            if (m_ControlTargetNo1 != null)
            {
                m_ControlTargetNo1.Dispose();
                m_ControlTargetNo1 = null;
            }
            if (m_ControlTargetNo2 != null)
            {
                m_ControlTargetNo2.Dispose();
                m_ControlTargetNo2 = null;
            }
            if (m_ControlView != null)
            {
                // m_ControlView goes through Disopse, which calls the BaseButton Dispose and then
                // disposes the wrapped button, picture box and icon. The other ControlButton
                // fields call the Dispose inherited from UIParts.BaseButton.
                m_ControlView.Disopse();
                m_ControlView = null;
            }
            if (m_ControlMenu != null)
            {
                // The context menu assigned through ControlMenu is disposed here as well, so the
                // caller cannot use it afterwards.
                m_ControlMenu.Dispose();
                m_ControlMenu = null;
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 追加画面パラメータ
        /// 追加画面を開いた際、DataMdlの値を追加画面に渡す。
        /// </summary>
        public TargetSetData DataMdl
        {
            // No method in this class reads or writes DataMdl or DataCtrl, and both start as null.
            get;
            set;
        }
        /// <summary>
        ///  追加画面より取得する値
        /// </summary>
        public TargetSetData DataCtrl
        {
            get;
            set;
        }

        /// <summary>
        /// 観測ボタンアイコン
        /// </summary>
        private bool m_MsrButtonIcon = true;
        /// <summary>
        /// MsrButtonIcon Accessor
        /// </summary>
        public bool MsrButtonIcon
        {
            // Read by StartMsr and SetMeasureButtonIcon; defaults to true. Changing it does not
            // refresh the current icon until SetMeasureButtonIcon runs again.
            get { return m_MsrButtonIcon; }
            set { m_MsrButtonIcon = value; }
        }

        /// <summary>
        /// 目標高
        /// </summary>
        private ControlDistance m_ControlTargetHeight = new ControlDistance();
        /// <summary>
        /// ControlTargetHeight Accessor
        /// </summary>
        public ControlDistance ControlTargetHeight
        {
            // The wrapper objects are created with this class and live until Dispose. Callers
            // attach the real controls through each wrapper's Control property.
            get { return m_ControlTargetHeight; }
        }

        /// <summary>
        /// The label wrappers are plain ControlBase objects. Initialize, StartMsr, EndMsr and
        /// WarningMessage never touch them; only Dispose does.
        /// </summary>
        private ControlBase m_ControlTargetHeightLabel = new ControlBase();
        /// <summary>
        /// TargetHeightLabel Accessor
        /// </summary>
        public ControlBase ControlTargetHeightLabel
        {
            get { return m_ControlTargetHeightLabel; }
        }

        /// <summary>
        /// 観測回数
        /// </summary>
        private ControlInt m_ControlAverageCount = new ControlInt();
        /// <summary>
        /// ControlAverageCount Accessor
        /// </summary>
        public ControlInt ControlAverageCount
        {
            get { return m_ControlAverageCount; }
        }

        private ControlBase m_ControlAverageCountLabel = new ControlBase();
        /// <summary>
        /// ControlAverageCountLabel Accessor
        /// </summary>
        public ControlBase ControlAverageCountLabel
        {
            get { return m_ControlAverageCountLabel; }
        }

        /// <summary>
        /// 点名
        /// </summary>
        private ControlString m_ControlPointName = new ControlString();
        /// <summary>
        /// ControlPointName Accessor
        /// </summary>
        public ControlString ControlPointName
        {
            get { return m_ControlPointName; }
        }

        private ControlBase m_ControlPointNameLabel = new ControlBase();
        /// <summary>
        /// PointNameLabel Accessor
        /// </summary>
        public ControlBase ControlPointNameLabel
        {
            get { return m_ControlPointNameLabel; }
        }

        /// <summary>
        /// 観測
        /// </summary>
        private ControlButton m_ControlMeasure = new ControlButton();
        /// <summary>
        /// ControlMeasure Accessor
        /// </summary>
        public ControlButton ControlMeasure
        {
            // This is the button whose text, icon and change handlers the outer methods manage.
            // StartMsr leaves it enabled, and WarningMessage disables it.
            get { return m_ControlMeasure; }
        }

        /// <summary>
        /// 後視設定
        /// </summary>
        private ControlButton m_ControlStationSetup = new ControlButton();
        /// <summary>
        /// ControlStationSetup Accessor
        /// </summary>
        public ControlButton ControlStationSetup
        {
            get { return m_ControlStationSetup; }
        }

        /// <summary>
        /// 地図
        /// </summary>
        private ControlButton m_ControlMap = new ControlButton();
        /// <summary>
        /// ControlMap Accessor
        /// </summary>
        public ControlButton ControlMap
        {
            get { return m_ControlMap; }
        }

        /// <summary>
        /// 心得
        /// </summary>
        private ControlButton m_ControlPreMeasure = new ControlButton();
        /// <summary>
        /// ControlPreMeasure Accessor
        /// </summary>
        public ControlButton ControlPreMeasure
        {
            get { return m_ControlPreMeasure; }
        }

        /// <summary>
        /// 回転角
        /// </summary>
        private ControlButton m_ControlAngle = new ControlButton();
        /// <summary>
        /// ControlAngle Accessor
        /// </summary>
        public ControlButton ControlAngle
        {
            get { return m_ControlAngle; }
        }
        
        /// <summary>
        /// 自動計算
        /// </summary>
        private ControlButton m_ControlSetup = new ControlButton();
        /// <summary>
        /// ControlSetup Accessor
        /// </summary>
        public ControlButton ControlSetup
        {
            get { return m_ControlSetup; }
        }

        /// <summary>
        /// 完了
        /// </summary>
        private ControlButton m_ControlOK = new ControlButton();
        /// <summary>
        /// ControlOK
        /// </summary>
        public ControlButton ControlOK
        {
            // Initialize copies this wrapper's stored Enabled onto ControlBtn, while EndMsr uses
            // ControlOK_AfterMsr's flags. StartMsr and WarningMessage disable it.
            get { return m_ControlOK; }
        }

        /// <summary>
        /// 観測後の 完了
        /// </summary>
        private ControlButton m_ControlOK_AfterMsr = new ControlButton();
        /// <summary>
        /// ControlOK_AfterMsr
        /// </summary>
        public ControlButton ControlOK_AfterMsr
        {
            // EndMsr reads only this wrapper's stored Enabled and Visible values; any controls
            // attached to it are otherwise touched only by Dispose.
            get { return m_ControlOK_AfterMsr; }
        }
        /// <summary>
        /// キャンセル
        /// </summary>
        internal UIParts.ButtonCancelLap ControlCancel
        {
            // There is no default, so ControlCancel is null until assigned.
            // InitializeCancelButtonData, StartMsr, EndMsr and Initialize with visible true all
            // read it.
            get { return m_ControlCancel; }
            set { m_ControlCancel = value; }
        }

        /// <summary>
        /// 追加銘板番号1
        /// </summary>
        private ControlButton m_ControlTargetNo1 = new ControlButton();
        /// <summary>
        /// ControlTargetNo1
        /// </summary>
        public ControlButton ControlTargetNo1
        {
            get { return m_ControlTargetNo1; }
        }

        /// <summary>
        /// 追加銘板番号2
        /// </summary>
        private ControlButton m_ControlTargetNo2 = new ControlButton();
        /// <summary>
        /// ControlTargetNo2
        /// </summary>
        public ControlButton ControlTargetNo2
        {
            get { return m_ControlTargetNo2; }
        }

        /// <summary>
        /// Menu
        /// </summary>
        public System.Windows.Forms.ContextMenu ControlMenu
        {
            // The getter is private, so outside code can only assign the menu; only this class
            // reads it, to take and restore the snapshot.
            private get { return m_ControlMenu; }
            set { m_ControlMenu = value; }
        }

        /// <summary>
        /// Tracking
        /// </summary>
        private System.Windows.Forms.CheckBox m_ControlTracking = new System.Windows.Forms.CheckBox();
        /// <summary>
        /// Tracking
        /// </summary>
        public System.Windows.Forms.CheckBox ControlTracking
        {
            // The Tracking check box is used directly rather than through a wrapper. Initialize
            // and EndMsr enable it, StartMsr disables it, and WarningMessage leaves it alone. It
            // can be replaced through the setter, and Dispose does not release it.
            get { return m_ControlTracking; }
            set { m_ControlTracking = value; }
        }

        /// <summary>
        /// 表示設定
        /// </summary>
        private ControlButton m_ControlView = new ControlButton();
        /// <summary>
        /// ControlView Accessor
        /// </summary>
        public ControlButton ControlView
        {
            // StartMsr does not touch the view button, while WarningMessage disables it and
            // Initialize and EndMsr re-enable it from its stored flag.
            get { return m_ControlView; }
        }

        /// <summary>
        /// 画面Type
        /// </summary>
        public ViewType Type
        {
            // Stored for callers; no method in this class reads it.
            get { return m_Type; }
            set { m_Type = value; }
        }
        /// <summary>
        /// 画面Type
        /// </summary>
        private ViewType m_Type;

        /// <summary>
        /// 画面Type
        /// </summary>
        public enum ViewType
        {
            BasicMeasure = 0,
            Angle = 1,
            Stakeout = 2,
            Application = 3,
            Tsuikai = 4
        } 
        #endregion


        #region クラス

        /// <summary>
        /// Holds the wanted Visible and Enabled values for one WinForms control, both true by
        /// default, and mirrors each assignment to the control when one is attached. Assigning a
        /// control does not push the stored values to it; that happens at the next setter call or
        /// ChangeInit. ChangeDisable acts only on the live control, so the stored values keep
        /// describing the resting state.
        /// </summary>
        public class ControlBase
        {
            private System.Windows.Forms.Control m_Instance;
            /// <summary>
            /// Visible Toggle
            /// </summary>
            public bool Visible
            {
                get
                {
                    return m_Visible;
                }
                set
                {
                    // The value is kept even with no control attached, so it still applies once a
                    // control is assigned and ChangeInit runs.
                    m_Visible = value;
                    if (m_Instance != null)
                    {
                        m_Instance.Visible = value;
                    }
                }
            }
            /// <summary>
            /// Enabled Toggle
            /// </summary>
            public bool Enabled
            {
                get
                {
                    return m_Enabled;
                }
                set
                {
                    m_Enabled = value;
                    if (m_Instance != null)
                    {
                        m_Instance.Enabled = value;
                    }
                }
            }
            /// <summary>
            /// インスタンス取得
            /// </summary>
            public System.Windows.Forms.Control Control
            {
                get
                {
                    return m_Instance;
                }
                set
                {
                    m_Instance = value;
                }
            }
            /// <summary>
            /// 初期化
            /// </summary>
            internal void ChangeInit()
            {
                if (m_Instance != null)
                {
                    // Visible is always written, but Enabled is written only when it differs from
                    // the live control's state.
                    m_Instance.Visible = this.Visible;
                    if (m_Instance.Enabled != this.Enabled)
                    {
                        m_Instance.Enabled = this.Enabled;
                    }
                }
            }
            /// <summary>
            /// 観測中
            /// </summary>
            internal void ChangeDisable()
            {
                if (m_Instance != null)
                {
                    // Only the live control is disabled. m_Enabled is left alone, so the next
                    // ChangeInit returns the control to its stored state. Invalidate asks WinForms
                    // to repaint the control so the disabled look shows.
                    m_Instance.Enabled = false;
                    m_Instance.Invalidate();
                }
            }

            /// <summary>
            /// Both values default to true, so a control attached without any setter call comes
            /// back visible and enabled on ChangeInit.
            /// </summary>
            private bool m_Visible = true;
            private bool m_Enabled = true;

            public void Dispose()
            {
                // this.Control here is ControlBase's own property. The subclasses also set it from
                // their Control setters, so the typed combo box they wrap is disposed through it.
                // The field is nulled so a repeated call does nothing.
                if (this.Control != null)
                {
                    this.Control.Dispose();
                    this.Control = null;
                }
            }
        }

        /// <summary>
        /// Adds a ComboBoxDistance-typed Control, a Data value with a change notification, a
        /// read-only mode, and stack load and save on top of ControlBase. Its members hide the base
        /// ones rather than override them, so the version that runs depends on the declared type of
        /// the reference. ViewMsrControl holds this wrapper as ControlDistance.
        /// </summary>
        public class ControlDistance : ControlBase
        {
            private UIParts.ComboBoxDistance m_Instance;
            private bool m_ReadOnly;
            /// <summary>
            /// Data Changed
            /// </summary>
            public event EventHandler DataChaged;
            /// <summary>
            /// Data Toggle
            /// </summary>
            public Common.Distance Data
            {
                // With no combo box attached, the getter returns Common.Distance.DataEmpty.
                get
                {
                    if (m_Instance != null)
                    {
                        return m_Instance.Data;
                    }
                    return Common.Distance.DataEmpty;
                }
                set
                {
                    // With no combo box, the assignment is dropped and DataChaged is not raised.
                    // With one, the handlers run after the combo box already holds the new value.
                    if (m_Instance != null)
                    {
                        m_Instance.Data = value;
                        if (DataChaged != null)
                        {
                            DataChaged(this, EventArgs.Empty);
                        }
                    }
                }
            }
            /// <summary>
            /// インスタンス設定
            /// </summary>
            public new UIParts.ComboBoxDistance Control
            {
                get
                {
                    return m_Instance;
                }
                set
                {
                    // Both fields are set, so ControlBase's Visible, Enabled, ChangeDisable and
                    // Dispose reach the same combo box as the members here.
                    m_Instance = value;
                    base.Control = value;
                }
            }

            /// <summary>
            /// ReadOnly Toggle
            /// 記事データ供覧対応
            /// </summary>
            public bool ReadOnly
            {
                get
                {
                    return m_ReadOnly;
                }
                set
                {
                    // The flag is kept even with no combo box, but it reaches the combo box only
                    // at assignment time; attaching a control later does not apply it.
                    m_ReadOnly = value;
                    if (this.Control != null)
                    {
                        this.Control.ReadOnly = value;
                    }
                }
            }

            /// <summary>
            /// BaseComboBoxのVisibleプロパティ
            /// </summary>
            new public bool Visible
            {
                get
                {
                    return base.Visible;
                }
                set
                {
                    // base.Visible stores the flag and writes it to the control held by
                    // ControlBase, which is the same combo box when it was attached through this
                    // class; the typed write repeats it.
                    base.Visible = value;
                    if (this.Control != null)
                    {
                        this.Control.Visible = value;
                    }
                }
            }

            /// <summary>
            /// スタックからデータ読込
            /// </summary>
            public void ReadStack()
            {
                if (m_Instance != null)
                {
                    // Loading is handed to the combo box's ReadStack_Height, and nothing happens
                    // when no combo box is attached.
                    m_Instance.ReadStack_Height((Common.Distance)0.0);
                }
            }
            /// <summary>
            /// スタックへデータ書込
            /// </summary>
            public void WriteStack()
            {
                if (m_Instance != null)
                {
                    // Like ReadStack, this does nothing when no combo box is attached.
                    m_Instance.WriteStack();
                }
            }

            /// <summary>
            /// This declaration hides ControlBase.ChangeInit and applies the same logic to the
            /// typed field. The outer class holds ControlTargetHeight as ControlDistance, so this
            /// is the version Initialize and EndMsr call.
            /// </summary>
            internal void ChangeInit()
            {
                if (m_Instance != null)
                {
                    m_Instance.Visible = this.Visible;
                    if (m_Instance.Enabled != this.Enabled)
                    {
                        m_Instance.Enabled = this.Enabled;
                    }
                }
            }

        }

        /// <summary>
        /// Wraps a ComboBoxInt in the same way. Data reads and writes the combo box directly, so
        /// Control must be assigned before Data is used.
        /// </summary>
        public class ControlInt : ControlBase
        {
            private UIParts.ComboBoxInt m_Instance;
            /// <summary>
            /// Data Toggle
            /// </summary>
            public int Data
            {
                get
                {
                    return m_Instance.Data;
                }
                set
                {
                    m_Instance.Data = value;
                }
            }
            /// <summary>
            /// インスタンス設定
            /// </summary>
            public new UIParts.ComboBoxInt Control
            {
                get
                {
                    return m_Instance;
                }
                set
                {
                    m_Instance = value;
                    base.Control = value;
                }

            }

            /// <summary>
            /// BaseComboBoxのVisibleプロパティ
            /// 記事データ供覧対応
            /// </summary>
            new public bool Visible
            {
                get
                {
                    return base.Visible;
                }
                set
                {
                    base.Visible = value;
                    if (this.Control != null)
                    {
                        this.Control.Visible = value;
                    }
                }
            }

            /// <summary>
            /// スタックからデータ読込
            /// </summary>
            public void ReadStack()
            {
                if (m_Instance != null)
                {
                    // The stack is chosen by the index that TargetSetReg.GetCurrentIndex returns.
                    // Index 0 reads TargetSetDataEditControl.StackAverage1, and any other index,
                    // such as 1 or 2, reads StackAverage2.
                    if (TargetSetReg.GetCurrentIndex() == 0)
                    {
                        m_Instance.ReadStack(TargetSetDataEditControl.StackAverage1, 1);
                    }
                    else
                    {
                        m_Instance.ReadStack(TargetSetDataEditControl.StackAverage2, 1);
                    }
                }
            }
            /// <summary>
            /// スタックへデータ書込
            /// </summary>
            public void WriteStack()
            {
                if (m_Instance != null)
                {
                    m_Instance.WriteStack();
                }
            }
            /// <summary>
            /// Hides ControlBase.ChangeInit in the same way as ControlDistance does.
            /// ControlAverageCount is held as ControlInt, so this version runs.
            /// </summary>
            internal void ChangeInit()
            {
                if (m_Instance != null)
                {
                    m_Instance.Visible = this.Visible;
                    if (m_Instance.Enabled != this.Enabled)
                    {
                        m_Instance.Enabled = this.Enabled;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a ComboBoxString. Text, like ControlInt.Data, uses the combo box directly, so
        /// Control must be attached first. Setting Text raises TextChaged after the combo box holds
        /// the new text.
        /// </summary>
        public class ControlString : ControlBase
        {
            private UIParts.ComboBoxString m_Instance;
            private bool m_ReadOnly;
            /// <summary>
            /// Text Changed
            /// </summary>
            public event EventHandler TextChaged;
            /// <summary>
            /// Text Toggle
            /// </summary>
            public string Text
            {
                get
                {
                    return m_Instance.Text;
                }
                set
                {
                    m_Instance.Text = value;
                    if (TextChaged != null)
                    {
                        this.TextChaged(this, EventArgs.Empty);
                    }
                }
            }
            /// <summary>
            /// インスタンス設定
            /// </summary>
            public new UIParts.ComboBoxString Control
            {
                get
                {
                    return m_Instance;
                }
                set
                {
                    m_Instance = value;
                    base.Control = value;
                }
            }

            /// <summary>
            /// ReadOnly Toggle
            /// 記事データ供覧対応
            /// </summary>
            public bool ReadOnly
            {
                get
                {
                    return m_ReadOnly;
                }
                set
                {
                    m_ReadOnly = value;
                    if (this.Control != null)
                    {
                        this.Control.ReadOnly = value;
                    }
                }
            }

            /// <summary>
            /// BaseComboBoxのVisibleプロパティ
            /// </summary>
            new public bool Visible
            {
                get
                {
                    return base.Visible;
                }
                set
                {
                    base.Visible = value;
                    if (this.Control != null)
                    {
                        this.Control.Visible = value;
                    }
                }
            }

            /// <summary>
            /// スタックからデータ読込
            /// </summary>
            public void ReadStack()
            {
                if (m_Instance != null)
                {
                    // Reads the stack under the fixed name and argument passed here; nothing
                    // happens when no combo box is attached.
                    m_Instance.ReadStack("RegKeyInputPointName", "1");
                }
            }
            /// <summary>
            /// スタックへデータ書込
            /// </summary>
            public void WriteStack()
            {
                if (m_Instance != null)
                {
                    m_Instance.WriteStack();
                }
            }
            internal void ChangeInit()
            {
                if (m_Instance != null)
                {
                    m_Instance.Visible = this.Visible;
                    if (m_Instance.Enabled != this.Enabled)
                    {
                        m_Instance.Enabled = this.Enabled;
                    }
                }
            }
        }

        /// <summary>
        /// Derives from UIParts.BaseButton but serves as a front for up to two real controls, a
        /// BaseButton and a BasePictureBox, either of which may be null. Each setter stores its
        /// value and pushes it to whichever control is present. The stored Enabled and Visible
        /// default to true, and only their setters raise the EnabledChanged and VisibleChanged
        /// delegates.
        /// </summary>
        public class ControlButton : UIParts.BaseButton
        {
            private UIParts.BaseButton m_InstanceBtn;
            private UIParts.BasePictureBox m_InstancePic;
            private System.Drawing.Icon m_Icon;

            private UIParts.ButtonType m_ButtonType;
            /// <summary>
            /// Instance Accessor
            /// </summary>
            public UIParts.BaseButton ControlBtn
            {
                get
                {
                    return m_InstanceBtn;
                }
                set
                {
                    m_InstanceBtn = value;
                }
            }
            /// <summary>
            /// Instance Accessor
            /// </summary>
            public UIParts.BasePictureBox ControlPic
            {
                get
                {
                    return m_InstancePic;
                }
                set
                {
                    m_InstancePic = value;
                }
            }
            /// <summary>
            /// Icon Toggle
            /// </summary>
            public System.Drawing.Icon Icon
            {
                get
                {
                    return m_Icon;
                }
                set
                {
                    // The icon is kept and passed to both controls. ButtonType and Pushed, by
                    // contrast, reach only the button.
                    m_Icon = value;
                    if (m_InstanceBtn != null)
                    {
                        m_InstanceBtn.Icon = value;
                    }
                    if (m_InstancePic != null)
                    {
                        m_InstancePic.Icon = value;
                    }
                }
            }

            private string m_Text = string.Empty;
            /// <summary>
            /// Text Toggle
            /// </summary>
            public string Text
            {
                get
                {
                    return m_Text;
                }
                set
                {
                    m_Text = value;
                    if (m_InstanceBtn != null)
                    {
                        m_InstanceBtn.Text = value;
                    }
                    if (m_InstancePic != null)
                    {
                        m_InstancePic.Text = value;
                    }
                }
            }

            private bool m_Enabled = true;
            /// <summary>
            /// Enabled Toggle
            /// </summary>
            public bool Enabled
            {
                get
                {
                    return m_Enabled;
                }
                set
                {
                    m_Enabled = value;
                    if (m_InstanceBtn != null)
                    {
                        m_InstanceBtn.Enabled = value;
                    }
                    if (m_InstancePic != null)
                    {
                        m_InstancePic.Enabled = value;
                    }
                    // Handlers run on every assignment, even when the value does not change, and
                    // only after both controls have been updated.
                    if (this.EnabledChanged != null)
                    {
                        this.EnabledChanged(this, EventArgs.Empty);
                    }
                }
            }

            private bool m_Visible = true;
            /// <summary>
            /// Visible Toggle
            /// </summary>
            public bool Visible
            {
                get
                {
                    return m_Visible;
                }
                set
                {
                    m_Visible = value;
                    if (m_InstanceBtn != null)
                    {
                        m_InstanceBtn.Visible = value;
                    }
                    if (m_InstancePic != null)
                    {
                        m_InstancePic.Visible = value;
                    }
                    if (this.VisibleChanged != null)
                    {
                        this.VisibleChanged(this, EventArgs.Empty);
                    }
                }
            }

            /// <summary>
            /// ButtonType Accessor
            /// </summary>
            public UIParts.ButtonType ButtonType
            {
                get
                {
                    return m_ButtonType;
                }
                set
                {
                    m_ButtonType = value;
                    if (m_InstanceBtn != null)
                    {
                        m_InstanceBtn.ButtonType = value;
                    }
                }
            }

            /// <summary>
            /// Pushed starts as true and, like ButtonType, is passed only to the button.
            /// </summary>
            private bool m_Pushed = true;
            /// <summary>
            /// Pushed Toggle
            /// </summary>
            public bool Pushed
            {
                get
                {
                    return m_Pushed;
                }
                set
                {
                    m_Pushed = value;
                    if (m_InstanceBtn != null)
                    {
                        m_InstanceBtn.Pushed = value;
                    }
                }
            }

            /// <summary>
            /// These are plain internal delegate fields rather than events, so ViewMsrControl can
            /// test them against null before subscribing.
            /// </summary>
            internal EventHandler EnabledChanged;
            internal EventHandler VisibleChanged;

            /// <summary>
            /// 初期化
            /// </summary>
            internal void ChangeInit()
            {
                // Restores only Enabled from the stored flag; Visible, text and icon are left as
                // they are, unlike ControlBase.ChangeInit, which also restores Visible. Each
                // control is written only when its state differs.
                if (m_InstanceBtn != null)
                {
                    if (m_InstanceBtn.Enabled != this.Enabled)
                    {
                        m_InstanceBtn.Enabled = this.Enabled;
                    }
                }
                if (m_InstancePic != null)
                {
                    if (m_InstancePic.Enabled != this.Enabled)
                    {
                        m_InstancePic.Enabled = this.Enabled;
                    }
                }
            }
            /// <summary>
            /// 観測中
            /// </summary>
            internal void ChangeDisable()
            {
                if (m_InstanceBtn != null)
                {
                    // Only the live controls are disabled, and only when they are enabled.
                    // m_Enabled and the change delegates are untouched, so ChangeInit can bring
                    // back the stored state and no handler fires.
                    if (m_InstanceBtn.Enabled)
                    {
                        m_InstanceBtn.Enabled = false;
                    }
                }
                if (m_InstancePic != null)
                {
                    if (m_InstancePic.Enabled)
                    {
                        m_InstancePic.Enabled = false;
                    }
                }
            }

            /// <summary>
            /// 操作制限
            /// </summary>
            public void SetEnabled(bool value, UIParts.ButtonOKLap buttonOK)
            {
                // Sets the live controls to value without updating m_Enabled or raising
                // EnabledChanged, so the next ChangeInit returns them to the stored flag.
                if (this.m_InstanceBtn != null)
                {
                    if (m_InstanceBtn.Enabled != value)
                    {
                        m_InstanceBtn.Enabled = value;
                    }
                }
                if (this.m_InstancePic != null)
                {
                    if (m_InstancePic.Enabled != value)
                    {
                        m_InstancePic.Enabled = value;
                    }
                }
            }

            public void Disopse()
            {
                // The inherited BaseButton is disposed first, then the wrapped controls and the
                // icon given to Icon. Each field is nulled so a repeated call skips it.
                base.Dispose();
                if (m_InstanceBtn != null)
                {
                    m_InstanceBtn.Dispose();
                    m_InstanceBtn = null;
                }
                if (m_InstancePic != null)
                {
                    m_InstancePic.Dispose();
                    m_InstancePic = null;
                }
                if (m_Icon != null)
                {
                    m_Icon.Dispose();
                    m_Icon = null;
                }
            }
        } 
        #endregion
    }
}

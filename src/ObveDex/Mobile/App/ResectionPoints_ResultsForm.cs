/*
 * Drives the result page of an instrument-station setup, for both the ResectionPoints and the X
 * setup types. On load and on return from the detail page, it recomputes the result, fills the
 * list view, draws the CAD view, fills the backsight combo box and selects a default entry.
 * Picking an entry in the combo box or tapping a matching CAD point or line goes through
 * EditEntity. EditEntity recolours the entities, sets the backsight angle and moves the
 * instrument-height icon. The OK button warns when the residual is over its threshold, can prompt
 * for instrument height and station name, and sends the resection. After a successful send it
 * writes a log record and closes all pages. The combo box index is used directly as an index into
 * ListEntity, so the two must stay in the same order.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    #region ResectionResultsの設定
    /// <summary>
    /// 器械点の標定結果フォームです。
    /// </summary>
    internal sealed class ResectionPoints_ResultsForm : BaseResultsForm
    {
        #region ボタン変数
        /// <summary>
        /// 完了ボタンのインスタンス
        /// </summary>
        private BaseButtonLap button_Complete;
        /// <summary>
        /// 詳細ボタンのインスタンス
        /// </summary>
        private BaseButton button_Detail;
        #endregion

        #region ウィジェット変数
        /// <summary>
        /// コンポーネントのコンテナ
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 基準杭名
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_BS;
        /// <summary>
        /// 基準杭名ラベル
        /// </summary>
        private System.Windows.Forms.Label label_BS;
        #endregion

        #region メンバー変数
        /// <summary>
        /// 後視観測の詳細画面フォーム
        /// </summary>
        private ResectionPoints_DetailForm m_Resection_Detail;
        /// <summary>
        /// 器械高表示用のCADオブジェクト
        /// </summary>
        private CadIconEntity m_CadIconEntity = null;
        /// <summary>
        /// OnActivedによる描画処理制御フラグ
        /// </summary>
        private bool m_OnActivatedFlag = true;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタを使用不可にします。
        /// </summary>
        private ResectionPoints_ResultsForm() : base()
        {
            // Builds only the designer controls, with no data, list setup or button mapping; being
            // private, it leaves the data overload as the only way to create the form.
            this.InitializeComponent();
        }

        /// <summary>
        /// 標定結果form生成
        /// </summary>
        /// <param name="data">形状計測データ</param>
        public ResectionPoints_ResultsForm(StationSetupData data)
            : base(data)
        {
            // InitializeComponent runs first because it wires button_First to button_Detail_Click
            // and adds the combo box that the later steps and handlers use.
            this.InitializeComponent();
            this.InitListView();

            //ボタンモード割り当て
            SetButtonInstance();
            //既知スタートの場合
            if (Data.StationSetupType == StationSetupType.X)
            {
                //詳細ボタン非表示
                button_Detail.Visible = false;
            }

        }
        #endregion

        #region SetButtonInstance

        /// <summary>
        /// プログラムボタン変数とUI変数の関連付けを行います。<para />
        /// プログラムボタン変数をUIボタン変数に関連付けを行います。
        /// </summary>
        private void SetButtonInstance()
        {
            // Gives the base form's generic buttons their roles here: the base OK button becomes
            // the complete button and button_First becomes the detail button, which X setups hide.
            button_Complete = base.ButtonOK;
            button_Detail = button_First;
        }

        #endregion

        #region UIパーツコールバック

        /// <summary>
        /// (フォーム)ユーザーがOKボタンを押した場合に発生します。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // Each designer-wired handler in this region only forwards to its Event_ method, where
            // the actual work and exception handling live.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// (フォーム)ユーザーがキャンセルボタンを押した場合に発生します。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// 詳細ボタンがクリックされたら発生します。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void button_Detail_Click(object sender, EventArgs e)
        {
            Event_ButtonDetail_Click(sender, e);
        }

        /// <summary>
        /// 基準杭コンボボックスの選択インデックス変更時に発生します。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void comboBox_BS_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxBS_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// 描画ウィジェットをタップしたときに発生するイベントです。
        /// </summary>
        /// <param name="sender">イベントの発生元（イベントを発生させたオブジェクト）</param>
        /// <param name="e">イベント発生時の情報</param>
        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            Event_RoadCadControl_SelectEntity(sender, e);
        }
        #endregion

        #region Face2ボタンは、存在していないため空処理
        /// <summary>
        /// InitializeComponent subscribes the three Face2 handlers to the form's Face2 events, and
        /// each of them does nothing.
        /// </summary>
        private void form_Face2ButtonOK_Click(object sender, EventArgs e)
        {
        }

        private void form_Face2ButtonF1_Click(object sender, EventArgs e)
        {
        }

        private void form_Face2ButtonMSR_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Disposeメソッド
        /// <summary>
        /// 後処理します。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose (disposing true); the
            // base cleanup runs in both cases.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResectionPoints_ResultsForm));
            this.comboBox_BS = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_BS = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            // 
            // roadCadControl
            // 
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_Detail_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_BS);
            this.panel_Top.Controls.Add(this.comboBox_BS);
            this.panel_Top.Controls.SetChildIndex(this.comboBox_BS, 0);
            this.panel_Top.Controls.SetChildIndex(this.label_BS, 0);
            this.panel_Top.Controls.SetChildIndex(this.listView, 0);
            // 
            // panel_Button
            // 
            resources.ApplyResources(this.panel_Button, "panel_Button");
            // 
            // comboBox_BS
            // 
            this.comboBox_BS.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_BS, "comboBox_BS");
            this.comboBox_BS.Name = "comboBox_BS";
            this.comboBox_BS.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_BS.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_BS.SelectedIndexChanged += new System.EventHandler(this.comboBox_BS_SelectedIndexChanged);
            // 
            // label_BS
            // 
            resources.ApplyResources(this.label_BS, "label_BS");
            this.label_BS.Name = "label_BS";
            // 
            // ResectionPoints_ResultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "ResectionPoints_ResultsForm";
            this.Face2ButtonMSRClick += new System.EventHandler(this.form_Face2ButtonMSR_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.Face2ButtonF1Click += new System.EventHandler(this.form_Face2ButtonF1_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.Face2ButtonOKClick += new System.EventHandler(this.form_Face2ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 自スケッチコールバック
        #region 完了ボタン
        /// <summary>
        /// 完了ボタンが選択した時のイベント処理です。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // Any exception from the check, the send or the close is shown in a message box, and
            // the page stays open.
            try
            {
                //残差が閾値を超えていた場合警告を表示する
                if (!IsWithinResectionDiff)
                {
                    // Any answer other than Yes ends the click before anything is sent, so the
                    // user can pick another backsight first.
                    DialogResult result = MesBox.Show(Resources.Mes_ResectionOver, MessageBoxIcon.Question);
                    if (result != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // CloseAll(true) runs only when Resection_SetStation reports true; a failed send
                // keeps this page open.
                if (Resection_SetStation())
                {
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Uses the combo box index directly as an index into ListEntity. With no valid selection,
        /// for example -1 on an empty combo box, it sends nothing and still returns true. Otherwise
        /// it runs these steps in order: completion message, optional height and name prompt,
        /// backsight angle from the selected raw data, resection send, and then both logs.
        /// </summary>
        private bool Resection_SetStation()
        {
            int index = comboBox_BS.SelectedIndex;
            if (0 <= index && index < ListEntity.Count)
            {
                StationSetupCompleteMessage();

                // instName stays empty when the setting is off or the prompt does not complete,
                // and the log then records an empty station name.
                string instName = string.Empty;
                StationSetupPrmIO prm = new StationSetupPrmIO();
                // The setup parameters are read again on each press, so a changed SaveInstCoord
                // setting applies to the next OK.
                prm.Read();
                // The bool result of SaveInstCoord is not checked, so the backsight and send steps
                // below run whether or not the prompt completed.
                if (prm.SaveInstCoord)
                {
                    //器械点名/器械高入力
                    this.SaveInstCoord(ref instName);
                }

                //後視設置
                Tools.SetAngleBS(ListEntity[index].TSRawData);

                //器械点標定計算、SetStation
                if (!Tools.Send_Resection_X(this.tsControl, ListEntity[index].TSRawData, index))
                {
                    // Returning false here skips both log writes and leaves the caller's page
                    // open.
                    return false;
                }
                
                //ログ出力
                this.Log_Resection_X(instName);

                // ターゲットセットログ
                TargetSetRegEx.LogOutTargetSet(this.Data.DataCenter);
            }
            return true;
        }

        /// <summary>
        /// 器械器械点名称、器械高を入力
        /// </summary>
        /// <returns></returns>
        private bool SaveInstCoord(ref string instName)
        {
            //対象器械点取得
            SurveyCoordinate coordInst = Data.CoordInst;
            // For 2D the height dialog is skipped, so this zero reaches CalcInstCoord, and the Z
            // it produces is then replaced by an empty value.
            Distance instHeight = (Distance)0.0;

            // Only on success are the name, the instrument height and ResectionResult.tsPos
            // written; Log_Resection_XResc logs tsPos as the station coordinate.
            if (InstHeightNameModule(Data.DataCenter, Data.Dimention, ref instHeight, ref coordInst))
            {
                instName = coordInst.PointName;
                Data.HeightInstrument = instHeight;
                Data.ResectionResult.tsPos = coordInst.Coordinate;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 器械高と器械点名を入力します。
        /// </summary>
        /// <param name="dc">データセンター</param>
        /// <param name="dimention">次元</param>
        /// <param name="instHeight">器械高</param>
        /// <param name="coordInst">器械点座標</param>
        /// <returns>入力が完了したならばTrue</returns>
        private static bool InstHeightNameModule(DataCenter dc, Dimention dimention, ref Distance instHeight, ref SurveyCoordinate coordInst)
        {
            // Keeps a copy of the starting coordinate, so every retry computes from the same base
            // and a cancelled height can restore it.
            SurveyCoordinate original = new SurveyCoordinate(coordInst);
            // In 3D, a cancelled station-name dialog loops back to the height dialog, and only
            // cancelling the height exits with false. In 2D the loop runs once, so a cancelled
            // name returns false at once.
            do
            {
                //器械高入力
                if (dimention == Dimention.Dimention_3D && !InputHeight(ref instHeight))
                {
                    // Restores the coordinate before leaving, so a cancelled height does not leave
                    // a Z shifted by an earlier pass.
                    coordInst.Coordinate = original.Coordinate;
                    return false;
                }

                //器械点座標計算
                CalcInstCoord(original, instHeight, ref coordInst);
                // 2D setups keep only N and E, so the Z computed above is dropped before the name
                // dialog.
                if (dimention == Dimention.Dimention_2D)
                {
                    coordInst.Coordinate = new Coordinate(coordInst.Coordinate.N, coordInst.Coordinate.E, Distance.DataEmpty);
                }

                //器械点名入力
                if (InputStation(dc, dimention, ref coordInst))
                {
                    return true;
                }
            } while (dimention != Dimention.Dimention_2D);

            return false;
        }

        /// <summary>
        /// 器械高から器械点座標を計算します。
        /// </summary>
        /// <param name="input">元の座標</param>
        /// <param name="instHeight">器械高</param>
        /// <param name="output">計算結果の座標</param>
        /// <returns>計算できたならばTrue</returns>
        private static bool CalcInstCoord(SurveyCoordinate input, Distance instHeight, ref SurveyCoordinate output)
        {
            // If any input is null or the height has no value, output keeps its previous
            // coordinate and false is returned; InstHeightNameModule ignores that result.
            if (input != null && instHeight.HasValue && output != null)
            {
                // The new Z is the source Z minus the height; for example, a source Z of 12.500
                // with a height of 1.500 gives 11.000, while N and E are unchanged.
                Distance z = input.Coordinate.Z - instHeight;
                output.Coordinate = new Coordinate(input.Coordinate.N, input.Coordinate.E, z);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 器械高入力画面を表示します。
        /// </summary>
        /// <param name="instHeight">入力された器械高</param>
        /// <returns>OKで閉じられたならばTrue</returns>
        private static bool InputHeight(ref Distance instHeight)
        {
            using (ResectionPoints_InstrumentForm form = new ResectionPoints_InstrumentForm())
            {
                DialogResult result = form.ShowDialog();
                // The height is read even when the dialog is cancelled; the caller then returns
                // false and does not use it.
                instHeight = form.InstrumentHeight;
                return result == DialogResult.OK;
            }
        }

        /// <summary>
        /// 器械点名入力画面を表示します。
        /// </summary>
        /// <param name="dc">データセンター</param>
        /// <param name="dimention">次元</param>
        /// <param name="coordInst">器械点座標</param>
        /// <returns>入力が完了したならばTrue</returns>
        private static bool InputStation(DataCenter dc, Dimention dimention, ref SurveyCoordinate coordInst)
        {
            if (dc != null && coordInst != null)
            {
                StationControlEx stationControl = new StationControlEx(dc);
                // The point is marked as a calculated point from a resection before the station
                // dialog sees it.
                SurveyCoordinate input = coordInst;
                input.Type = SurveyCoordinate.PointType.CalculatedPoint;
                input.DataSource = SurveyCoordinate.DataSourceT.Resection;
                // isXY is true only for 2D, which tells the station dialog to work with plane
                // coordinates.
                bool isXY = dimention == Dimention.Dimention_2D;

                if (stationControl.InputStation(ref input, isXY))
                {
                    // If the dialog hands back a different object, only its name, and its Z when
                    // ours is empty, are copied back.
                    coordInst.PointName = input.PointName;
                    // In 2D the Z was emptied in InstHeightNameModule, so the Z comes from the
                    // dialog's result.
                    if (!coordInst.Coordinate.Z.HasValue)
                    {
                        coordInst.Coordinate = new Coordinate(coordInst.Coordinate.N, coordInst.Coordinate.E, input.Coordinate.Z);
                    }
                    return true;
                }
                return false;
            }
            // A null data center or coordinate counts as not completed; in 3D this sends the loop
            // back to the height dialog.
            return false;
        }
        #endregion

        #region ログ出力

        /// <summary>
        /// スタートタイプに応じてログ出力して下さいメソッドを呼びます。
        /// </summary>
        /// <param name = "IPointName"> 出力した器械点名</param>
        private void Log_Resection_X(string IPointName)
        {
            // Only the ResectionPoints and X setup types produce a log record; any other type
            // writes nothing here.
            switch (Data.StationSetupType)
            {
                // 標定観測
                case StationSetupType.ResectionPoints:
                    Log_Resection_XResc(IPointName);
                    break;

                // 既知スタート
                case StationSetupType.X:
                    Log_Resection_XX(IPointName);
                    break;
            }
        }

        /// <summary>
        /// 標定観測のログ出力メソッド
        /// </summary>
        /// <param name = "iPointName"> 出力した器械点名</param>
        private void Log_Resection_XResc(string iPointName)
        {
            //標定観測位置取得・セット
            LogRecord lg = new LogRecord(Data.DataCenter.LogWriter, Data.DataCenter.CurrentStation);
            // LogStart opens a record under the resection tag, and every value written until
            // LogEnd belongs to it.
            lg.LogStart(TagNo.StnSetRsct);
            lg.LogOutCoord(iPointName, Data.ResectionResult.tsPos, AtrNo.Coord_Point, AtrNo.StnData_Ni, AtrNo.StnData_Ei, AtrNo.StnData_Zi);
            //標定観測
            if (Data.Dimention == Dimention.Dimention_3D)
            {
                // The instrument height is written only for 3D setups.
                lg.LogOutValue(AtrNo.StnData_HI, Data.HeightInstrument);
            }
            //器械点名
            lg.LogOutValue(AtrNo.StnData_BP, ListEntity[comboBox_BS.SelectedIndex].CadPointEntity.Name);
            //後視角
            lg.LogOutValue(AtrNo.StnData_AZ, Data.AngleBS);
            // The backsight angle is written twice, as raw AngleBS and as converted by ConvertHA.
            // The BP value above indexes ListEntity by the combo box selection, which
            // Resection_SetStation has already range-checked.
            lg.LogOutValue(AtrNo.StnData_BS, AppResources.ConvertHA(Data.AngleBS, Data.AngleBS));
            //回転角
            lg.LogOutValue(AtrNo.StnRsct_dPhi, Data.ResectionResult.dphi);
            //分散
            lg.LogOutValue(AtrNo.StnRsct_SIGMA, Data.ResectionResult.sigma);
            //指定位置標準偏差         
            lg.LogOutValue(AtrNo.StnRsct_stdN, Data.ResectionResult.stdDeviation.N);
            lg.LogOutValue(AtrNo.StnRsct_stdE, Data.ResectionResult.stdDeviation.E);
            // The Z standard deviation is written only for 3D, matching the height condition
            // above.
            if (Data.Dimention == Dimention.Dimention_3D)
            {
                lg.LogOutValue(AtrNo.StnRsct_stdZ, Data.ResectionResult.stdDeviation.Z);
            }
            //計測年月日
            lg.LogOutValue(AtrNo.StnData_OT, Data.DataCenter.CurrentStation.SetupDate);
            // 値の回転
            RotateHA(this.comboBox_BS.SelectedIndex);
            // 方位残差を求める
            foreach (var item in Data.ResectionArray)
            {
                // RotateHA runs with the selected index before this loop. Each ResectionArray
                // entry then adds one child record with its name, coordinate, raw data and
                // horizontal-angle, vertical and horizontal-distance gaps.
                lg.LogChildStnKwnp(item.Coord.PointName, item.Coord.Coordinate,
                                   item.TSRawData, item.ResectionResidual.haGap, 
                                   item.ResectionResidual.vdgap, item.ResectionResidual.hdGap);
            }

            lg.LogEnd();
        }

        /// <summary>
        /// 既知スタートのログ出力メソッド
        /// </summary>
        /// <param name = "iPointName">出力した器械点名</param>
        private void Log_Resection_XX(string iPointName)
        {
            //標定観測位置取得・セット
            LogRecord lg = new LogRecord(Data.DataCenter.LogWriter, Data.DataCenter.CurrentStation);
            // Uses the same pattern as the resection log, but under the known-line tag and with
            // KnownLineResult.tsPos as the station coordinate.
            lg.LogStart(TagNo.StnSetKln);
            lg.LogOutCoord(iPointName, Data.KnownLineResult.tsPos, AtrNo.Coord_Point, AtrNo.StnData_Ni, AtrNo.StnData_Ei, AtrNo.StnData_Zi);
            //標定観測
            if (Data.Dimention == Dimention.Dimention_3D)
            {
                lg.LogOutValue(AtrNo.StnData_HI, Data.HeightInstrument);
            }
            //後視角
            lg.LogOutValue(AtrNo.StnData_AZ, Data.AngleBS);
            lg.LogOutValue(AtrNo.StnData_BS, AppResources.ConvertHA(Data.AngleBS, Data.AngleBS));
            //計測年月日
            lg.LogOutValue(AtrNo.StnData_OT, Data.DataCenter.CurrentStation.SetupDate);

            // The setup way is written as its integer value, and it also chooses which baseline
            // values follow.
            lg.LogOutAtrb(AtrNo.StnKln_StdAxInstMethod, (int)Data.StationSetupWay);

            // Coordinate setups log residuals between known and measured baselines. Other setups
            // log the horizontal angle and the measured baseline from P1 to P2.
            if (Data.StationSetupWay == StationSetupWay.Coordinate)
            {
                //基線長残差(水平距離)
                Distance baseLineHd = this.CaldP1P2dHD();
                // Can be DataEmpty when fewer than two entries exist or raw data is missing; see
                // CaldP1P2dHD.
                lg.LogOutValue(AtrNo.StnKln_dHD, baseLineHd);

                //基線長残差(高低差)
                Distance baseLineZ = this.CaldP1P2dZ();
                lg.LogOutValue(AtrNo.StnKln_dZ, baseLineZ); 
            }
            else
            {
                // P1 は水平角のみをセット
                lg.LogOutValue(AtrNo.StnKln_StdAxHAngle, Data.AngleHA);

                //基線長(水平距離)
                Station station = new Station();
                // Builds a temporary Station at the known-line position and the instrument height,
                // so that P2's position comes from its raw observation. This path needs at least
                // two ResectionArray entries.
                Coordinate coord = new Coordinate(Data.KnownLineResult.tsPos.N,
                                                  Data.KnownLineResult.tsPos.E,
                                                  Data.KnownLineResult.tsPos.Z);
                station.SetInstrumentCoordinate(coord);
                station.SetInstrumentHeight(this.Data.HeightInstrument);

                var otherPos = station.GetTargetCoordinate(this.Data.ResectionArray[1].TSRawData);
                // Horizontal distance and height difference are taken from P1's known coordinate
                // to P2's observed position.
                Distance hd = this.Data.ResectionArray[0].Coord.Coordinate.CalcHorizontalDistance(otherPos);
                lg.LogOutValue(AtrNo.StnKln_HD, hd);

                //高低差
                Distance vd = this.Data.ResectionArray[0].Coord.Coordinate.CalcVerticalDistance(otherPos);
                lg.LogOutValue(AtrNo.StnKln_VD, vd);
            }

            // The StnKwnp1 and StnKwnp2 child records are written inside the open known-line
            // record, before its LogEnd.
            this.Log_Resection_XXCoord(lg);

            lg.LogEnd();
        }

        /// <summary>
        /// 基線長残差(水平距離)を計算します。
        /// </summary>
        /// <returns>基線長残差</returns>
        private Distance CaldP1P2dHD()
        {
            // 後視設置では、基線長残差計算不可に付き計算除外
            if (this.Data.ResectionArray != null && this.Data.ResectionArray.Count >= 2)
            {
                // 基線長残差(水平距離)
                var p0 = this.Data.ResectionArray[0].Coord.Coordinate;
                // hd1 is the baseline from the known coordinates of the first two entries.
                var p1 = this.Data.ResectionArray[1].Coord.Coordinate;
                Distance hd1 = p0.CalcHorizontalDistance(p1);

                // hd2 uses the current Data.Station to turn both raw observations into
                // coordinates, giving the measured baseline.
                Station station = this.Data.Station;
                TSRawData raw1 = this.Data.ResectionArray[0].TSRawData;
                TSRawData raw2 = this.Data.ResectionArray[1].TSRawData;

                if (raw1 != null && raw2 != null)
                {
                    Coordinate targetCoord1 = station.GetTargetCoordinate(raw1);
                    Coordinate targetCoord2 = station.GetTargetCoordinate(raw2);
                    Distance hd2 = targetCoord1.CalcHorizontalDistance(targetCoord2);

                    // The result is measured minus known; for example, a known 100.000 and a
                    // measured 100.004 give 0.004.
                    return hd2 - hd1;
                }
            }

            // DataEmpty is returned when there are fewer than two entries or either observation
            // has no raw data.
            return Distance.DataEmpty;
        }

        /// <summary>
        /// 基線長残差(高低差)を計算します。
        /// </summary>
        /// <returns>基線長残差(高低差)</returns>
        private Distance CaldP1P2dZ()
        {
            // 後視設置では、基線長残差計算不可に付き計算除外
            if (this.Data.ResectionArray != null && this.Data.ResectionArray.Count >= 2)
            {
                // 入力1
                var p0 = this.Data.ResectionArray[0].Coord.Coordinate;
                var p1 = this.Data.ResectionArray[1].Coord.Coordinate;

                // 入力2
                Station station = this.Data.Station;
                TSRawData raw1 = this.Data.ResectionArray[0].TSRawData;
                TSRawData raw2 = this.Data.ResectionArray[1].TSRawData;

                if (raw1 != null && raw2 != null)
                {
                    // 後視設置を考慮した器械点-観測点間の距離
                    Distance dz_p0 = station.GetTargetVerticalDistance(raw1);
                    // Each term is a point's known Z minus the station-to-target vertical
                    // distance. For example, P1 Z 10.000 with vd 2.000 gives 8.000, and P2 Z
                    // 15.000 with vd 7.010 gives 7.990.
                    Distance dz1 = p0.Z - dz_p0;

                    Distance dz_p1 = station.GetTargetVerticalDistance(raw2);
                    Distance dz2 = p1.Z - dz_p1;

                    // With the example above, dZ is 8.000 - 7.990 = 0.010.
                    Distance dZ = dz1 - dz2;
                    return dZ;
                }
            }

            return Distance.DataEmpty;
        }

        /// <summary>
        /// 既知スタート(X)の観測ログ(補足ログチャイルド)
        /// </summary>
        /// <param name="lg">ログレコード</param>
        private void Log_Resection_XXCoord(LogRecord lg)
        {
            // 値の回転
            RotateHA(this.comboBox_BS.SelectedIndex);
            //既知点観測/後視観測 開始
            lg.LogStart(TagNo.StnKwnp1);
            // 既知座標をログ出力
            ResectionArray Coordx = Data.ResectionArray[0];
            // The first entry is always logged with its known coordinate, and the method indexes
            // entries 0 and 1, so it needs two entries.
            lg.LogOutObsCoordK(Coordx.Coord, Coordx.TSRawData);
            //既知点観測/後視観測 終了
            lg.LogEnd();
            //既知点観測/後視観測 開始
            lg.LogStart(TagNo.StnKwnp2);
            // 既知座標をログ出力
            Coordx = Data.ResectionArray[1];
            if (this.Data.StationSetupWay == StationSetupWay.Coordinate)
            {
                lg.LogOutObsCoordK(Coordx.Coord, Coordx.TSRawData);
            }
            else
            {
                // Outside the Coordinate way, P2 has no known coordinate, so only its raw
                // observation is logged.
                lg.LogOutObsCoordK(null, Coordx.TSRawData);
            }
            //既知点観測/後視観測 終了
            lg.LogEnd();
        }
        #endregion

        #region F1F2計測データの選択チェック処理
        /// <summary>
        /// 選択された後視側計測点のF1F2計測データがリストに存在しているかチェックします。
        /// </summary>
        /// <returns>正常終了ならばTrue</returns>
        private bool CheckF1F2()
        {
            // The question is asked only if at least one entry has an F1F2 delta and the selected
            // entry has none.
            bool CheckF1F2flg = false;
            foreach (ResectionArray TargetClass in Data.ResectionArray)
            {
                if (TargetClass.TSRawData.DeltaF1F2 != Angle.DataEmpty)
                {
                    CheckF1F2flg = true;
                    break;
                }
            }

            if (CheckF1F2flg)
            {
                int index = comboBox_BS.SelectedIndex;
                if (0 <= index && index < ListEntity.Count)
                {
                    if (ListEntity[index].TSRawData.DeltaF1F2 == Angle.DataEmpty)
                    {
                        // Only a Yes answer lets the check pass; any other answer returns false.
                        if (DialogResult.Yes != MesBox.Show(Resources.QueMes_NotSelectF1F2Data, MessageBoxIcon.Question))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
        #endregion

        #region キャンセルボタン
        /// <summary>
        /// キャンセルボタンが選択された時のイベント処理です。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes only this page, unlike the OK path, which closes all pages.
                this.Close();
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region 詳細ボタン
        /// <summary>
        /// 詳細ボタンが選択された時のイベント処理です。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void Event_ButtonDetail_Click(object sender, EventArgs e)
        {
            try
            {
                // The detail page is created once, added to the base page set, and reused on later
                // clicks.
                if (m_Resection_Detail == null)
                {
                    m_Resection_Detail = new ResectionPoints_DetailForm(Data);
                    base.Add(m_Resection_Detail);
                }

                // Setting the flag makes the next OnActivated rerun OnPageLoad, so calculation,
                // lists, drawing and combo box are rebuilt on return.
                base.MoveToThePage(m_Resection_Detail);

                // OnActivatedでコントロールを再表示する。
                m_OnActivatedFlag = true;
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region 基準杭コンボボックス
        /// <summary>
        /// 基準杭コンボボックスの選択インデックスが変更された時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxBS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SelectComboBox(comboBox_BS.SelectedIndex);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// コンボボックスを選択したものに変更し、リストビューを更新します。
        /// </summary>
        /// <param name="index">コンボボックスのインデックス</param>
        private void SelectComboBox(int index)
        {
            // 選択されたものを描画変更
            for (int i = 0; i < ListEntity.Count; i++)
            {
                // 選択されているものとインデックスが同じなら
                if (i == index)
                {
                    // The chosen index is highlighted and every other entity is reset. An index of
                    // -1 or one out of range leaves all entities unselected before the list view
                    // is refreshed.
                    EditEntity(i, true);
                }
                else
                {
                    EditEntity(i, false);
                }
            }

            // リストビューの更新
            AddListCoordInst_Resect(listView);
        }
        #endregion

        #region 描画ウィジェット
        /// <summary>
        /// 描画ウィジェットをタップしたときに発生するイベントです。
        /// </summary>
        /// <param name="sender">イベントの発生元（イベントを発生させたオブジェクト）</param>
        /// <param name="e">イベント発生時の情報</param>
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // flag stays false unless a tapped Point or Line on the setup layer matches a
                // ListEntity entry, and the fail sound then plays.
                bool flag = false;
                // 配置点アイコンタップ後の処理
                foreach (CadEntity ce in e.EntityList)
                {
                    if (ce != null && ce.Layer == StationSetup.LayerName)
                    {
                        // A Text entity on the layer ends the scan at once, so entities after it
                        // in the list are not checked.
                        if (ce.Type == CadEntity.EntityType.Text) break;

                        if (ce.Type == CadEntity.EntityType.Point)
                        {
                            CadPointEntity pt = new CadPointEntity(new Coordinate(), "");
                            pt = (CadPointEntity)ce;
                            // A point that matches no entry still resets every entity to
                            // unselected and refreshes the list view before the scan moves on.
                            flag = SelectEntity_Point(pt);

                            // The first match ends the scan, so later entities in the same tap are
                            // ignored.
                            if (flag) break;
                        }

                        if (ce.Type == CadEntity.EntityType.Line)
                        {
                            CadLineEntity lt = new CadLineEntity(new Coordinate(), new Coordinate());
                            lt = (CadLineEntity)ce;
                            // Line entities are matched the same way as points, through
                            // SelectEntity_Line.
                            flag = SelectEntity_Line(lt);

                            if (flag) break;
                        }
                    }
                }

                if (!flag)
                {
                    // 選択されていない時の音を再生
                    this.Sound_Fail();
                }
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 画像取得音
        /// </summary>
        private void Sound_Pic()
        {
            // A new Sound object is created and played on each call.
            Sound sound = new Sound(Sound.CommonSound.Pic);
            sound.Play();
        }

        /// <summary>
        /// 失敗音
        /// </summary>
        private void Sound_Fail()
        {
            Sound fail = new Sound(Sound.CommonSound.Fail);
            fail.Play();
        }

        /// <summary>
        /// 描画ウィジェット選択した基線杭が、リストにあるかどうかチェックします。
        /// あったら、その選択したものに描画変更します。
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private bool SelectEntity_Point(CadPointEntity pt)
        {
            bool flag = false;
            // 該当する点にし、丸く描画変更

            for (int i = 0; i < ListEntity.Count; i++)
            {
                // Entries are matched by reference, not by value. If several entries hold the same
                // entity, each plays the sound, and the last one decides the combo box index.
                if (ListEntity[i].CadPointEntity == pt)
                {
                    this.Sound_Pic();
                    EditEntity(i, true);
                    flag = true;
                }
                else
                {
                    EditEntity(i, false);
                }
            }

            // リストビューの更新
            AddListCoordInst_Resect(listView);
            // Returns true if any entry matched; the list view is refreshed in both cases.
            return flag;
        }

        /// <summary>
        /// 描画ウィジェット選択した基線が、リストにあるかどうかチェックします。
        /// あったら、その選択したものに描画変更します。
        /// </summary>
        /// <param name="lt"></param>
        /// <returns></returns>
        private bool SelectEntity_Line(CadLineEntity lt)
        {
            bool flag = false;
            // 該当する点にし、丸く描画変更

            for (int i = 0; i < ListEntity.Count; i++)
            {
                if (ListEntity[i].CadLineEntity == lt)
                {
                    this.Sound_Pic();
                    EditEntity(i, true);
                    flag = true;
                }
                else
                {
                    EditEntity(i, false);
                }
            }

            // リストビューの更新
            AddListCoordInst_Resect(listView);
            return flag;
        }

        /// <summary>
        /// 配置点を編集し、コンボボックスと共通変数を更新
        /// </summary>
        /// <param name="index"></param>
        private void EditEntity(int index, bool flag)
        {
            // Both branches recolour the entry's line entity and push it to the drawing through
            // CadDraw.EditEntity at the end.
            ResectionPointsCadData rpc = ListEntity[index];

            // フラグがtrueなら選択状態に変更する
            if (flag)
            {
                rpc.CadLineEntity.ColorNumber = 1;

                // The combo box index, backsight angle, backsight name and icon change only when
                // the calculation is complete and the index is below the resection count;
                // otherwise only the colour changes.
                if (Tools.IsComplete() && index < Tools.GetResectionCount())
                {
                    // コンボボックスの選択を変更
                    comboBox_BS.SelectedIndex = index;

                    // 後視計算処理
                    Tools.SetAngleBS(ListEntity[index].TSRawData);
                    //後視点名の更新
                    Data.CoordBS.PointName = ListEntity[index].Coord.PointName;

                    // The icon is drawn once and moved afterwards. OnPageLoad clears this field,
                    // so the first selection after a reload draws a new icon.
                    if (m_CadIconEntity == null)
                    {
                        m_CadIconEntity = this.CadDraw.DrawIcon(IconType.RightHighlightInstrumentHeightHere, ListEntity[index].Coord);
                    }
                    else
                    {
                        this.CadDraw.EditIcon(m_CadIconEntity, IconType.RightHighlightInstrumentHeightHere, ListEntity[index].Coord);
                    }
                }
            }
            // そうでなければ解除する。
            else
            {
                rpc.CadLineEntity.ColorNumber = 5;
            }

            this.CadDraw.EditEntity(rpc.CadLineEntity);
        }
        #endregion

        #region OnPageLoadメソッド
        /// <summary>
        /// フォーム表示処理
        /// (プロパティの標定観測・配置情報は、この時点でセットされているのが前提)
        /// </summary>
        protected override void OnPageLoad()
        {
            // The order matters. The icon field is cleared before drawing, and SelectBSComboBox
            // must follow SetComboBox_BS because EditEntity sets comboBox_BS.SelectedIndex on the
            // freshly filled items.
            try
            {
                base.OnPageLoad();

                //計算情報取得
                Tools.Calc_Resection_X(false, string.Empty);

                //点名リスト更新
                this.AddListCoordInst_Resect(listView);
                // F1F2 deltas are added to the same list view right after the point names.
                this.AddListDeltaF1F2(listView);

                // 器械高表示リセット
                m_CadIconEntity = null;

                //描画
                DrawCad();

                //コンボボックス初期化・入力
                SetComboBox_BS();
                this.SelectBSComboBox();

                // The complete button is enabled only when the instrument coordinate has both N
                // and E values.
                button_Complete.Enabled = Data.CoordInst.Coordinate.N.HasValue && Data.CoordInst.Coordinate.E.HasValue;
                button_Detail.Enabled = Data.ResectionArray.Count >= 0;
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// コンボボックスを初期化＆入力
        /// </summary>
        private void SetComboBox_BS()
        {
            // The combo box is cleared first so repeated loads do not duplicate items. It stays
            // empty when the calculation is incomplete, leaving no selection for
            // Resection_SetStation to act on.
            comboBox_BS.Items.Clear();

            if (!Tools.IsComplete()) return;

            // Only ResectionPoints and X setups fill the combo box; other types leave it empty.
            switch (this.Data.StationSetupType)
            {
                // コンボボックスにアイテム詰めるのは標定と既知点
                case StationSetupType.ResectionPoints:
                    SetComboBox_Resection();
                    break;

                case StationSetupType.X:
                    if (Data.StationSetupWay == StationSetupWay.Coordinate)
                    {
                        SetComboBox_Resection();
                    }
                    else
                    {
                        SetComboBox_X();
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds one item per checked entry, in ResectionArray order; that order must match
        /// ListEntity because the combo box index is used on ListEntity.
        /// </summary>
        private void SetComboBox_Resection()
        {
            foreach (ResectionArray pnt in Data.ResectionArray)
            {
                if (pnt.Checked)
                {
                    comboBox_BS.Items.Add(pnt.Coord.PointName);
                }
            }
        }

        /// <summary>
        /// The first checked entry shows its own name, and each later checked entry shows CoordP2's
        /// name. For example, A checked, B unchecked and C checked give the items A and the P2
        /// name.
        /// </summary>
        private void SetComboBox_X()
        {
            int index = 0;
            foreach (ResectionArray pnt in Data.ResectionArray)
            {
                if (pnt.Checked)
                {
                    if (index == 0)
                    {
                        comboBox_BS.Items.Add(pnt.Coord.PointName);
                    }
                    else
                    {
                        comboBox_BS.Items.Add(Data.CoordP2.PointName);
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// 後視点の描画および選択を行います。<br />
        /// SIMで0は原点であり、選択してもエラーにならないので、0の場合は最新の選択状態を表示させるように<br />
        /// 最終添え字を指定することで表現。
        /// </summary>
        private void SelectBSComboBox()
        {
            // With ResectionBSDefaultPoint set, the last entry is selected, for example index 2 of
            // three entities; otherwise index 0 is used. An empty ListEntity with the setting on
            // gives -1, which selects nothing.
            StationSetupPrmIO prm = new StationSetupPrmIO();
            prm.Read();

            int index = 0;

            // 既定位置の後視をする
            if (prm.ResectionBSDefaultPoint)
            {
                if (ListEntity != null)
                {
                    index = ListEntity.Count - 1;
                }
            }
            else
            {
                index = 0;
            }

            SelectComboBox(index);
        }
        #endregion

        #region Onactivated
        /// <summary>
        /// フォームが有効になったときのイベント処理です。
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();

                // The flag starts true, so the first activation loads the page. It is cleared
                // before loading, so later activations skip the reload until the detail button
                // sets it again.
                if (m_OnActivatedFlag)
                {
                    m_OnActivatedFlag = false;

                    this.OnPageLoad();
                }
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion
        #endregion  自スケッチコールバック
    }
    #endregion
}

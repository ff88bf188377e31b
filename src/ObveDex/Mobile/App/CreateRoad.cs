/*
 * Dialog that creates a new road or edits an existing one, depending on whether the constructor
 * receives an alignment. The constructor fills the name and pitch combo boxes from their saved
 * input history. In edit mode it also loads the stored name and the pitch from the road's
 * horizontal record, and it locks the pitch. On OK the name must be non-empty; then CreateRoadNew
 * inserts an alignment and a matching horizontal record, or EditRoad renames the road and updates
 * its horizontal record. A duplicate name raises DCException ErrorSameName, which the OK handler
 * shows as a warning; callers read the result through Alignment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 路線情報画面
    /// </summary>
    internal sealed partial class CreateRoad : BaseFormNextPrev
    {
        /// <summary>
        /// Gives access to the database connection, the job settings and the current horizontal
        /// record; it is set once in the constructor.
        /// </summary>
        DataCenter m_dc = null;

        /// <summary>
        /// History keys passed to ReadStack and WriteStack, so the combo boxes offer earlier
        /// entries.
        /// </summary>
        private const string m_RegInputRoadName = "InputRoadName";
        private const string m_RegInputPitch = "InputPitch";
        private PointPrefixInfo m_pre;

        /// <summary>
        /// Null selects new-road mode. CreateRoadNew replaces it with the newly inserted alignment.
        /// </summary>
        DbAlignment m_alignment = null;
        /// <summary>
        /// 対象路線
        /// </summary>
        public DbAlignment Alignment
        {
            // After a successful OK in new mode, this returns the alignment that was just created
            // rather than null.
            get { return m_alignment; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">データセンター</param>
        /// <param name="alignment">路線</param>
        public CreateRoad(DataCenter dc, DbAlignment alignment)
        {
            // The designer controls must exist before InitializeComponentEx fills them, and the
            // two fields must be set before it runs because it reads them.
            InitializeComponent();
            m_dc = dc;
            m_alignment = alignment;
            InitializeComponentEx();

            // Picks the explanatory text for the mode. The null test matches the one that chooses
            // between EditRoad and CreateRoadNew.
            if (m_alignment!=null)
            {
                // 編集
                textBox_explain.Text = Resources.ExplainRoadCreateEditInfomation;
            }
            else
            {
                // 新規
                textBox_explain.Text = Resources.ExplainRoadCreateInfomation;
            }
        }

        /// <summary>
        /// 上記コンストラクタで呼ばれる
        /// </summary>
        private void InitializeComponentEx()
        {
            //路線名
            comboBox_RoadName.ReadStack(m_RegInputRoadName, string.Empty);
            //ピッチ
            comboBoxPitch.ReadStack(m_RegInputPitch, (Distance)20d);

            // A pitch of 20 is only the history default. In edit mode it is overwritten with the
            // stored IntervalSub.
            if (m_alignment != null)
            {
                // 編集
                comboBox_RoadName.Text = m_alignment.Name;
                // Reads the pitch from the horizontal record that shares the alignment's ID, which
                // is the link CreateRoadNew sets up.
                comboBoxPitch.Data = DbHorizontal.SearchDB(m_dc.DBConnection, m_alignment.AlignmentID).IntervalSub;
                // The pitch cannot be changed while editing, so EditRoad writes back the loaded
                // value.
                comboBoxPitch.Enabled = false;
            }
            else
            {
                // In new mode no history entry is pre-selected.
                comboBox_RoadName.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// 「OK」ボタンクリック時
        /// </summary>
        void Event_CreateRoad_ButtonOKClick(object sender, EventArgs e)
        {
            // Runs before validation, so it also happens when the name is rejected.
            SIPClose();
            // Only an empty name is rejected here. Duplicate names are caught later by
            // CreateRoadNew or EditRoad.
            if (comboBox_RoadName.Text.Length > 0)
            {
                // CloseOK is inside the try, so the dialog stays open whenever saving throws.
                try
                {
                    if (m_alignment != null)
                    {
                        // 編集
                        EditRoad();
                    }
                    else
                    {
                        // 新規
                        CreateRoadNew();
                    }
                    CloseOK();
                }
                catch (DCException dc_e)
                {
                    // Any other DCException is rethrown. A throw inside a catch clause is not
                    // caught by the later catch of the same try, so it leaves this handler.
                    if (dc_e.ID == DCException.IDType.ErrorSameName)
                    {
                        //「作成する道路名と同名の道路がすでに存在します」
                        MesBox.Show(Resources.MessageFailCreateRoadBySameName, MessageBoxIcon.Exclamation);
                    }
                    else
                        throw;
                }
                catch (Exception except)
                {
                    // Any non-DCException failure is shown here and the dialog stays open.
                    ExceptionMessage.Show(except);
                }
            }
            else
                //「入力データに不備があります。入力し直して下さい」
                MesBox.Show(Resources.MessageCheckInputData, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 新規路線作成
        /// </summary>
        private void CreateRoadNew()
        {
            // The uniqueness check runs before anything is written, so a duplicate name leaves the
            // database unchanged.
            List<DbAlignment> chkList = DbAlignment.SearchDbByName(
                m_dc.DBConnection, comboBox_RoadName.Text);
            if (chkList == null || chkList.Count == 0)
            {
                DbAlignment alignment = new DbAlignment();
                alignment.Name = comboBox_RoadName.Text;
                alignment.AddToDB(m_dc.DBConnection);
                // Set right after the insert, so Alignment and the lines below use the new record.
                m_alignment = alignment;

                // Each road gets one horizontal record. Its HorizontalID equals the AlignmentID,
                // and InitializeComponentEx and EditRoad find it by that ID.
                DbHorizontal horizontal = new DbHorizontal();
                // 観測点または計画点表示の場合は 1.000 をセット
                if (m_dc.JobInfo.PointDspStyle != PointDspStyle.NO_AddDist)
                {
                    // For any display style other than NO_AddDist the main interval is fixed at 1.
                    // Only NO_AddDist uses the pitch for it.
                    horizontal.IntervalMain = (Distance)1d;
                }
                else
                {
                    horizontal.IntervalMain = comboBoxPitch.Data;
                }
                horizontal.IntervalSub = comboBoxPitch.Data;
                horizontal.Name = alignment.Name;
                horizontal.HorizontalID = alignment.AlignmentID;
                // The record starts Unfixed with zero stations, distances and length.
                // CalcCenterLine later fills in the length and sets it to Done.
                horizontal.InputStat = InputStat.Unfixed;
                horizontal.StartStationNO = 0;
                horizontal.StartAddDist = (Distance)0d;
                horizontal.CumulativeDist = (Distance)0d;
                horizontal.Length = (Distance)0d;
                horizontal.EndStationNO = 0;
                horizontal.EndAddDist = (Distance)0d;
                horizontal.Method = HorizontalMethod.IPCoord;
                horizontal.AddToDB(m_dc.DBConnection);

                m_dc.Horizontal.HorizontalID = alignment.AlignmentID;
                // Makes the new horizontal record the data center's current one.
                m_dc.Horizontal = horizontal;

                //入力値保存
                comboBoxPitch.WriteStack();   //ﾋﾟｯﾁ
                // History is saved only after both inserts succeed.
                comboBox_RoadName.WriteStack();    //路線名
            }
            else
            {
                throw new DCException(DCException.IDType.ErrorSameName);
            }
        }

        /// <summary>
        /// 路線編集
        /// </summary>
        private void EditRoad()
        {
            // ステータス
            bool b_status = false;

            // The duplicate check runs only when the name changed, so saving with the same name
            // never conflicts with the road itself.
            if (m_alignment.Name != comboBox_RoadName.Text)
            {
                List<DbAlignment> chkList = DbAlignment.SearchDbByName(
                    m_dc.DBConnection, comboBox_RoadName.Text);
                if (chkList == null || chkList.Count == 0)
                {
                    m_alignment.Name = comboBox_RoadName.Text;
                    m_alignment.UpdateToDB(m_dc.DBConnection);
                    // Records that a rename was saved. The flag is passed to
                    // CenterLineEditConfirm.
                    b_status = true;
                }
                else
                {
                    // Thrown before any update, so on a conflict the name, the pitch and the
                    // horizontal record all stay unchanged.
                    throw new DCException(DCException.IDType.ErrorSameName);
                }
            }
            // If no horizontal record exists, a rename is still saved but no interval update or
            // confirmation follows.
            DbHorizontal horizontal = DbHorizontal.SearchDB(m_dc.DBConnection, m_alignment.AlignmentID);

            if (horizontal != null)
            {
                // 編集
                horizontal.Name = m_alignment.Name;
                // 観測点または計画点表示の場合は 1.000 をセット
                if (m_dc.JobInfo.PointDspStyle != PointDspStyle.NO_AddDist)
                {
                    // Follows the same rule as CreateRoadNew: 1 unless the style is NO_AddDist.
                    horizontal.IntervalMain = (Distance)1d;
                }
                else
                {
                    horizontal.IntervalMain = comboBoxPitch.Data;
                }
                horizontal.IntervalSub = comboBoxPitch.Data;
                horizontal.UpdateToDB(m_dc.DBConnection);

                // Runs after the update, using the saved horizontal record and whether the road
                // was renamed.
                CenterLine.CenterLineEditConfirm(m_dc, horizontal, b_status);
            }
        }

        /// <summary>
        /// The designer wires ButtonOKClick here. This handler only forwards to the validation and
        /// save logic.
        /// </summary>
        private void CreateRoad_ButtonOKClick(object sender, EventArgs e)
        {
            Event_CreateRoad_ButtonOKClick(sender, e);
        }

        private void CreateRoad_ButtonCancelClick(object sender, EventArgs e)
        {
            // Cancel closes the dialog without saving anything, including the input history.
            CloseAll(false);
        }
    }
}

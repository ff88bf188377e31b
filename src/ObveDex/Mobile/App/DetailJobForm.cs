/*
 * Shows one job's settings, read-only, as a two-column list of label and value rows, and closes on
 * OK or Cancel. The public constructor stores the job and adds the columns. OnPageLoad, run when
 * the page opens, fills the rows from the job's database info and its point-prefix info, so the
 * job must be stored before the page loads. Rows are added only when the job info can be read, but
 * the column widths are reset either way.
 */
using System;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using db = ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 選択画面
	/// </summary>
	internal partial class DetailJobForm : BaseFormNextPrev
	{
		/// <summary>
		/// 表示するジョブ
		/// </summary>
		private JobItem m_Item;

		/// <summary>
		/// フォームのコンストラクタ
		/// </summary>
		private DetailJobForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// フォームのコンストラクタ
		/// </summary>
		/// <param name="item"></param>
		public DetailJobForm(JobItem item)
		{
			// InitializeComponent must run first, because IntListViewDetail adds columns to the
			// listView that it creates.
			InitializeComponent();
			m_Item = item;

			IntListViewDetail();
		}

		private void IntListViewDetail()
		{
			// The label column starts at 88 pixels and the value column at
			// listView.ColumnsWidthMax. Both widths are replaced by auto-sizing once the rows are
			// filled.
			listView.AddColumns(Resources.ListView_Column_Column, 88);
			listView.AddColumns(Resources.ListView_Column_Results, listView.ColumnsWidthMax);
		}

		/// <summary>
		/// フォームが開いた時の処理
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// The cursor is reset on the success path and again in the catch, so an exception
				// while reading the job does not leave the wait cursor showing.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				base.OnPageLoad();

				//ジョブ情報を取得する
				SetJobInfoToTextBox(m_Item);
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			catch (Exception ex)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ジョブ情報を取得する
		/// </summary>
		private void SetJobInfoToTextBox(JobItem item)
		{
			// When GetJobInfo returns null, the list is neither cleared nor given any rows.
			db.JobInfo jobInfo = item.GetJobInfo();
			if (jobInfo != null)
			{
				// Clearing first keeps a repeated load from duplicating rows.
				this.listView.Items.Clear();
				listView.AddList(Resources.JobNameTitle, item.DspName);	//ジョブ名
				// A Muramasa job gets only the normal type row. Any other type also gets a schema
				// version row.
				if (jobInfo.JobType == db.JobType.Muramasa)
				    listView.AddList(Resources.JobTypeTitle, Resources.JobTypeNormal);
                else
                {
                    listView.AddList(Resources.JobTypeTitle, Resources.JobTypeDekigata);
                    string schemaVersion = string.Empty;
                    // Schema version 0 is shown the same way as 200. A value not listed here
                    // leaves the version cell empty.
                    switch(jobInfo.SchemaVersion)
                    {
                        case 0:
                        case 200:
                            schemaVersion = "2.0(国土交通省)";
                            break;
                        case 400:
                            schemaVersion = "4.0(国土交通省)";
                            break;
                        case 410:
                            schemaVersion = "4.1(国土交通省)";
                            break;
                        case 1000:
                            schemaVersion = "1.0(農林水産省)";
                            break;
                    }
                    listView.AddList(Resources.SelectJob_SchemaVersion, schemaVersion);
                }

                // DBVersion is divided by 100 and shown with two decimals. For example, 250
                // becomes 2.5 and is shown as "2.50".
                double dbVer = jobInfo.DBVersion / 100.0;
                listView.AddList(Resources.SelectJob_DBVer, dbVer.ToString("f2"));

                // Both times are converted to local time before display. The creation time comes
                // from the job info and the update time from the item.
                listView.AddList(Resources.SelectJobCreationTime, jobInfo.JobCreationTime.ToLocalTime().ToString());	//ジョブの生成時刻(ジョブ作成中の時刻は含みません)
				listView.AddList(Resources.SelectJobLastWriteTime, item.LastWriteTime.ToLocalTime().ToString());	//ジョブの更新時刻
				// The scale factor is shown with six decimals, so 0.9996 appears as "0.999600".
				listView.AddList(Resources.SelectJobMapScale, jobInfo.MapScale.ToString("f6"));	//縮尺係数
				string strON_OFF = (jobInfo.UseProjectionCorrection) ? Resources.ON : Resources.OFF;
				listView.AddList(Resources.SelectJobCorrection, strON_OFF);	//投影補正
				strON_OFF = jobInfo.UseCRCorrection ? Resources.ON : Resources.OFF;
                listView.AddList(Resources.SelectJobCRCorrection, strON_OFF);   //曲率半径補正

                //接頭語情報
                var info = SelectJob.GetPointPrefixInfo(item.JobFullPath);
				//空行
				listView.AddList(string.Empty);
				listView.AddList(Resources.SelectJob_Title);
				// Each listed display style adds one naming-method row. A style not listed adds no
				// row, and the prefix rows follow in every case.
				switch (jobInfo.PointDspStyle)
				{
					case db.PointDspStyle.NO_AddDist:
						listView.AddList(Resources.SelectJobPtNameMethod, Resources.LabelNO_AddDist);
						break;
					case db.PointDspStyle.CumulativeDist:
						listView.AddList(Resources.SelectJobPtNameMethod, Resources.LabelCumulativeDist);
						break;
					case db.PointDspStyle.SP_CumulativeDist:
						listView.AddList(Resources.SelectJobPtNameMethod, Resources.LabelSP);
						break;
					case db.PointDspStyle.SK_3digit:
						listView.AddList(Resources.SelectJobPtNameMethod, Resources.LabelCumulativeDist);
						break;
					case db.PointDspStyle.SK_2digit:
						listView.AddList(Resources.SelectJobPtNameMethod, Resources.LabelSK_2digit);
						break;
					case db.PointDspStyle.Absolute:
						listView.AddList(Resources.SelectJobPtNameMethod, Resources.LabelSP);
						break;
				}
				// The seven prefix rows come from the info that SelectJob.GetPointPrefixInfo
				// returned for the job's full path, which is read once before the title row.
				listView.AddList(Resources.SelectJob_NO, info.PrefixNO);
				listView.AddList(Resources.SelectJob_IP, info.PrefixIP);
				listView.AddList(Resources.SelectJob_BC, info.PrefixBC);
				listView.AddList(Resources.SelectJob_EC, info.PrefixEC);
				listView.AddList(Resources.SelectJob_KA, info.PrefixKA);
				listView.AddList(Resources.SelectJob_KE, info.PrefixKE);
				listView.AddList(Resources.SelectJob_SP, info.PrefixSP);
			}
			// A width of -2 makes WinForms size each column to fit its header and contents,
			// replacing the widths set in IntListViewDetail.
			foreach (System.Windows.Forms.ColumnHeader col in this.listView.Columns)
			{
				col.Width = -2; // 自動調整
			}
		}

		/// <summary>
		/// 「OK」のクリック
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Errors raised while closing are shown in a message instead of escaping the click
				// handler.
				CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// キャンセルのクリック
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		// CS1591 警告を抑制
#pragma warning disable 1591
		private void form_ButtonOK_Click(object sender, EventArgs e) { Event_ButtonOK_Click(sender, e); }
		/// <summary>
		/// The designer attaches these wrappers to ButtonOKClick and ButtonCancelClick, and they
		/// forward to the Event_ handlers.
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e) { Event_ButtonCancel_Click(sender, e); }
		// CS1591 警告を元に戻す
#pragma warning restore 1591
	}
}

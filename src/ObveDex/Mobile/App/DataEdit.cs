/*
 * Opens one modal screen per call and returns its DialogResult. Each public method either passes
 * the DataCenter straight to a form's constructor or first builds a data object for that form,
 * then shows the form inside a using block so it is disposed once the dialog closes. XSecCoord and
 * XSecRoad take their DataCenter and StationSetup from an AppInstanceData passed as the sender.
 * The three FormCtrl methods build the same RecordModuleData in Edit mode and differ only in the
 * WorkerType and TypeXSection they set. SurveyTsuikai creates its TsuikaiDBData itself, starting
 * at number 0.
 */
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.XMeasureModule;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標データ管理用クラス
	/// </summary>
	public static class DataEdit
	{
		/// <summary>
		/// 座標データ実行メソッド。
		/// </summary>
		/// <param name = "instance">
		/// <para>データセンタ。</para>
		/// </param>
		public static DialogResult SurveyCollection(DataCenter instance)
		{
			// 初回ロード時に選択と同じ動作をさせないために、Leave後、loadしない
			using (ListViewBasicMeasure dsp = new ListViewBasicMeasure(instance))
			{
				// ShowDialog blocks until the form closes. Its result is returned after the using
				// block has disposed the form, so callers get the result but never touch the form.
				return dsp.ShowDialog();
			}
		}

		/// <summary>
		/// 縦横断データ実行メソッド。
		/// </summary>
		/// <param name = "instance">
		/// <para>データセンタ。</para>
		/// </param>
		/// <remarks>
		/// DataEditクラスは画面生成とその遷移動作の成立のみ担う。
		/// データ関連の処理は専用クラスへ実装
		/// </remarks>
		public static DialogResult XSection(DataCenter instance)
		{
			// 初回ロード時に選択と同じ動作をさせないために、Leave後、loadしない
			using (XSecManageSelectForm frmXSecManage = new XSecManageSelectForm(instance))
			{
				// ロード時に選択そのものの動きをしてしまうため
				// 以前はcreateプロパティをfalseにしていたが、
				// createプロパティはインスタンスメソッド変更禁止のため、
				// menuItemの文字列を直接変更する
				frmXSecManage.MenuItemEndString = XSectionResource.View_MenuEditDataEndCaption;
				// The caption must be set before ShowDialog, because the form's load would
				// otherwise run with its default end-menu text.
				return frmXSecManage.ShowDialog();

			}
		}

		/// <summary>
		/// 縦横断座標データ管理画面表示
		/// </summary>
		/// <param name="sender">AppInstanceDataクラス</param>
		public static DialogResult XSecCoord(object sender)
		{
			// The sender is cast without a check, so anything that is not an AppInstanceData
			// throws InvalidCastException here before any form is created.
			AppInstanceData data = (AppInstanceData)sender;
			XSecCoordData XCData = new XSecCoordData();
			XCData.DataCenter = data.DataCenter;
			XCData.StationSetup = data.StationSetup;
			using(XSecCoordDataPageManage dsp = new XSecCoordDataPageManage(XCData))
			{
				return dsp.ShowDialog();
			}
		}

		/// <summary>
		/// 縦横断通り・線ポイント管理画面表示
		/// </summary>
		/// <param name="sender">AppInstanceDataクラス</param>
		public static DialogResult XSecRoad(object sender)
		{
			AppInstanceData data = (AppInstanceData)sender;
			XSecRoadData XCData = new XSecRoadData();
			XCData.DataCenter = data.DataCenter;
			XCData.StationSetup = data.StationSetup;
			using(XSecRoadDataPageManage dsp = new XSecRoadDataPageManage(XCData))
			{
				return dsp.ShowDialog();
			}
		}

		/// <summary>
		/// 出来形計測データ編集(管理点)呼出し
		/// </summary>
		/// <param name="instance">DataCenterクラス</param>
		public static DialogResult FormCtrl_Control(DataCenter instance)
		{
			// Editの場合別で初期化メソッドを実行する
			RecordModuleData recordData = new RecordModuleData(instance);
			// Managed points use the Controled worker type with the Control section type.
			// FormCtrl_Regio uses the same worker type with Regio, and FormCtrl_User pairs Any
			// with User.
			recordData.WorkerType = FormControlMeasurePoint.MeasureSectionType.Controled;
			recordData.TypeXSection = RecordModuleData.FormCtrlXSectionType.Control;
			recordData.RecordWay = RecordModuleData.Record_Way.Edit;

			// Editの場合別で初期化メソッドを実行する
			using (FormCtrlEditPageManage dsp = new FormCtrlEditPageManage(recordData))
			{
				return dsp.ShowDialog();
			}
		}

		/// <summary>
		/// 出来形計測データ編集(任意)呼出し
		/// </summary>
		/// <param name="instance">DataCenter</param>
		public static DialogResult FormCtrl_User(DataCenter instance)
		{
			// Editの場合別で初期化メソッドを実行する
			RecordModuleData recordData = new RecordModuleData(instance);
			// Only WorkerType and TypeXSection differ from FormCtrl_Control; RecordWay stays Edit.
			recordData.WorkerType = FormControlMeasurePoint.MeasureSectionType.Any;
			recordData.TypeXSection = RecordModuleData.FormCtrlXSectionType.User;
			recordData.RecordWay = RecordModuleData.Record_Way.Edit;

			// Editの場合別で初期化メソッドを実行する
			using (FormCtrlEditPageManage dsp = new FormCtrlEditPageManage(recordData))
			{
				return dsp.ShowDialog();
			}
		}

		/// <summary>
		/// 出来形計測データ編集(任意)_通り芯呼出し
		/// </summary>
		/// <param name="instance">DataCenter</param>
		public static DialogResult FormCtrl_Regio(DataCenter instance)
		{
			// Editの場合別で初期化メソッドを実行する
			RecordModuleData recordData = new RecordModuleData(instance);
			// This uses the same worker type as FormCtrl_Control and changes only the section
			// type, so both screens edit Controled records.
			recordData.WorkerType = FormControlMeasurePoint.MeasureSectionType.Controled;
			recordData.TypeXSection = RecordModuleData.FormCtrlXSectionType.Regio;
			recordData.RecordWay = RecordModuleData.Record_Way.Edit;
			
			// Editの場合別で初期化メソッドを実行する
			using (FormCtrlEditPageManage dsp = new FormCtrlEditPageManage(recordData))
			{
				return dsp.ShowDialog();
			}
		}
		
		/// <summary>
		/// 追加工事編集ページマネージャ表示
		/// </summary>
		/// <param name="instance">DataCenterKlass</param>
		public static DialogResult SurveyTsuikai(DataCenter instance)
		{
			var data = new TsuikaiDBData();
			// The page manager starts at number 0; nothing else is set on the data object before
			// it is shown.
			data.CurrentTsuikaiNum = 0;

			// 初回ロード時に選択と同じ動作をさせないために、Leave後、loadしない
			using (var dsp = new TsuikaiEditPageManage(instance, data))
			{
				return dsp.ShowDialog();
			}
		}
	}

}

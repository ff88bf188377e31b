/*
 * Wraps list and map pickers for cross-sections, composed points and Dekigata data around the
 * DataCenter held by the base class. Each public method shows a modal form. On OK it stores
 * CopyXSection of the form's selection in SelectedXSection. The composed-point variants also copy
 * the chosen data into the caller's object. List pickers can be given a filter through the
 * Extraction event, which is forwarded to the form; map pickers are not.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{	// XSection データ制御処理

	public class XSectionControlApp: XSectionControlEx
	{	// 選択された横断データ 
		/// <summary>
		/// Starts as a new XSection, so until a pick ends with OK the getter returns this instance
		/// rather than null.
		/// </summary>
		private XSection m_SelectedXSection = new XSection();

		public XSectionControlApp(DataCenter instance): base(instance)
		{
		}
		
		public delegate List<XSectionData> ExtractionDelegete(List<XSectionData> xsecList);

		public event ExtractionDelegete Extraction;
		/// <summary>
		/// The form calls this method, which forwards to this class's own subscribers. With several
		/// subscribers, the last one's return value is the result.
		/// </summary>
		private List<XSectionData> control_Extraction(List<XSectionData> xSecList)
		{
			return this.Extraction(xSecList);
		}

		#region プロパティ

		/// <summary>
		/// 選択された横断データ
		/// </summary>
		public XSection SelectedXSection
		{ 
			get
			{
				return m_SelectedXSection;
			}
			private set
			{
				m_SelectedXSection = value;
			}
		}
		#endregion

		#region リスト選択

		/// <summary>
		/// 横断データリスト選択
		/// </summary>
		public DialogResult ListSelect(XSection xSection)
		{	// 横断データリスト選択フォーム
			using (ListRoadXSectionForm form = new ListRoadXSectionForm(m_Instance, xSection))
			{
				return this.ListSelect(form);		
			}
		}

		/// <summary>
		/// 横断データリスト選択
		/// </summary>
		private DialogResult ListSelect(BaseListRoadXSectionForm form)
		{
			// The form is hooked only when a subscriber exists, so control_Extraction is never
			// reached with an empty event.
			if(this.Extraction != null)
			{
				form.Extraction += new BaseListRoadXSectionForm.ExtractionDelegete(this.control_Extraction);
			}
			DialogResult result = form.ShowDialog();
			if(result == DialogResult.OK)
			{	// 選択された横断データ(基準に対しての現地値)
				// SelectedXSection is replaced only on OK; a cancel keeps the previous selection.
				this.SelectedXSection = CopyXSection(m_Instance, form.SelectedXSection);
			}
			return result;
		}
		
		/// <summary>
		/// 横断データリスト選択
		/// </summary>
		public DialogResult ListSelectComposedPnt(RoadComposedPntData data)
		{	
			using (ListRoadComposedPntForm form = new ListRoadComposedPntForm(m_Instance, data))
			{
				DialogResult result = this.ListSelect(form);		
				if(result == DialogResult.OK)
				{
					// Only on OK is the caller's object overwritten in place through Copy. By then
					// ListSelect has already updated SelectedXSection.
					data.Copy(form.RoadComposedPntData);
				}
				return result;
			}
		}

		/// <summary>
		/// 出来形形状リスト選択
		/// </summary>
		public DialogResult ListSelectDekigata(XSection xSection)
		{	// 出来形形状リスト選択フォーム
			using (ListRoadFormControlForm form = new ListRoadFormControlForm(m_Instance, xSection))
			{
				return this.ListSelect(form);		
			}
		}
		#endregion

		#region 地図選択
		/// <summary>
		/// 横断データ地図選択
		/// </summary>
		public DialogResult MapSelect(XSection xSection)
		{	// 横断データ地図選択フォーム
			using (MapRoadXSectionForm form = new MapRoadXSectionForm(m_Instance, xSection))
			{
				return this.MapRoadSelectForm(form);		
			}
		}

		/// <summary>
		/// 横断データ地図選択
		/// </summary>
		private DialogResult MapRoadSelectForm(BaseMapRoadForm form)
		{
			// Unlike ListSelect, this path attaches no Extraction filter.
			DialogResult result = form.ShowDialog();
			if(result == DialogResult.OK)
			{	// 選択された横断データ(基準に対しての現地値)
				this.SelectedXSection = CopyXSection(m_Instance, form.SelectedXSection);
			}
			return result;
		}

		/// <summary>
		/// 横断データ地図選択
		/// </summary>
		public DialogResult MapSelectComposedPnt(RoadComposedPntData data)
		{	
			using (MapRoadComposedPntForm form = new MapRoadComposedPntForm(m_Instance, data))
			{
				DialogResult result = this.MapRoadSelectForm(form);		
				if(result == DialogResult.OK)
				{
					data.Copy(form.RoadComposedPntData);
				}
				return result;
			}
		}

		/// <summary>
		/// 横断データ地図選択
		/// </summary>
		public DialogResult MapSelectDekigata(XSection xSection)
		{	
			using (MapRoadFormControlForm form = new MapRoadFormControlForm(m_Instance, xSection))
			{
				return this.MapRoadSelectForm(form);		
			}
		}

		/// <summary>
		/// 出来形形状地図マップ選択
		/// </summary>
		public DialogResult ListMapSelectDekigata(XSection xSection)
		{	// 出来形形状リスト選択フォーム
			// Although the form combines list and map, it goes through ListSelect, so the
			// Extraction filter applies.
			using (ListMapLoadFormControlForm form = new ListMapLoadFormControlForm(m_Instance, xSection))
			{
				return this.ListSelect(form);		
			}
		}
		#endregion
	}

}

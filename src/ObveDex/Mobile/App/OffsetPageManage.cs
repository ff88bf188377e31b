/*
 * Builds the page sequence for one offset session from a shared OffsetData: a line offset input
 * page or a curve parameter page, followed by a results page, then moves to the first page. Every
 * page is given the same OffsetData instance, so they share its state.
 */
using System;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ＴＴコネンジ - オフセットページ管理クラス
	/// </summary>
	internal sealed class OffsetPageManage : UIParts.BaseFormPageManage
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private OffsetData m_Data;

		private LineOffsetForm m_LineOffset;		// 直線オフセット
		private DefinitionCurvePrmForm m_DefCurve;	// 曲線パラメータ
		private OffsetResultsForm m_Results;		// 計算結果


		#region コンポーネント デザイナで生成されたコード

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetPageManage));
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Bottom
			// 
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			// 
			// this
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Name = "OffsetPageManage";
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private OffsetPageManage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public OffsetPageManage(OffsetData data)
		{
			// Errors during construction are shown with ExceptionMessage instead of propagating,
			// so the object can exist with pages missing; the wait cursor is reset in every case.
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				m_Data = data;

				InitializeComponent();

				Init();
			}
			catch (Exception er)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				ExceptionMessage.Show(er);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}


		private void Init()
		{
			// An OffsetType other than Line or Curve adds no pages.
			switch (m_Data.OffsetType)
			{
				case OffsetType.Line:
					Init_Line();
					break;
				case OffsetType.Curve:
					Init_Curve();
					break;
			}
		}

		private void Init_Line()
		{
			m_Data.OffsetType = OffsetType.Line;

			// Null checks keep each form from being added twice; the input page is added before
			// the results page, so page 0 is the input page.
			if(m_LineOffset == null)
			{
				m_LineOffset = new LineOffsetForm(m_Data);
				Add(m_LineOffset);
			}
			if(m_Results == null)
			{
				m_Results = new OffsetResultsForm(m_Data);
				Add(m_Results);
			}

			this.MoveToTheStartPage(0);
		}

		private void Init_Curve()
		{
			m_Data.OffsetType = OffsetType.Curve;

			if (m_DefCurve == null)
			{
				m_DefCurve = new DefinitionCurvePrmForm(m_Data);
				Add(m_DefCurve);
			}
			if (m_Results == null)
			{
				m_Results = new OffsetResultsForm(m_Data);
				Add(m_Results);
			}

			this.MoveToTheStartPage(0);
		}
	}
}

using System;

using ObveDex.Mobile.App;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 蜃ｺ譚･蠖｢謨ｴ逅・虚菴懶ｼ圧aseFormPageManage・・
	/// </summary>
	public sealed class CalcAsBuildPageManage : BaseFormPageManage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// 譁ｭ髱｢謚雁・笆・ｸｶ髟ｷ邱ｨ髮・判髱｢繧､繝ｳ繧ｹ繧ｿ繝ｳ繧ｹ
		/// </summary>
		CalcAsBuildSectionForm m_CalcAsBuildSection;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CalcAsBuildPageManage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Name = "CalcAsBuildPageManage";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 蜃ｺ譚･蠖｢謨ｴ逅・虚菴懶ｼ医ヶ繝ｩ繧ｦ繧ｶ驕ｸ謚樒判髱｢・・
		/// </summary>
		BaseCalcAsBuiltData m_Data = new BaseCalcAsBuiltData();

		/// <summary>
		/// 繧ｳ繝ｳ繧ｹ繝医Λ繧ｯ繧ｿ
		/// </summary>
		/// <param name="data">BaseCalcAsBuiltData</param>
		public CalcAsBuildPageManage(BaseCalcAsBuiltData data)
		{
			// The wait cursor covers building and opening the first page. The finally block always
			// puts the default cursor back, even when an error is shown.
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// This replaces the default instance created in the field initializer, so the
				// caller and the section form share one data object. A null argument is stored as
				// given.
				m_Data = data;

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				// Init uses m_Data, so it has to run after the assignment above.
				this.Init();
				
			}
			catch(Exception exp)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				ExceptionMessage.Show(exp);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		#region 騾壼ｸｸ蜃ｦ逅・

		/// <summary>
		/// 蛻晄悄蛹門・逅・
		/// </summary>
		private void Init()
		{
			// 謌ｻ繧雁､蛻晄悄蛹・
			if (m_CalcAsBuildSection == null)
			{
				// The section form is created only once and gets the same data object this manager
				// holds.
				m_CalcAsBuildSection = new CalcAsBuildSectionForm(m_Data);

				// 鬆・分菫晄戟驟榊・蜿門沿
				this.Add(m_CalcAsBuildSection);

			}

			// Index 0 is the section form, the only page added.
			this.MoveToTheStartPage(0);
		}

		#endregion



	}

	/// <summary>
	/// 蜀咲ｷｨ髮・判髱｢蜈･蜉帙ョ繝ｼ繧ｿ繧ｯ繝ｩ繧ｹ
	/// 菴ｿ逕ｨ蜈茨ｼ誕CalcAsBuildPageManage/CalcAsBuildSectionForm
	/// </summary>
	public class BaseCalcAsBuiltData
	{

		DataCenter m_DataCenter;

		/// <summary>
		/// 蜈ｨ蛯驟榊・DataCenter
		/// </summary>
		public DataCenter DataCenter
		{
			get { return m_DataCenter; }
			set { m_DataCenter = value; }
		}
		SurveyCoordinate m_CoordBP = new SurveyCoordinate();
		/// <summary>
		/// 蜷域・蠎ｧ讓呻SP
		/// </summary>
		public SurveyCoordinate CoordBP
		{
			get { return m_CoordBP; }
			set { m_CoordBP = value; }
		}
		SurveyCoordinate m_CoordEP = new SurveyCoordinate();
		/// <summary>
		/// 蜷域・蠎ｧ讓呻EP
		/// </summary>
		public SurveyCoordinate CoordEP
		{
			get { return m_CoordEP; }
			set { m_CoordEP = value; }
		}
		/// <summary>
		/// The cumulative values start as DataEmpty, not zero, so they are unset until assigned.
		/// </summary>
		Distance m_CumulativeBP = Distance.DataEmpty;
		/// <summary>
		/// 邱冗ｷｨBP
		/// </summary>
		public Distance CumulativeBP
		{
			get { return m_CumulativeBP; }
			set { m_CumulativeBP = value; }
		}
		Distance m_CumulativeEP = Distance.DataEmpty;
		/// <summary>
		/// 邱冗ｷｨEP
		/// </summary>
		public Distance CumulativeEP
		{
			get { return m_CumulativeEP; }
			set { m_CumulativeEP = value; }
		}

		/// <summary>縲宣怙蟋句泄譁ｭ髱｢縺九″
		/// trueI莠檎ｷ夐ｸ「縺ｮ譁ｭ髱｢繧偵・繧ｭ繝・ヨ陦ｨ遉ｺ
		/// </summary>
		bool m_OpenAsFirst = false;
		/// <summary>
		/// 譛・刀繝ｪ繧ｯ繧ｨ繧ｹ繝育忰蜿ｷ菫晄戟荳隕ｧ
		/// </summary>
		public bool OpenAsFirst
		{
			get { return m_OpenAsFirst; }
			set { m_OpenAsFirst = value; }
		}

		/// <summary>
		/// 繧ｳ繝ｳ繧ｹ繝医Λ繧ｯ繧ｿ
		/// </summary>
		public BaseCalcAsBuiltData()
		{

		}

	}
}

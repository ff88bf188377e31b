/*
 * Shows the About dialog. On load it picks a logo by display type, adds "-Z" to the type label and
 * hides the upload button, then fills in the version, build and package name. The designer wires
 * Load and the button clicks to thin wrappers that forward to the Event_ handlers. The pass-code
 * button sets Confirmation before closing, so the caller can read it once the dialog returns.
 * Handler exceptions go to ExceptionMessage and are not rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// アバウトフォーム
	/// </summary>
	internal sealed partial class AboutForm : BaseSmallForm
	{
		#region メンバ

		/// <summary>パスコードの確認</summary>
		private bool m_Confirmation = false;
		/// <summary>パッケージ</summary>
		private UInt32 m_Package = 0;

		#endregion

		#region プロパティ

		/// <summary>パスコードの確認</summary>
		public bool Confirmation
		{
			// Stays false unless the pass-code button closed the form.
			get { return ( m_Confirmation ); }
		}

		#endregion

		#region 構築/消滅

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AboutForm()
		{
			InitializeComponent();

			m_Confirmation = false;

			SetSmallForm ( this );
		}

		#endregion

		#region メソッド
		#region イベント関連

		private void Event_Load ( object sender, EventArgs e )
		{
			try
			{
				InitializeSize();

				System.Reflection.Assembly thisExe;
				thisExe = System.Reflection.Assembly.GetExecutingAssembly();
				System.Version ver = thisExe.GetName().Version;

				label_Version.Text = ver.Major + "." + ver.Minor + "." + ver.Build;
				label_Build.Text = ver.Revision.ToString();
			
				m_Package = AppPackageTool.PackageAprication;

				ShowPackageName();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show ( ex );
			}
		}

		/// <summary>
		/// ＯＫボタンを押した
		/// </summary>
		private void Event_ButtonOK_Click ( object sender, EventArgs e )
		{
			try
			{
				Close();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show ( ex );
			}
		}
		
		private void Event_ButtonPassCode_Click ( object sender, EventArgs e )
		{
			try
			{
				m_Confirmation = true;
				Close();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show ( ex );
			}
		}

		#endregion
		#region イベント

		private void form_Load ( object sender, EventArgs e )
		{
			if ( DPITool.DisplayType.VGA == DPITool.Type )
			{
				pictureBox1.Image = Properties.Resources.BellerioLogoVGA;
			}
			else
			{
				pictureBox1.Image = Properties.Resources.BellerioLogo;
			}

			string _type = string.Empty;

			// Appends to the text the resources gave the label, so "X" becomes "X-Z".
			_type = string.Format( "{0}{1}", label_Type.Text, "-Z" );

			label_Type.Text = _type;

			// FTP_Uplodaボタンの非表示
			Btn_LogUpload.Visible = false;

			// Forwarded last, after the image and label changes; only the forwarded part is inside
			// a try block.
			Event_Load(sender, e);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void buttonPassCode_Click(object sender, EventArgs e)
		{
			Event_ButtonPassCode_Click(sender, e);
		}

		/// <summary>
		/// FTPUploadを押した
		/// </summary>
		private void Event_ButtonFTPUpload_Click( object sender, EventArgs e )
		{
			try
			{
				using ( FTPUploadProgresForm form = new FTPUploadProgresForm() )
				{
					// Only an OK result shows the success message and closes this form; any other
					// result shows the error text and leaves it open.
					if ( DialogResult.OK == form.ShowDialog() )
					{
						MesBox.Show( form.SuccessMessage, MessageBoxIcon.Information );
						Close();
					}
					else
					{
						MesBox.Show( form.ErrorMessage, MessageBoxIcon.Error );
					}
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show ( ex );
			}
		}

		private void ShowPackageName()
		{
			String _name = string.Empty;

			// Code 4 and any code without a case leave the package label empty.
			switch ( m_Package )
			{
			case 1:
				_name = Properties.Resources.PackageBasic;
				break;
			case 2:
				_name = Properties.Resources.PackageFormctrl;
				break;
			case 3:
				_name = Properties.Resources.PackageBasicFormctrl;
				break;
			case 11:
				_name = Properties.Resources.PackageBasicFormctrlV4;
				break;
			case 5:
				_name = Properties.Resources.PackageBasicFormctrlTsuikai;
				break;
			case 15:
				_name = Properties.Resources.PackageBasicFormctrlV4Tsuikai;
				break;
			case 4:
			default:
				break;
			}

			label_Package.Text = _name;
		}

		private void InitializeSize()
		{
		}

		#endregion
		#endregion
	}
}

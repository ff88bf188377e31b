using System;
using System.Threading;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Executes the entry point of the application.
	/// </summary>
	static class AppMain
	{
		/// <summary>
		/// Main method.
		/// </summary>
		[MTAThread]
		static void Main()
		{
			// ThreadUnhandledException...処理(メインUIにトラップされないシングルスレッドの場合のみ有効)
			Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler( Application_UnhandledException );

			// レジストリ情報をセットする.
			Common.RegistryMgr.RegistryRoot = @"Software\ObveDex\Mobile\LANDRiV-NivoZ\";	// TSUNAMI対応
			Common.RegistryMgr.ApplicationName = @"LANDRiV";	// TSUNAMI対応

			// アプリケーション実行
			Application.Run( new AppMainLoadForm() );
		}

		/// <summary>
		/// Handles the UnhandledException event of the Application control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Exception"/> instance containing the event data.</param>
		static void Application_UnhandledException( object sender, UnhandledExceptionEventArgs e )
		{
			// ExceptionObject may be a non-Exception object; those are ignored.
			Exception ex = e.ExceptionObject as Exception;

			if ( ex == null )
			{
				return;
			}

			// The message is built but only the exception itself is passed to the display.
			string message = Properties.Resources.ErrorSystem;
			message += ex.Message;

			UIParts.ExceptionMessage.Show( ex );
		}
	}
}

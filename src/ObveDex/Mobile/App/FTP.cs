/*
 * Uploads files to an FTP server with FtpWebRequest and opens a new request for each operation
 * instead of holding a session. Connect stores the credentials and checks them by listing the
 * root. ChangeDirectory builds the next relative path and commits it only if listing that path
 * succeeds, and SendFile writes into the directory last committed. The credentials and the
 * relative directory are the only state shared between calls, so ChangeDirectory can only succeed
 * after Connect, and Disconnect forgets both.
 */
using System;
using System.IO;
using System.Net;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// FTP サーバーへのファイル送信(ログイン、ディレクトリ移動、ファイル送信)
	/// </summary>
	/// <remarks>
	/// 要求ごとに FtpWebRequest で接続する。Connect と ChangeDirectory はサーバーの一覧取得で確かめる。
	/// </remarks>
	public class FTP
	{
		/// <summary>ホスト名</summary>
		private string m_Host;
		/// <summary>ログインユーザー</summary>
		private NetworkCredential m_Credential;
		/// <summary>現在のディレクトリ(ルートからの相対)</summary>
		private string m_Directory = string.Empty;

		/// <summary>接続先ホストを指定して作る</summary>
		public FTP(string host)
		{
			// The defaults are the standard FTP control port 21 and a 10000 ms timeout; both can
			// be changed through the properties before the next request.
			m_Host = host;
			Port = 21;
			ConnectionTimeout = 10000;
		}

		/// <summary>ポート番号</summary>
		public int Port { get; set; }

		/// <summary>応答待ちのタイムアウト(ミリ秒)</summary>
		public int ConnectionTimeout { get; set; }

		/// <summary>ログインする</summary>
		/// <returns>ログインできたとき true</returns>
		public bool Connect(string user, string password)
		{
			// The credentials are stored before listing because List returns false without them,
			// and the directory is reset so a reconnect starts at the root.
			m_Credential = new NetworkCredential(user, password);
			m_Directory = string.Empty;
			// There is no separate login step, so a wrong user, password, host or port, or any
			// network failure, all come back as false from this listing.
			return List(m_Directory);
		}

		/// <summary>現在のディレクトリからの相対でディレクトリを移る</summary>
		/// <returns>移れたとき true</returns>
		public bool ChangeDirectory(string directory)
		{
			// The argument is appended as given, for example an empty path plus 'data' gives
			// 'data', and then 'out' gives 'data/out'.
			string next = (m_Directory.Length == 0) ? directory : m_Directory + "/" + directory;
			if (!List(next))
			{
				return false;
			}
			// The path is committed only after the server lists it, so a failed move leaves the
			// current directory unchanged.
			m_Directory = next;
			return true;
		}

		/// <summary>ストリームの内容を、path のファイル名で現在のディレクトリへ送る</summary>
		/// <returns>送れたとき true</returns>
		public bool SendFile(Stream stream, string path)
		{
			try
			{
				// Only the file name part of path is kept, so a local path ending in 'a.csv' is
				// stored as 'a.csv' in the current directory.
				FtpWebRequest request = CreateRequest(CombinePath(m_Directory, Path.GetFileName(path)), WebRequestMethods.Ftp.UploadFile);
				using (Stream output = request.GetRequestStream())
				{
					// The stream is copied from its current position to its end, and the using
					// block closes the upload stream before the response is requested.
					stream.CopyTo(output);
				}
				using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
				{
					// ClosingData (226) and FileActionOK (250) are the replies for a completed
					// transfer, and any other status is reported as false.
					return response.StatusCode == FtpStatusCode.ClosingData || response.StatusCode == FtpStatusCode.FileActionOK;
				}
			}
			catch (WebException)
			{
				// Only WebException becomes false; other exception types propagate to the caller.
				return false;
			}
		}

		/// <summary>切断する(要求ごとに接続を閉じるので、ログイン情報を捨てるだけ)</summary>
		public void Disconnect()
		{
			// Nothing needs closing on the server because every request uses KeepAlive false, and
			// clearing the credentials makes List fail until Connect runs again.
			m_Credential = null;
			m_Directory = string.Empty;
		}

		/// <summary>ディレクトリの一覧を取得できるか</summary>
		private bool List(string directory)
		{
			if (m_Credential == null)
			{
				return false;
			}
			try
			{
				// An empty file name adds a trailing slash, so 'data' is listed as 'data/', while
				// the root gives an empty path.
				FtpWebRequest request = CreateRequest(CombinePath(directory, string.Empty), WebRequestMethods.Ftp.ListDirectory);
				using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
				{
					// The listing text is discarded, because reading it only confirms that the
					// login and the directory are accepted.
					reader.ReadToEnd();
					return true;
				}
			}
			catch (WebException)
			{
				return false;
			}
		}

		private static string CombinePath(string directory, string fileName)
		{
			if (directory.Length == 0)
			{
				return fileName;
			}
			return directory + "/" + fileName;
		}

		private FtpWebRequest CreateRequest(string path, string method)
		{
			// The URL is the host, a colon, the port, a slash and the relative path; for port 21
			// and path 'data/a.csv' the path follows ':21/'.
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + m_Host + ":" + Port + "/" + path);
			request.Method = method;
			request.Credentials = m_Credential;
			// The same value limits both the wait for the server and each read or write on the
			// data stream.
			request.Timeout = ConnectionTimeout;
			request.ReadWriteTimeout = ConnectionTimeout;
			// Each request closes its connection, uses passive mode, where the client opens the
			// data connection, and uses binary mode, which sends the bytes unchanged.
			request.KeepAlive = false;
			request.UsePassive = true;
			request.UseBinary = true;
			return request;
		}
	}
}

/*
 * Checks network availability and sends authenticated HTTP GET requests. Both senders go through
 * GetResponse, which builds a GET request carrying a NetworkCredential, and both treat only status
 * 200 as success. IsConnectedToInternet reports whether any network interface is available, not
 * whether a given server can be reached.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ネットワーク接続の確認と HTTP GET の送受信
	/// </summary>
	public static class NetworkUtility
	{
		/// <summary>ネットワーク接続があるか</summary>
		public static bool IsConnectedToInternet()
		{
			return NetworkInterface.GetIsNetworkAvailable();
		}

		/// <summary>
		/// HTTP GET を送り、応答の本文をファイルに保存する
		/// </summary>
		/// <param name="url">URL</param>
		/// <param name="user">認証ユーザー</param>
		/// <param name="password">認証パスワード</param>
		/// <param name="preAuthenticate">true:最初の要求から認証情報を付ける</param>
		/// <param name="filePath">保存先ファイル</param>
		/// <returns>応答が正常で保存できたとき true</returns>
		public static bool MakeFileByHttpGetResponse(string url, string user, string password, bool preAuthenticate, string filePath)
		{
			try
			{
				using (HttpWebResponse response = GetResponse(url, user, password, preAuthenticate))
				{
					// Error statuses make GetResponse throw a WebException, which lands in the
					// catch; other non-200 statuses reach this check.
					if (response.StatusCode != HttpStatusCode.OK)
					{
						return false;
					}
					// The file is created only after a 200 response, and File.Create replaces any
					// existing file at filePath.
					using (Stream input = response.GetResponseStream())
					using (FileStream output = File.Create(filePath))
					{
						input.CopyTo(output);
					}
				}
				return true;
			}
			catch (WebException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
		}

		/// <summary>
		/// HTTP GET を送る
		/// </summary>
		/// <param name="url">URL</param>
		/// <param name="user">認証ユーザー</param>
		/// <param name="password">認証パスワード</param>
		/// <param name="preAuthenticate">true:最初の要求から認証情報を付ける</param>
		/// <returns>応答が正常のとき true</returns>
		public static bool HttpSendGetMethod(string url, string user, string password, bool preAuthenticate)
		{
			try
			{
				using (HttpWebResponse response = GetResponse(url, user, password, preAuthenticate))
				{
					// Only WebException becomes false; other exceptions, such as one from
					// WebRequest.Create for a malformed URL, reach the caller.
					return response.StatusCode == HttpStatusCode.OK;
				}
			}
			catch (WebException)
			{
				return false;
			}
		}

		private static HttpWebResponse GetResponse(string url, string user, string password, bool preAuthenticate)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "GET";
			request.Credentials = new NetworkCredential(user, password);
			request.PreAuthenticate = preAuthenticate;
			// The caller owns the returned response and disposes it with using.
			return (HttpWebResponse)request.GetResponse();
		}
	}
}

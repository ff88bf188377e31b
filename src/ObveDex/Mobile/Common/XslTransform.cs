using System;
using System.Xml;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// XSL スタイルシートで XML ファイルを変換するクラス
	/// </summary>
	public class XslTransform
	{
		private System.Xml.Xsl.XslCompiledTransform m_Transform = null;

		/// <summary>
		/// XSL スタイルシートを読み込む
		/// </summary>
		/// <param name="pathXSLT">XSL スタイルシートファイルパス</param>
		public void Load(string pathXSLT)
		{
			System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();
			xslt.Load(pathXSLT);
			m_Transform = xslt;
		}

		/// <summary>
		/// 読み込んだスタイルシートで XML ファイルを変換し、結果をファイルに書き込む
		/// </summary>
		/// <param name="pathXML">変換する XML ファイルパス</param>
		/// <param name="pathResult">変換結果のファイルパス</param>
		public void Transform(string pathXML, string pathResult)
		{
			if (m_Transform == null)
			{
				throw new InvalidOperationException("XSL stylesheet is not loaded.");
			}
			m_Transform.Transform(pathXML, pathResult);
		}
	}
}

/*
 * Keeps the location of a code list file, loading it from a registry setting and saving it back.
 * Read falls back to CodeList.xml in the running executable's folder when the stored path is empty
 * or names a file that does not exist. Write rebuilds the full path from Path and FileName before
 * storing it, so a new location is kept by setting those two properties and then calling Write.
 */
using ObveDex.Mobile.Common;
using System.IO;
using System.Reflection;

namespace ObveDex.Mobile.App
{
	class CodeListPrmIO
	{
		private const string CodeListReg = @"Settings\CodeList";
		private const string FullPathReg = "FullPath";
        private string m_FullPath = string.Empty;
        private string m_FileName = string.Empty;
        private string m_Path = string.Empty;

		public string FullPath
		{
			get { return this.m_FullPath; }
		}

        public string FileName
        {
            set { m_FileName = value; }
            get { return m_FileName; }
        }

        public string Path
        {
            set { m_Path = value; }
            get { return m_Path; }
        }

		public void Read()
		{
			// レジストリから値を読み込む
			string fullPath = (string)RegistryMgr.GetValue(CodeListReg, FullPathReg, string.Empty);

			if (fullPath == string.Empty)
			{	// デフォルト値
				SetDefaultPrm();
			}
			else
			{
				FileInfo fileInfo = new FileInfo(fullPath);

				// ファイルの存在をチェック
				if (fileInfo.Exists)
				{
					this.m_FullPath = fileInfo.FullName;
					this.m_Path = fileInfo.DirectoryName;
					this.m_FileName = fileInfo.Name;
				}
				else
				{	// デフォルト値
					this.SetDefaultPrm();
				}
			}
		}

		private void SetDefaultPrm()
		{
            this.m_Path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            this.m_FileName = "CodeList.xml";
            this.m_FullPath = System.IO.Path.Combine(this.m_Path, this.m_FileName);
		}

		public void Write()
		{
            // FullPath has no setter, so this is the only place where edits to Path or FileName
            // reach it.
            this.m_FullPath = System.IO.Path.Combine(this.m_Path, this.m_FileName);
			RegistryMgr.SetValue(CodeListReg, FullPathReg, this.m_FullPath);
		}
    }
}

/*
 * Shows a code list stored as XML as a tree of groups and codes, lets the user add, edit, delete
 * or import entries, and writes the tree back to the same XML file when it has changed. The
 * constructor reads the file location from m_Prm, and Initialize then fills the tree through
 * LoadCodeFile and RecursiveShowToTreeNode. OnPageLoad reloads the tree whenever the file's write
 * time differs from the one stored in m_DateTime. Every edit sets m_CodeListEdited, and both OK
 * and Cancel call CheckCodeListEdited, which rebuilds the XML through WriteCodeFile and
 * RecursiveShowToXml. Each tree node's Tag holds a NodeInfo, and loading, saving and every handler
 * cast Tag to NodeInfo to learn whether a node is a group or a code. In selection mode, OK stores
 * the chosen code in SelectedCode, raises CoordListClick and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Xml;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;


using ObveDex.Mobile.App.Properties;


namespace ObveDex.Mobile.App
{
	/// <summary>
	/// コードリスト選択画面
	/// </summary>
	public sealed class CodeListSelectForm : BaseFormNextPrev
	{
		#region 定数
		/// <summary>セクション要素名</summary>
		private const string RootNodeTagName = "codeList";

		#endregion

		#region デザイナ生成コード

		/// <summary>必要なデザイナ変数</summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Each node's Tag is a NodeInfo made by CreateGroupNode or CreateCodeNode; the load, save
		/// and button code all cast Tag back to NodeInfo.
		/// </summary>
		private System.Windows.Forms.TreeView treeView_Code;
		private System.Windows.Forms.ContextMenu contextMenu_Add;
		private System.Windows.Forms.MenuItem menuItem_AddCode;
		private System.Windows.Forms.MenuItem menuItem_AddGroup;
		/// <summary>
		/// Added to BaseFormMenu and wired to the import handler, which loads another code list
		/// file.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItem1;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true</param>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created parts; it is disposed only on an explicit Dispose,
			// not from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッド
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeListSelectForm));
			this.treeView_Code = new System.Windows.Forms.TreeView();
			this.contextMenu_Add = new System.Windows.Forms.ContextMenu();
			this.menuItem_AddCode = new System.Windows.Forms.MenuItem();
			this.menuItem_AddGroup = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			this.button_First.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// button_Second
			// 
			resources.ApplyResources(this.button_Second, "button_Second");
			this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Third
			// 
			resources.ApplyResources(this.button_Third, "button_Third");
			this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
			// 
			// button_Fourth
			// 
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.treeView_Code);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Bottom
			// 
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.Add(this.menuItem1);
			// 
			// treeView_Code
			// 
			resources.ApplyResources(this.treeView_Code, "treeView_Code");
			this.treeView_Code.Name = "treeView_Code";
			// 
			// contextMenu_Add
			// 
			this.contextMenu_Add.MenuItems.Add(this.menuItem_AddCode);
			this.contextMenu_Add.MenuItems.Add(this.menuItem_AddGroup);
			// 
			// menuItem_AddCode
			// 
			resources.ApplyResources(this.menuItem_AddCode, "menuItem_AddCode");
			this.menuItem_AddCode.Click += new System.EventHandler(this.menuItem_AddCode_Click);
			// 
			// menuItem_AddGroup
			// 
			resources.ApplyResources(this.menuItem_AddGroup, "menuItem_AddGroup");
			this.menuItem_AddGroup.Click += new System.EventHandler(this.menuItem_AddGroup_Click);
			// 
			// menuItem1
			// 
			resources.ApplyResources(this.menuItem1, "menuItem1");
			this.menuItem1.Click += new System.EventHandler(this.menuItem_Inport_Click);
			// 
			// CodeListSelectForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "reg_code";
			this.MapTsIcon = MapTsType.Nothing;
			this.Name = "CodeListSelectForm";
			this.PanelBottom = false;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region フィールド

		/// <summary>コードリストファイルのパス</summary>
		private string m_CodeListFilePath;
		/// <summary>データ内容の変更チェック</summary>
		private bool m_CodeListEdited;
		/// <summary>コードリスト登録アイコン用</summary>
		private ImageList m_ImageList;
		/// <summary>作業ファイルの最終更新時間</summary>
		private DateTime m_DateTime;
		/// <summary>選択したコード</summary>
		private CodeAttribute m_SelectedCode;
		/// <summary>編集モードフラグ</summary>
		private bool m_EditMode;
		#endregion

		#region イベント



		/// <summary>
		/// コードリストクリックイベント
		/// </summary>
		public event EventHandler CoordListClick;

		#endregion イベント

		#region プロパティ

		/// <summary>
		/// Holds the CodeAttribute of the code node chosen with OK in selection mode; it keeps its
		/// default value until then.
		/// </summary>
		public CodeAttribute SelectedCode
		{
			get { return m_SelectedCode; }
		}

		/// <summary>
		/// Write-only; set it before the page loads, because OnPageLoad reads it to switch the
		/// buttons and the OK handler reads it to choose between save-and-close and picking a code.
		/// </summary>
		public bool EditMode
		{
			set { m_EditMode = value; }
		}
		#endregion

		#region コードリストパラメータ
		/// <summary>
		/// コードリストパラメータ
		/// </summary>
		private CodeListPrmIO m_Prm = new CodeListPrmIO();
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CodeListSelectForm()
		{
			try
			{
				InitializeComponent();
				// Skips file access in design mode, so the designer can build the form without a
				// code list file.
				if (!DesignSupport.IsDesignMode)
				{
					Cursor.Current = Cursors.WaitCursor;

                    // Read must run before FullPath is used, since FullPath comes from the
                    // parameters it loads.
                    m_Prm.Read();
                    Initialize(m_Prm.FullPath);
                    // The write time is taken after loading, so OnPageLoad has a value to compare
                    // and reloads only when the file changes afterwards.
                    m_DateTime = File.GetLastWriteTime(m_Prm.FullPath);
                }
			}
			catch (Exception ex)
			{
				// The cursor is reset before the error dialog opens, so the message is not shown
				// under a wait cursor.
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		#endregion

		/// <summary>
		/// Fills the tree, records the path that saves will go to, and clears the edit flag. It
		/// then rebuilds the image list: index 0 is the COORD_LIST icon used by group nodes and
		/// index 1 is the COORD_NOW icon used by code nodes, which matches the ImageIndex values
		/// set in CreateGroupNode and CreateCodeNode. The image size comes from the first icon.
		/// </summary>
		private void Initialize(string codelistFilePath)
		{
			LoadCodeFile(codelistFilePath);
			m_CodeListFilePath = codelistFilePath;
			m_CodeListEdited = false;
			Icon icon1 = AppResources.LoadIcon(IconType.COORD_LIST);
			Icon icon2 = AppResources.LoadIcon(IconType.COORD_NOW);
			this.m_ImageList = new ImageList();
			this.m_ImageList.ImageSize = new Size(icon1.Width, icon1.Height);
			this.m_ImageList.Images.Add(icon1);
			this.m_ImageList.Images.Add(icon2);
			this.treeView_Code.ImageList = this.m_ImageList;
		}

		private void LoadCodeFile(string codeFilePath)
		{
			try
			{
				// Clearing first means a missing file or a wrong root element leaves an empty tree
				// rather than the previous list.
				treeView_Code.Nodes.Clear();

				XmlDocument xmlDoc = new XmlDocument();
				// With a null resolver, external resources such as DTDs and entities are not
				// fetched while the document loads.
				xmlDoc.XmlResolver = null;

				if (File.Exists(codeFilePath))
				{
					xmlDoc.Load(codeFilePath);

					XmlNode root = xmlDoc.DocumentElement;
					// Only a root named codeList is imported; any other root leaves the tree empty
					// without a message.
					if (root.Name == RootNodeTagName)
					{
						// コードリストを取り込み
						RecursiveShowToTreeNode(root, null);
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is shown and swallowed, so Initialize goes on to set the path and
				// icons even when loading fails.
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Turns each child of the XML node into a tree node. A group element becomes a group node
		/// named by its name attribute, and its children are read recursively. A code element
		/// becomes a code node built from its remark attribute and inner text. Example:
		/// &lt;codeList&gt;&lt;group name="A"&gt;&lt;code
		/// remark="r"&gt;12&lt;/code&gt;&lt;/group&gt;&lt;/codeList&gt; gives a top node "A" with a
		/// child "12 r".
		/// </summary>
		private void RecursiveShowToTreeNode(XmlNode Parentnode, TreeNode ParenttreeNode)
		{
			TreeNode treeNode;

			foreach (XmlNode node in Parentnode.ChildNodes)
			{
				treeNode = new TreeNode();

				switch (node.Name)
				{
					case "group":
						string groupText = ((XmlElement)node).GetAttribute("name");
						treeNode = CreateGroupNode(groupText);
						break;
					case "code":
						CodeAttribute ca = new CodeAttribute();
						ca.Remark = ((XmlElement)node).GetAttribute("remark");
						ca.Code = ((XmlElement)node).InnerText;
						treeNode = CreateCodeNode(ca);
						break;
				}

				// The Create methods give a NodeInfo of type Group or Code. Any other node (an XML
				// comment, an unknown element) keeps a bare TreeNode with no Tag, so info is null
				// here and that node is skipped.
				NodeInfo info = (NodeInfo)treeNode.Tag;
				if (info == null || info.Type == NodeInfo.NodeType.Null)
				{
					treeNode = null;
				}
				else
				{
					// A null parent tree node means the XML node sits directly under the root, so
					// it goes at the top level of the tree.
					if (ParenttreeNode == null)
					{
						this.treeView_Code.Nodes.Add(treeNode);
					}
					else
					{
						ParenttreeNode.Nodes.Add(treeNode);
					}

					if (info.Type == NodeInfo.NodeType.Group)
					{
						// Children are read after the group node is attached, and then the group
						// is expanded, so every loaded group is shown open. Children of code
						// elements are never read.
						RecursiveShowToTreeNode(node, treeNode);
						treeNode.Expand();
					}
				}
			}
		}

		#region BaseForm オーバーライド

		/// <summary>
		/// In edit mode the Cancel button becomes Prev and the OK button type is set to None.
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				if (this.m_EditMode)
				{
					base.ButtonCancelType = ButtonCancelType.Prev;
					base.ButtonOKType = ButtonOKType.None;
				}

				// 作業ファイルが更新されていれば、再読み込みをする。
                DateTime dt = File.GetLastWriteTime(m_Prm.FullPath);
				// Any difference, earlier or later, triggers a reload. Initialize rebuilds the
				// tree and clears m_CodeListEdited, so tree changes that were not saved are
				// replaced by the file's contents.
				if (dt != m_DateTime)
				{
                    Initialize(m_Prm.FullPath);
                    m_DateTime = dt;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region イベント(ボタン関係)

        /// <summary>
        /// イベント(ボタン関係) 編集(削除)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void Event_ButtonDelete_Click(object sender, EventArgs e)
		{
			// Asks once for any node, and a second time for a group, because Remove takes the
			// group's whole subtree with it.
			try
			{
				TreeNode node = this.treeView_Code.SelectedNode;

				// フィールド削除
				if (this.treeView_Code.SelectedNode != null)
				{
					string msg = string.Format(Resources.QuestionDelete, node.Text);
					if (MesBox.Show(msg, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
					{
						NodeInfo info = (NodeInfo)node.Tag;
						if (info.Type == NodeInfo.NodeType.Group)
						{
							string msg2 = string.Format(Resources.QuestionDeleteGroupConfirm, node.Text);
							if (MesBox.Show(msg2, System.Windows.Forms.MessageBoxIcon.Question) != DialogResult.Yes)
							{
								return;
							}
						}
						// Only the tree changes here; the file is rewritten later, when OK or
						// Cancel calls CheckCodeListEdited.
						this.treeView_Code.SelectedNode.Remove();

						m_CodeListEdited = true;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				this.treeView_Code.Focus();
			}
		}

        /// <summary>
        /// イベント(ボタン関係) 編集(編集)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void Event_ButtonEdit_Click(object sender, EventArgs e)
		{
			try
			{
				// A code node opens the code dialog in edit mode, seeded with the node's
				// CodeAttribute. A group node opens the group dialog with its current name. If
				// neither dialog returns OK, nothing changes.
				TreeNode node = this.treeView_Code.SelectedNode;
				if (node != null)
				{
					NodeInfo info = (NodeInfo)node.Tag;
					if (info.Type == NodeInfo.NodeType.Code)
					{
						using (CodeListEditCodeForm sel = new CodeListEditCodeForm(CodeListEditCodeForm.Mode.Edit))
						{
							sel.Code = new CodeAttribute();
							sel.Code = info.Code;
							if (sel.ShowDialog() == DialogResult.OK)
							{
								CodeAttribute ca = sel.Code;
								// Uses the same "code remark" text format as CreateCodeNode; for
								// example, code 12 with remark r shows as "12 r".
								info.Text = ca.Code + " " + ca.Remark;
								node.Text = info.Text;

								m_CodeListEdited = true;
							}
						}
					}
					else if (info.Type == NodeInfo.NodeType.Group)
					{
						using (CodeListGroupForm sel = new CodeListGroupForm(CodeListGroupForm.Mode.Edit))
						{
							sel.Group = info.Text;
							if (sel.ShowDialog() == DialogResult.OK)
							{
								// The new name goes into info.Text, which RecursiveShowToXml
								// writes out as the group's name attribute.
								info.Text = sel.Group;
								node.Text = info.Text;

								m_CodeListEdited = true;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				this.treeView_Code.Focus();
			}
		}

        /// <summary>
        /// Wired to button_Second in InitializeComponent; button_Third is wired to the edit handler
        /// below in the same way.
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            this.Event_ButtonDelete_Click(sender, e);
        }

        private void button_Edit_Click(object sender, EventArgs e)
        {
            this.Event_ButtonEdit_Click(sender, e);
        }
		#endregion イベント(ボタン関係)

		#region イベント(OKボタン、Cancelボタン)

		/// <summary>
		/// イベント(OKボタン、Cancelボタン) OKボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			// In edit mode, saves any pending edits and closes with OK whatever is selected. In
			// selection mode, a code node must be selected; if a group or nothing is selected, a
			// warning is shown and the form stays open.
			try
			{
				if (m_EditMode)
				{
					CheckCodeListEdited();
					this.CloseOK();
				}
				else
				{
					#region
					TreeNode node = this.treeView_Code.SelectedNode;
					if (node != null)
					{
						NodeInfo info = (NodeInfo)node.Tag;
						if (info.Type == NodeInfo.NodeType.Code)
						{
							// Set before saving and before the event is raised, so CoordListClick
							// handlers can already read SelectedCode.
							this.m_SelectedCode = info.Code;

							// データに変更あれば書き込み
							CheckCodeListEdited();

							// 座標リスト画面表示からの場合とコードリスト選択から戻ってくる場合
							if (this.CoordListClick != null)
							{
								this.CoordListClick(sender, e);
							}

							// ShowFlag comes from the base form and decides whether the form
							// closes with CloseOK or a plain Close.
							if (ShowFlag == true)
							{
								CloseOK();
							}
							else
							{
								Close();
							}
						}
						else
						{
							MesBox.Show(Resources.ErrorCodeNotSelected, System.Windows.Forms.MessageBoxIcon.Warning);
						}
					}
					else
					{
						MesBox.Show(Resources.ErrorCodeNotSelected, System.Windows.Forms.MessageBoxIcon.Warning);
					}
					#endregion
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
        /// <summary>
		/// イベント(OKボタン、Cancelボタン) Cancelボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			// Cancel also saves pending tree edits; it only skips choosing a code.
			try
			{
                // データに変更あれば書き込み
				CheckCodeListEdited();
				this.Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }
        #endregion イベント(OKボタン、Cancelボタン)

		#region イベント(メニューの登録)、リストが何もないときは考慮していない

		/// <summary>
		/// イベント(メニューの登録) リストが何もないときは考慮していない 地域コードの登録
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void Event_MenuItemAddGroup_Click(object sender, EventArgs e)
		{
			// With no selection, the new group is added at the end of the top level. Otherwise it
			// goes right after the selected node among that node's siblings, so selecting a node
			// inside a group nests the new group in that group.
			try
			{
				using (CodeListGroupForm sel = new CodeListGroupForm(CodeListGroupForm.Mode.Add))
				{
					if (sel.ShowDialog() == DialogResult.OK)
					{
						TreeNode addNode = CreateGroupNode(sel.Group);

						// ノードが無いとき、自己のみないときの処理
						if (this.treeView_Code.SelectedNode == null)
						{
							TreeNodeCollection treeNode = this.treeView_Code.Nodes;
							// The index equals Count, so Insert appends at the end.
							int index = this.treeView_Code.Nodes.Count;	              // ノード内の個数
							treeNode.Insert(index, addNode);
							this.treeView_Code.SelectedNode = addNode;

							m_CodeListEdited = true;
						}
						else
						{
							TreeNode parentNode = this.treeView_Code.SelectedNode.Parent;

							TreeNodeCollection treeNode = parentNode != null ? parentNode.Nodes : this.treeView_Code.Nodes;
							int index = treeNode.IndexOf(this.treeView_Code.SelectedNode);
							// Example: siblings [A, B, C] with B selected gives index 1, so the
							// insert goes at 2 and the order becomes [A, B, New, C].
							treeNode.Insert(index + 1, addNode);

							this.treeView_Code.SelectedNode = addNode;
							if (parentNode != null)
							{
								parentNode.Expand();
							}

							m_CodeListEdited = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				this.treeView_Code.Focus();
			}
		}

		/// <summary>
        /// イベント(メニューの登録) リストが何もないときは考慮していない 地域コードのディテールの登録
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void Event_MenuItemAddCode_Click(object sender, EventArgs e)
		{
			// A node must be selected. If it is a code node, the new code is inserted right after
			// it among its parent's children. If it is a group, the new code becomes that group's
			// last child.
			try
			{
				if (this.treeView_Code.SelectedNode == null)
				{
					MesBox.Show(Resources.ErrorNoGroupData, System.Windows.Forms.MessageBoxIcon.Warning);
					return;
				}

				using (CodeListEditCodeForm sel = new CodeListEditCodeForm(CodeListEditCodeForm.Mode.Add))
				{
					if (sel.ShowDialog() == DialogResult.OK)
					{
						// 追加するノードを作る
						TreeNode addNode = CreateCodeNode(sel.Code);

						// 選択したノードがCODEノードなら、選択ノードの次に挿入
						// 選択したノードがgroupノードなら、選択ノードの一番下に挿入（展開するのも忘れずに)
                        NodeInfo info = (NodeInfo)this.treeView_Code.SelectedNode.Tag;
						if (info.Type == NodeInfo.NodeType.Code)
						{
							// Example: with the group's children [x, y] and x selected, the index
							// is 0, so the new code goes at 1, between x and y.
							int index = this.treeView_Code.SelectedNode.Parent.Nodes.IndexOf(this.treeView_Code.SelectedNode);
							this.treeView_Code.SelectedNode.Parent.Nodes.Insert(index + 1, addNode);
						}
						else if (info.Type == NodeInfo.NodeType.Group)
						{
							this.treeView_Code.SelectedNode.Nodes.Add(addNode);
						}
						this.treeView_Code.SelectedNode = addNode;
						// The parent is either the selected group or the selected code's group;
						// expanding it keeps the new node visible.
						addNode.Parent.Expand();

						m_CodeListEdited = true;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				this.treeView_Code.Focus();
			}
		}

        /// <summary>
        /// イベント(メニューの登録) コードリスト呼び出し
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void Event_MenuItemInport_Click(object sender, EventArgs e)
		{
			try
			{
                // The file picker opens at the current list's folder and file name.
                FilerForm frmFiler = new FilerForm();
                // フォームの各プロパティを設定します ---------------------------------------------------------------------
                frmFiler.FileChoice = FilerForm.ChoceType.File;
                frmFiler.Filter = Resources.CodeListFilter;
                frmFiler.InitialDirectory = m_Prm.Path;
                frmFiler.FileName = m_Prm.FileName;
                frmFiler.FilterIndex = 0;

                if (frmFiler.ShowDialog() == DialogResult.OK)
                {
					// Only a file whose root is codeList is accepted. The new location is saved to
					// the parameters, and the tree is reloaded; that reload clears the edit flag,
					// so unsaved edits to the previous list are not written.
					if (CheckCodeListFormat(frmFiler))
					{
                        m_Prm.FileName = frmFiler.FileName;
                        m_Prm.Path = frmFiler.InitialDirectory;
                        m_Prm.Write();
                        Initialize(m_Prm.FullPath);
                    }
					else
					{
						MesBox.Show(Resources.WarMes_NotCodeListFormat, System.Windows.Forms.MessageBoxIcon.Warning);
					}
                }

			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				this.treeView_Code.Focus();
			}
		}

        /// <summary>
        /// イベント(メニューの登録) 読み込むファイルが正しいか否か
        /// </summary>
        /// <param name="form">チェックしたいフォーム</param>
        /// <returns>正しいフォーマットならTrue</returns>
        private bool CheckCodeListFormat(FilerForm form)
        {
            // Loads the chosen file and returns true only when its root element is codeList. Load
            // errors, such as a missing file or malformed XML, are not caught here; they reach the
            // import handler's catch, which shows them.
            string filePath;
            XmlDocument xmlDoc = null;

			if (xmlDoc == null)
            {
                xmlDoc = new XmlDocument();
            }
            xmlDoc.XmlResolver = null;
            // Example: folder "\Data" and file "list.xml" combine to "\Data\list.xml".
            filePath = Path.Combine(form.InitialDirectory, form.FileName);
            xmlDoc.Load(filePath);
			XmlNode root = null;
            // ルート要素の取得
            // xmlDocument で、ルート要素を取得するには「DocumentElement」プロパティ
            root = xmlDoc.DocumentElement;
            if ((root != null) && (root.Name == RootNodeTagName))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

		/// <summary>
		/// イベント(メニューの登録) ノードのグループ設定
		/// </summary>
		/// <param name="groupText">地域名</param>
		private TreeNode CreateGroupNode(string groupText)
		{
			// Group nodes keep only a name and use image index 0.
			NodeInfo info = new NodeInfo();
			info.Type = NodeInfo.NodeType.Group;
			info.Text = groupText;

			TreeNode treeNode = new TreeNode()
			{
				Tag = info,
				Text = info.Text,
				ImageIndex = 0,
				SelectedImageIndex = 0
			};

			return treeNode;
		}

		/// <summary>
		/// イベント(メニューの登録) ノードのコード登録
		/// </summary>
		/// <param name="ca">コード情報のクラス</param>
		private TreeNode CreateCodeNode(CodeAttribute ca)
		{
			// Keeps a reference to ca in info.Code, which RecursiveShowToXml reads for the remark
			// attribute and the element text. The node text is "code remark" and the node uses
			// image index 1.
			NodeInfo info = new NodeInfo();
			info.Type = NodeInfo.NodeType.Code;
			info.Text = ca.Code + " " + ca.Remark;
			info.Code = ca;

			TreeNode treeNode = new TreeNode()
			{
				Tag = info,
				Text = info.Text,
				ImageIndex = 1,
				SelectedImageIndex = 1
			};

			return treeNode;
		}

		#endregion イベント(メニューの登録)

		#region イベント(メニューのCancel)
		/// <summary>
		/// イベント(メニューのCancel) 選択したファイルにエディットを適用する
		/// </summary>
		private void CheckCodeListEdited()
		{
			// Writes only when the flag is set. This method does not clear the flag; only
			// Initialize resets it.
			if (m_CodeListEdited)
			{
				// コードリストを書き込む
				WriteCodeFile(m_CodeListFilePath);
			}
		}

        /// <summary>
        /// イベント(メニューのCancel) ツリーから、XMLに書き込む
        /// </summary>
        /// <param name="codeFilePath">XMLの書き込むファイルパス</param>
		private void WriteCodeFile(string codeFilePath)
		{
			// Builds a new document with a UTF-8 standalone declaration and a codeList root,
			// copies the tree into it, and overwrites the file. The new write time differs from
			// m_DateTime, so a later OnPageLoad reloads the tree from the saved file.
			XmlDocument exportXmlDocument = new XmlDocument();

			//XMLファイルの宣言
			XmlDeclaration declaration = exportXmlDocument.CreateXmlDeclaration("1.0", "UTF-8", "yes");
			exportXmlDocument.AppendChild(declaration);
			//ルート要素を生成します
			XmlElement rootElement = exportXmlDocument.CreateElement(RootNodeTagName); 
			exportXmlDocument.AppendChild(rootElement);

			// コードリストを書き出し
			RecursiveShowToXml(null, rootElement, exportXmlDocument);

			exportXmlDocument.Save(codeFilePath);
		}

		/// <summary>
        /// イベント(メニューのCancel) XMLに書き込む(再帰的に)
		/// </summary>
		/// <param name="Parentnode"></param>
		/// <param name="ParentXmlNode"></param>
		/// <param name="exportXmlDocument"></param>
		private void RecursiveShowToXml(TreeNode Parentnode, XmlNode ParentXmlNode, XmlDocument exportXmlDocument)
		{
			// Mirrors RecursiveShowToTreeNode in the other direction; a null parent means the top
			// level of the tree.
			TreeNodeCollection treeNodes;

			if (Parentnode == null)
			{
				treeNodes = this.treeView_Code.Nodes;
			}
			else
			{
				treeNodes = Parentnode.Nodes;
			}

			foreach (TreeNode node in treeNodes)
			{
				NodeInfo info = new NodeInfo();
				info = (NodeInfo)node.Tag;

				// 要素の新規作成
				XmlElement childElement = null;

				// Any type other than Group falls through to the code branch, which reads
				// info.Code, so those nodes need a CodeAttribute.
				switch (info.Type)
				{
					case NodeInfo.NodeType.Group:
						childElement = exportXmlDocument.CreateElement("group");			// 要素名を指定
						childElement.SetAttribute("name", info.Text);						// group名属性を設定する
						break;
					case NodeInfo.NodeType.Code:
					default:
						childElement = exportXmlDocument.CreateElement("code");				// 要素名を指定
						childElement.SetAttribute("remark", info.Code.Remark);				// group内nameである属性を設定する
                        childElement.InnerText = info.Code.Code;							// タグの中のテキストを設定する
						break;
				}
				if (childElement != null)
				{
					ParentXmlNode.AppendChild(childElement);

					// Only group elements are descended into, matching the loader, which reads
					// children of groups only.
					if (info.Type == NodeInfo.NodeType.Group)
					{
						RecursiveShowToXml(node, childElement, exportXmlDocument);
					}
				}
			}
		}

		#endregion イベント(メニューのCancel)

		#region イベント(メニューの登録用)

        /// <summary>
        /// イベント(メニュー) 登録のグループ追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_AddGroup_Click(object sender, EventArgs e)
        {
            this.Event_MenuItemAddGroup_Click(sender, e);
        }

        /// <summary>
        /// イベント(メニュー) 登録のコード追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_AddCode_Click(object sender, EventArgs e)
        {
            this.Event_MenuItemAddCode_Click(sender, e);
        }

        /// <summary>
        /// イベント(メニュー) 登録のコード読込み
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_Inport_Click(object sender, EventArgs e)
        {
            this.Event_MenuItemInport_Click(sender, e);
        }
        #endregion

		#region ボタンのコンテキストメニュー
		/// <summary>
		/// ボタンのコンテキストメニュー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Add_Click(object sender, EventArgs e)
		{
			// Opens the add menu with its right edge aligned to a scaled x of 235 past the
			// hard-button panel. X = HardButtonPanelWidth + ChangeLocationX(235) − menu width; for
			// example, a panel width of 0, unscaled layout and a 100-wide menu give X = 135. Y is
			// the scaled title bar height plus the top of button_First.
			try
			{
					int width = this.CalcContextMenuWidth(this.contextMenu_Add);
                    int X = HardButtonPanelWidth + FormLocation.ChangeLocationX(235) - width;
					int Y = FormLocation.ChangeLocationX(TitleBarHeight) + this.button_First.Location.Y;
					ShowContextMenu(this.contextMenu_Add, new Point(X, Y));
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				this.treeView_Code.Focus();
			}
		}
		#endregion
    }

    /// <summary>
    /// 座標交換クラス
    /// </summary>
    public class MapSelectFormEventArgs : EventArgs
    {
		/// <summary>
		/// シンボル描画クラス
		/// </summary>
		public CadDraw cadDraw;

		/// <summary>
		/// Public field set and read directly by whoever builds these event arguments, next to the
		/// cadDraw field.
		/// </summary>
		public SurveyCoordinate svyCoord;
    }
}

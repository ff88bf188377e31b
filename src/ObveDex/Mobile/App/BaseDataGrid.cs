/*
 * Shows a DataTable that the grid creates and owns, through a DataGridTableStyle mapped to it by
 * table name. Columns are added by SetColumn, which adds a data column and a matching text-box
 * column style, or by AddColumns and SetObject, which add a data column only. Rows come from
 * AddRows, and AddRowsVertical3D writes a coordinate as label/value rows. The table style reaches
 * TableStyles and the table becomes the DataSource only in AddColumns, so that method has to run
 * before the grid shows anything. Paint and current-cell changes both re-select the whole current
 * row while FullRowSelect is true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	public class BaseDataGrid : DataGrid, ISupportInitialize
	{
		#region Designer generated code

		/// <summary> 
        /// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseDataGrid));
			this.SuspendLayout();
			// 
			// dataGridCoord
			// 
			resources.ApplyResources(this, "$this");
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGrid_Paint);
			this.CurrentCellChanged += new System.EventHandler(this.dataGrid_CurrentCellChanged);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>DataTable変数群</summary>
		DataGridTableStyle m_DataGridTableStyle;
		/// <summary>
		/// Holds the rows and columns the grid shows. Generated column names come from the column
		/// count at the moment of adding, so the first is "0", the next "1", and so on. They stay
		/// unique only while columns are appended.
		/// </summary>
		DataTable m_DataTable;
		/// <summary>行全体を選択する時は、この値をTrueにします</summary>
		bool m_FullRowSelect = true;

		public BaseDataGrid()
		{
			InitializeComponent();
			// Initialize has to run before any column, row or Count call, because those methods
			// use the table and style it creates.
			Initialize();
		}

		public BaseDataGrid(System.ComponentModel.IContainer container)
		{
			try
			{
				// Adding to the container first ties the grid's lifetime to it. Any exception
				// after that is shown through ExceptionMessage rather than thrown, so the caller
				// still gets an instance that may have no table.
				container.Add(this);
				InitializeComponent();
				Initialize();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>初期化処理</summary>
		void Initialize()
		{
			m_DataTable = new DataTable();
			m_DataTable.TableName = "Table1";
			m_DataGridTableStyle = new DataGridTableStyle();
			// A table style applies only to a bound table whose TableName equals its MappingName,
			// so the two are set from the same value.
			m_DataGridTableStyle.MappingName = m_DataTable.TableName;
			this.BackColor = Color.White;
			SetSystemFontDPI();
		}

		#region ISupportInitialize メンバ

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		#endregion

		/// <summary>
		/// 行全体を選択する時は、この値をTrueにします
		/// </summary>
		public bool FullRowSelect
		{
			get
			{
				return m_FullRowSelect;
			}
			set
			{
				m_FullRowSelect = value;
			}
		}

		public DataTable DataTable
		{
			get
			{
				return m_DataTable;
			}
		}

		public int Count
		{
			get
			{
				if(m_DataTable != null)
				{
					return m_DataTable.Rows.Count;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>現在選択されている行の番号を取得</summary>
		public int CurrentRowIndex
		{
			get
			{
				return base.CurrentRowIndex;
			}
			set
			{
				base.CurrentRowIndex = value;
			}
		}

		/// <summary>
		/// 編集不可のデータ列を設定して追加する。
		/// </summary>
		public void SetColumn(string text, int width)
		{
			// Shortcut for a read-only, left-aligned column named after the current column count.
			SetColumn(text, width, true, HorizontalAlignment.Left);
		}

		/// <summary>
		/// 指定した型の列を作る
		/// </summary>
		public void SetObject(Type type)
		{
			// Adds a data column without a column style. With two existing columns the new one is
			// named "2", and it is typed by type, or string when type is null.
			string columnName = m_DataTable.Columns.Count.ToString();
			if(m_DataGridTableStyle == null)
			{
				return;	//初期化されていない可能性
			}
			if(type == null)
			{
				m_DataTable.Columns.Add(columnName);
			}
			else
			{
				m_DataTable.Columns.Add(columnName,type);
			}
		}

		/// <summary>
		/// Objectの列を追加する
		/// </summary>
		public void AddColumns()
		{
			try
			{
				string columnName = m_DataTable.Columns.Count.ToString();
				// Object-typed, so AddRows can put any kind of value into this column.
				m_DataTable.Columns.Add(columnName, typeof(System.Object));
				// The style is added to TableStyles on the first call only; later calls reuse it.
				if(!this.TableStyles.Contains(this.m_DataGridTableStyle))
				{
					this.TableStyles.Add(this.m_DataGridTableStyle);
				}
				// This is the only place in the class where the table is bound as DataSource.
				this.DataSource = this.m_DataTable;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 行を追加する(長さは列数にあわす)
		/// </summary>
		public void AddRows(params object[] values)
		{
			try
			{
				// The values fill the columns in order. Too many values, or a value the column
				// type rejects, raises an exception that is shown, and the row is not added.
				m_DataTable.Rows.Add(values);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		public void AddRowsVertical3D(Common.Coordinate coord)
		{
			// Each row is a label plus a formatted value, so the grid needs at least two columns.
			// The third row is added only when Z is not DataEmpty, which gives two rows for a
			// plane coordinate.
			this.AddRows(AppResources.GetLabelFirst(), GetCoordinateFirst(coord));
			this.AddRows(AppResources.GetLabelSecond(), GetCoordinateSecond(coord));
			if (coord.Z != Common.Distance.DataEmpty)
			{
				this.AddRows(AppResources.GetLabelThird(), GetCoordinateThird(coord));
			}
		}

		public void AddRowsVertical3D(SurveyCoordinate coord)
		{
			this.AddRowsVertical3D(coord.Coordinate);
		}

		/// <summary>座標の一つ目を取得</summary>
		string GetCoordinateFirst(Common.Coordinate coord)
		{
			// AppResources decides which coordinate component counts as first; this method only
			// formats it.
			Common.Distance coordValue = AppResources.GetCoordinateFirst(coord);
			return AppResources.ToString(coordValue);
		}

		/// <summary>座標の二つ目を取得</summary>
		string GetCoordinateSecond(Common.Coordinate coord)
		{
			Common.Distance coordValue = AppResources.GetCoordinateSecond(coord);
			return AppResources.ToString(coordValue);
		}

		/// <summary>座標の三つ目を取得</summary>
		string GetCoordinateThird(Common.Coordinate coord)
		{
			Common.Distance coordValue = AppResources.GetCoordinateThird(coord);
			return AppResources.ToString(coordValue);
		}

		/// <summary>現在の表を初期化する</summary>
		public void Clear()
		{
			if(m_DataTable != null)
			{
				// Removes the rows only; the columns and column styles stay, so the grid can be
				// refilled without being rebuilt.
				m_DataTable.Clear();
			}
		}

		/// <summary>選択行を変更</summary>
		void dataGrid_Paint(object sender, PaintEventArgs e)
		{
			// Re-applying the selection on every paint keeps the whole-row highlight after each
			// redraw.
			dataGrid_CurrentCellChanged(sender, e);
		}

		/// <summary>選択行を変更</summary>
		void dataGrid_CurrentCellChanged(object sender, EventArgs e)
		{
			try
			{
				if(m_FullRowSelect)
				{
					// With no rows there is no current cell, so the selection step is skipped.
					if(m_DataTable.Rows.Count > 0)
					{
						this.Select(base.CurrentCell.RowNumber);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>列を新規追加する。</summary>
		protected void SetColumn(string text, int width, bool readOnly, HorizontalAlignment alignment, string name, Type type)
		{
			try
			{
				if(m_DataGridTableStyle == null)
				{
					return;	//初期化されていない可能性
				}

				DataColumn dc;
				if(type == null)
				{
					// Without a type, the new DataColumn defaults to string.
					dc = m_DataTable.Columns.Add(name);
				}
				else
				{
					dc = m_DataTable.Columns.Add(name,type);
				}
				// ReadOnly is set on the data column, not on the column style.
				dc.ReadOnly = readOnly;
				DataGridTextBoxColumn dtsc = new DataGridTextBoxColumn();
				// The column style finds its data column through ColumnName, so it must match the
				// name just added. Its header shows text, and its width is width passed through
				// ChangeSizeX.
				dtsc.MappingName = dc.ColumnName;
				dtsc.Width = ChangeSizeX(width);
				dtsc.HeaderText = text;
				m_DataGridTableStyle.GridColumnStyles.Add(dtsc);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>記名列を新規追加する。</summary>
		protected void SetColumn(string text, int width, bool readOnly, HorizontalAlignment alignment)
		{
			string name = m_DataTable.Columns.Count.ToString();
			SetColumn(text, width, readOnly, alignment, name, null);
		}

		/// <summary>記名列を新規追加する。</summary>
		protected void SetColumn(string text, int width, bool readOnly)
		{
			SetColumn(text, width, readOnly, HorizontalAlignment.Left);
		}

		/// <summary>x座標を画面の解像度に合わせて変換する。</summary>
		int ChangeSizeX(int x)
		{
			if(x == -1)
			{
				return x;
			}
			return x;
		}

		/// <summary>y座標を画面の解像度に合わせて変換する。</summary>
		int ChangeSizeY(int y)
		{
			if(y == -1)
			{
				return y;
			}
			return y;
		}

		void SetSystemFontDPI()
		{
		}
	}
}

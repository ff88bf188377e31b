/*
 * A settings form for which measured items are shown, built on BaseMeasureItemSetForm with its own
 * resource layout. InitializeComponent wires the base form's ButtonOKClick and ButtonCancelClick
 * to handlers that forward to the private OK and Cancel logic. OK requires both CheckInputData and
 * CheckVisibleData to pass, then writes MsrItemPrm and closes through CloseOK; Cancel closes
 * without writing. Two static helpers pass conversions between MeasureViewItemsType and int
 * through to MeasureItemPrmIO.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 測定表示設定フォームクラス
    /// </summary>
    internal sealed class MeasureItemSetForm : BaseMeasureItemSetForm
    {
        #region | 定義 |

        private System.ComponentModel.IContainer components;

        #endregion

        #region | デストラクタ |

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region | コンポーネント デザイナで生成されたコード |

        /// <summary>
        /// デザイナで編集した内容からフォーム更新を行います。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureItemSetForm));
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_Item0
            // 
            resources.ApplyResources(this.comboBox_Item0, "comboBox_Item0");
            // 
            // comboBox_Item1
            // 
            resources.ApplyResources(this.comboBox_Item1, "comboBox_Item1");
            // 
            // comboBox_Item2
            // 
            resources.ApplyResources(this.comboBox_Item2, "comboBox_Item2");
            // 
            // comboBox_Page
            // 
            resources.ApplyResources(this.comboBox_Page, "comboBox_Page");
            // 
            // checkBox_Visible
            // 
            this.checkBox_Visible.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.checkBox_Visible, "checkBox_Visible");
            // 
            // groupBox
            // 
            resources.ApplyResources(this.groupBox, "groupBox");
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // MeasureItemSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "MeasureItemSetForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion // コンポーネント デザイナで生成されたコード

        #region | コンストラクタ |

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MeasureItemSetForm()
        {
            // このコードはフォーム デザイナで必要とされます。
            InitializeComponent();
        }

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
		/// <param name="index">測定値表示設定インデックス</param>
		/// <param name="isVisibleCoordinatePage">座標ページ表示有無</param>
        public MeasureItemSetForm(int index, bool isVisibleCoordinatePage)
            : base(index, isVisibleCoordinatePage)
        {
            // このコードはフォーム デザイナで必要とされます。
            InitializeComponent();
        }

        #endregion // コンストラクタ

        #region | イベント処理 |

        /// <summary>
        /// フォームOKボタンClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // Runs the OK logic with the same sender and arguments the base form raised.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// フォームキャンセルボタンClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Runs the Cancel logic with the sender and arguments the base form raised.
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// OKボタンClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // If the input check fails, nothing is written and the form stays open.
                if (CheckInputData() == false) return;

                // コンボボックスから選択されたインデックスを保存する。
                // OK押下後 -> プロパティ保存
                if (CheckVisibleData() == true)
                {
                    // Parameters are written before CloseOK, so they are already saved by the time
                    // the form reports OK.
                    MsrItemPrm.Write();
                    base.CloseOK();
                }
                else
                {
                    // コンボボックス一つ、表示にチェックを入れる。
                    string mes = string.Format(Resources.WarMes_MsrItemVisible, 1, 3);
                    // The warning is formatted with 1 and 3 as its two arguments. Returning here
                    // leaves the form open so the selection can be changed and OK pressed again.
                    MesBox.Show(mes, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception err)
            {
                // Exceptions from checking, writing or closing are shown here instead of
                // propagating out of the button's event.
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// ボタンキャンセルClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel uses Close rather than CloseOK and writes nothing to MsrItemPrm.
            try
            {
                // 終了
                this.Close();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        #endregion

        /// <summary>
        /// 測定表示タイプをint型に変換する
        /// </summary>
        /// <param name="input">
        /// 測定表示タイプ
        /// </param>
        /// <returns>
        /// intに変換した測定表示タイプ
        /// </returns>
        public static int ItemsTypeToInt(MeasureDataTool.MeasureViewItemsType input) 
        {
            // Pure pass-through, so the mapping from type to int is defined in MeasureItemPrmIO.
            return MeasureItemPrmIO.ItemsTypeToInt(input);
        }
        /// <summary>
        /// intを測定表示タイプに変換する
        /// </summary>
        /// <param name="input">
        /// int
        /// </param>
        /// <returns>
        /// intから変換した測定表示タイプ
        /// </returns>
        public static MeasureDataTool.MeasureViewItemsType IntToItemsType(int input)
        {
            // Pure pass-through; how an int outside the known types is handled is decided by
            // MeasureItemPrmIO.
            return MeasureItemPrmIO.IntToItemsType(input); 
        }
  }
}

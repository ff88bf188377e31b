/*
 * Keeps a pair of target-selection buttons, a prism-constant label, a target icon and a
 * target-height combo box in step with the stored target sets. Refresh first loads the set for
 * Target1 or Target2 by pointing TargetSetReg at the row saved for that target. Loading the set
 * also pushes the target height into the combo box and raises TargetSetDataChanged. Refresh then
 * can make the two buttons mutually exclusive, and it redraws the label and icon. ShowPrismConst
 * updates only the label and icon from the values it is given, and it touches neither TargetSetReg
 * nor the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 使用　プリズム定数、ターゲットタイプ関連
    /// </summary>
    class TargetSelectTool
    {
        /// <summary>
        /// ターゲット選択ボタン/ターゲット設定ラベルの設定
        /// </summary>
        /// <param name="buttonTargetNo1">ターゲット選択ボタン１（ターゲット１）</param>
        /// <param name="buttonTargetNo2">ターゲット選択ボタン２（ターゲット２）</param>
        /// <param name="labelPrism">プリズム定数</param>
        /// <param name="pictureBoxPrism">ターゲットアイコン</param>
        /// <param name="combobox">ターゲット高さ</param>
        public TargetSelectTool(BaseButton buttonTargetNo1, BaseButton buttonTargetNo2,Label labelPrism, BasePictureBox pictureBoxPrism,
            ComboBoxDistance combobox)
        {
            button_TargetNo1 = buttonTargetNo1;
            button_TargetNo2 = buttonTargetNo2;

            label_Prism = labelPrism;
            // TopCenter is set only here; the long-text branch in Refresh switches the label to
            // TopLeft, and nothing in this class sets it back.
            label_Prism.TextAlign = ContentAlignment.TopCenter;

            pictureBox_Prism = pictureBoxPrism;
            comboBox_HT = combobox;
        }

        /// <summary>
        /// 表示更新
        /// </summary>
        /// <param name="type">更新するターゲットタイプ</param>
        /// <param name="mode">押下時の表示モード</param>
        public void Refresh(TargetSetData.TargetType type, bool mode)
        {
            TargetSetData targetData = GetTargetSetData(type);

            // 押すとボタンの状態が反転するものは状態を変更させる
            if (mode == true)
            {
                // With mode true, Target1 ends up pushed and Target2 released, or the reverse;
                // each Pushed property is written only when it differs. Any other target type
                // leaves both buttons as they are.
                switch (type)
                {
                    case TargetSetData.TargetType.Target1:
                        if (!button_TargetNo1.Pushed)
                        {
                            button_TargetNo1.Pushed = true;
                        }
                        if (button_TargetNo2.Pushed)
                        {
                            button_TargetNo2.Pushed = false;
                        }
                        break;
                    case TargetSetData.TargetType.Target2:
                        if (button_TargetNo1.Pushed)
                        {
                            button_TargetNo1.Pushed = false;
                        }
                        if (!button_TargetNo2.Pushed)
                        {
                            button_TargetNo2.Pushed = true;
                        }
                        break;
                }
            }

            // Every target kind, including ones not listed, falls into this single branch, so the
            // label and prism icon are shown the same way for all of them.
            switch (targetData.TargetKind)
            {
                case MeasureTarget.Prism:
                case MeasureTarget.RefSheet:
                case MeasureTarget.DirectReflection:
                default:

                    //--  プリズム定数  --//
                    label_Prism.Visible = true;
                    label_Prism.Text = AppResources.ToString_PrismConst(targetData.PrismConst, false);
                    label_Prism.Text += "mm";
                    label_Prism.Font = new Font(label_Prism.Font.Name, 11.0F, label_Prism.Font.Style);
                    label_Prism.Width = DPITool.ChangeSizeX(62);
                    // The length includes the "mm" suffix. For example, a five-character constant
                    // becomes seven characters, so it is converted through LabelTool with the
                    // small font, aligned left and widened from 62 to 80 scaled pixels.
                    if (label_Prism.Text.Length >= 7)
                    {
                        LabelTool labelTool = new LabelTool(label_Prism.Parent, label_Prism);
                        labelTool.TypeFontSmall = true;
                        label_Prism.Text = labelTool.ConvertText(label_Prism.Text);
                        label_Prism.TextAlign = ContentAlignment.TopLeft;
                        label_Prism.Width = DPITool.ChangeSizeX(80);
                    }

                    //--  ターゲットタイプ  --//
                    pictureBox_Prism.Visible = true;
                    pictureBox_Prism.Icon = AppResources.LoadIcon(IconType.Prism);

                    break;
            }
        }

        /// <summary>
        /// 指定ターゲットタイプのターゲットセットを読み込む
        /// </summary>
        /// <param name="type">ターゲットタイプ</param>
        /// <returns>ターゲットセット</returns>
        private TargetSetData GetTargetSetData(TargetSetData.TargetType type)
        {
            TargetSetData result;

            // Target1 and Target2 set the current slot to 0 or 1 and make the row remembered for
            // that target current. Any other type changes nothing, so ReadCurrent returns
            // whichever row was current before.
            switch (type)
            {
                case TargetSetData.TargetType.Target1:
                    TargetSetReg.CurrentSelected = 0;
                    TargetSetReg.SetCurrentIndex(TargetSetReg.Target1Selected);
                    break;

                case TargetSetData.TargetType.Target2:
                    TargetSetReg.CurrentSelected = 1;
                    TargetSetReg.SetCurrentIndex(TargetSetReg.Target2Selected);
                    break;
            }
            result = TargetSetReg.ReadCurrent();
            // Every load overwrites the combo box value with the height of the set just read.
            comboBox_HT.Data = result.HeightTarget;

            if (null != TargetSetDataChanged)
            {
                // The sender is the loaded TargetSetData, not this tool, so handlers can cast it
                // to read the new set.
                TargetSetDataChanged(result, EventArgs.Empty);
            }

            return result;
        }

        /// <summary>
        /// プリズム定数とターゲット種別のみ表示する
        /// </summary>
        public void ShowPrismConst(MeasureTarget targetKind, Distance prismConst)
        {
            // Uses the ToString_PrismConst overload without the "mm" suffix, and skips the font
            // and width changes done in Refresh; all kinds share one branch.
            switch (targetKind)
            {
                case MeasureTarget.Prism:
                case MeasureTarget.RefSheet:
                case MeasureTarget.DirectReflection:
                default:
                    label_Prism.Visible = true;
                    label_Prism.Text = AppResources.ToString_PrismConst(prismConst);
                    pictureBox_Prism.Visible = true;
                    pictureBox_Prism.Icon = AppResources.LoadIcon(IconType.Prism);
                    break;
            }
        }

        /// <summary>
        /// 指定ターゲットタイプのターゲットの設定が変更されたら発行するイベント
        /// </summary>
        public event EventHandler TargetSetDataChanged;

        #region ターゲット用の内部フィールド宣言
        private BaseButton button_TargetNo1;
        private BaseButton button_TargetNo2;
        private Label label_Prism;
        private BasePictureBox pictureBox_Prism;
        private ComboBoxDistance comboBox_HT = null;
        #endregion
    }
}

/*
 * Implements a painted on-screen key button that, when pressed with the left mouse button, sends
 * its KeyCode (or its Text when KeyCode is empty) through the shared KeySender instance to the
 * active control of the form that owns this button's form. Holding the button repeats the send on
 * a timer whose first delay and repeat rate come from the system keyboard settings. Releasing,
 * dragging out, hiding or disabling the button stops the repetition. pushState_ is shared by the
 * mouse handlers, the timer and painting: it picks the face ButtonRenderer draws and decides
 * whether a timer tick sends again. With AutoFontSize on, painting picks the largest pixel font,
 * down to about 5 points, whose measured text fits the padded client area, and caches it until
 * Text, Font, size or AutoFontSize changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// ソフトキー用のボタンコントロールです。
    /// </summary>
    internal class SoftkeyButton : Control
    {
        #region 定数定義

        /// <summary>表示文字列の最大文字数</summary>
        public const int MAX_KEYTOP_STR_LENGTH = 6;

        /// <summary>キートップ文字を自動調整する際の最小フォントサイズ</summary>
        private const int MIN_FONT_POINTS = 5;

        /// <summary>TextRenderer.DrawText に渡す描画オプション</summary>
        private const TextFormatFlags formatFlagsForGDI_ =
            TextFormatFlags.HidePrefix | TextFormatFlags.WordBreak |
            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;

        /// <summary>size で指定したボタン領域に余白を追加する横方向のサイズ(ピクセル単位)</summary>
        private const int PADDING_PIXELS_X = 4;

        /// <summary>size で指定したボタン領域に余白を追加する縦方向のサイズ(ピクセル単位)</summary>
        private const int PADDING_PIXELS_Y = 4;

        /// <summary>クラシックモードで描画する際の押下時のオフセット(横)</summary>
        private const int CLASSIC_PUSH_OFFSET_X = 1;

        /// <summary>クラシックモードで描画する際の押下時のオフセット(縦)</summary>
        private const int CLASSIC_PUSH_OFFSET_Y = 1;

        #endregion

        #region フィールド

        /// <summary>Graphics.DrawString の描画オプション</summary>
        private StringFormat stringFormatforGDIPlus_ = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center,
            HotkeyPrefix = HotkeyPrefix.Hide
        };

        /// <summary>Text プロパティまたは Font プロパティが変更されたときに立つフラグ</summary>
        private bool needRecalcFont_;

        /// <summary>AutoFontSize が有効なときに調整されたフォント</summary>
        private Font bestSizeFont_;

        /// <summary>ボタンの表示状態</summary>
        private PushButtonState pushState_;

        /// <summary>キーリピート用のタイマ</summary>
        private Timer timerKeyrepeat_;

        /// <summary>リピートしている文字列</summary>
        private string repeatCode_;

        /// <summary>AutoFontSize プロパティの値を保持します</summary>
        private bool autoFontSizeEnabled_;

        /// <summary>コンポーネントのコンテナ</summary>
        private IContainer components;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// ソフトキー用のボタンコントロールを初期化します。
        /// </summary>
        public SoftkeyButton()
        {
            // Creates the container before the timer below is constructed with it, so the timer is
            // owned by components and later disposed through it.
            InitializeComponent();

            // Starting from Enabled means a control created disabled paints its disabled face from
            // the first paint.
            pushState_ = Enabled ? PushButtonState.Normal : PushButtonState.Disabled;
            KeyRepeatEnabled = true;
            SpecialKeyEnabled = false;

            // Without the Selectable style the button never takes input focus, so pressing it does
            // not pull focus away from the control meant to receive the keys.
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            // Opaque plus user painting in WM_PAINT means no separate background erase; OnPaint
            // draws the parent background itself, and double buffering keeps the frequent
            // Invalidate calls from flickering.
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // Its Interval is set each time repetition starts, not here.
            timerKeyrepeat_ = new Timer(components);
            timerKeyrepeat_.Tick += timerKeyrepeat_Tick;
        }

        #endregion

        #region パブリックプロパティ

        /// <summary>
        /// ボタンが押下されたときに送出されるキーコマンド文字列
        /// </summary>
        [Category("Softkey")]
        [Description("押下時に送出されるキーコードです。未指定の場合は表示文字列が送出されます")]
        [DefaultValue(null)]
        public string KeyCode { get; set; }

        /// <summary>
        /// ボタンが押下され続けたときにキーリピートを有効にするかどうかの指定
        /// </summary>
        [Category("Softkey")]
        [Description("ボタンを押し続けた場合にキーリピートするかどうかを決定します")]
        [DefaultValue(true)]
        public bool KeyRepeatEnabled { get; set; }

        /// <summary>
        /// 特殊なキーコードの送出を許すかどうかの指定
        /// </summary>
        [Category("Softkey")]
        [Description("特殊なキーコードの送出を許すかどうかを決定します")]
        [DefaultValue(false)]
        public bool SpecialKeyEnabled { get; set; }

        /// <summary>
        /// ボタン文字列をレジストリから取得する場合の値名
        /// </summary>
        [Category("Softkey")]
        [Description("キーコード文字列が登録されているレジストリの値名")]
        [DefaultValue(null)]
        public string RegistryValueName { get; set; }

        /// <summary>
        /// 最適なフォントサイズを自動調整するかどうか
        /// </summary>
        [Category("Appearance")]
        [Description("テキストに合わせて自動的にフォントサイズを計算します")]
        [DefaultValue(false)]
        public bool AutoFontSize
        {
            get { return autoFontSizeEnabled_; }
            set
            {
                autoFontSizeEnabled_ = value;
                // Setting the flag makes the next paint rebuild or drop the cached fitted font in
                // SelectFont.
                needRecalcFont_ = true;
                Invalidate();
            }
        }

        /// <summary>
        /// ボタンに表示する文字を GDI などと互換性のある描画にするかどうか
        /// </summary>
        [Category("Behavior")]
        [Description("テキストの描画方法に Windows フォームの以前のバージョンと互換性を持たせるかどうか")]
        [DefaultValue(false)]
        public bool UseCompatibleTextRendering { get; set; }

        #endregion

        #region オーバーライド プロパティ

        /// <summary>
        /// このボタンの Font プロパティを表します。
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                // A different base font changes both the starting size and the family of every
                // fitted candidate, so the cache must be rebuilt.
                needRecalcFont_ = true;
                Invalidate();
            }
        }

        /// <summary>
        /// このボタンの Text プロパティを表します。
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // A new string may overflow the cached size or fit a larger one, so the fitted
                // font is recomputed on the next paint.
                needRecalcFont_ = true;
                Invalidate();
            }
        }

        #endregion

        #region オーバーライド メソッド

        /// <summary>
        /// リサイズ イベントを生成します。
        /// </summary>
        /// <param name="e">イベント データ</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The padded drawing area follows the control's size, so the fitted font must be
            // measured again.
            needRecalcFont_ = true;
            base.OnSizeChanged(e);
            Invalidate();
        }

        /// <summary>
        /// 再描画要求を処理します。
        /// </summary>
        /// <param name="pe">イベント データ</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // Classic style applies when the application does not render with visual styles or the
            // system does not support them; it controls the pushed-text offset and the embossed
            // disabled text.
            bool classicStyle =
                !Application.RenderWithVisualStyles || !VisualStyleRenderer.IsSupported;

            Rectangle rect = ClientRectangle;
            // Shrinks the text area by 4 pixels on every side; a 60x40 client area gives a 52x32
            // rectangle for measuring and drawing.
            rect.Inflate(-PADDING_PIXELS_X, -PADDING_PIXELS_Y);

            // Under classic style a pressed button moves its text 1 pixel right and down; the
            // shift is applied before the font is fitted and the text drawn.
            if (pushState_ == PushButtonState.Pressed && classicStyle)
            {
                rect.Offset(CLASSIC_PUSH_OFFSET_X, CLASSIC_PUSH_OFFSET_Y);
            }

            // The font is chosen against the same rectangle the text is drawn into, so the
            // measured fit matches the drawing.
            Font font = SelectFont(pe.Graphics, rect);

            // Layer order matters: parent background first because the control is opaque, then the
            // face over the whole client area, then the text inside the padded rectangle.
            ButtonRenderer.DrawParentBackground(pe.Graphics, ClientRectangle, this);
            // The face is drawn without a focus rectangle, matching a button that never takes
            // focus.
            ButtonRenderer.DrawButton(pe.Graphics, ClientRectangle, false, pushState_);
            DrawTop(pe.Graphics, font, classicStyle, rect);
        }

        /// <summary>
        /// キートップキャラクタを描画します。
        /// </summary>
        /// <param name="g">GDI オブジェクト</param>
        /// <param name="font">描画に使うフォント</param>
        /// <param name="classicStyle">クラシックモードで描画するかどうか</param>
        /// <param name="keyTopRect">テキストを描画する領域</param>
        private void DrawTop(Graphics g, Font font, bool classicStyle, Rectangle keyTopRect)
        {
            // UseCompatibleTextRendering selects GDI+ DrawString with the shared StringFormat;
            // otherwise GDI TextRenderer with the same centering and hidden-prefix flags.
            // CreateBestFont measures with the matching API so the fitted size agrees with what is
            // drawn.
            if (UseCompatibleTextRendering)
            {
                // Disabled text under classic style is embossed: a light copy 1 pixel right and
                // down, then the dark copy at the original position on top.
                if (pushState_ == PushButtonState.Disabled && classicStyle)
                {
                    keyTopRect.Offset(CLASSIC_PUSH_OFFSET_X, CLASSIC_PUSH_OFFSET_Y);

                    using (SolidBrush br = new SolidBrush(SystemColors.ControlLightLight))
                    {
                        g.DrawString(Text, font, br, keyTopRect, stringFormatforGDIPlus_);
                    }

                    // Restores the rectangle so the main text is drawn unshifted.
                    keyTopRect.Offset(-CLASSIC_PUSH_OFFSET_X, -CLASSIC_PUSH_OFFSET_Y);
                }

                // Disabled text uses ControlDark in both styles; every other state uses ForeColor.
                using (SolidBrush br = new SolidBrush(
                    pushState_ == PushButtonState.Disabled ? SystemColors.ControlDark : ForeColor))
                {
                    g.DrawString(Text, font, br, keyTopRect, stringFormatforGDIPlus_);
                }
            }
            else
            {
                // Same embossing as the GDI+ path, drawn with TextRenderer.
                if (pushState_ == PushButtonState.Disabled && classicStyle)
                {
                    keyTopRect.Offset(CLASSIC_PUSH_OFFSET_X, CLASSIC_PUSH_OFFSET_Y);

                    TextRenderer.DrawText(
                        g, Text, font, keyTopRect, SystemColors.ControlLightLight, formatFlagsForGDI_);

                    keyTopRect.Offset(-CLASSIC_PUSH_OFFSET_X, -CLASSIC_PUSH_OFFSET_Y);
                }

                Color targetColor =
                    pushState_ == PushButtonState.Disabled ? SystemColors.ControlDark : ForeColor;
                TextRenderer.DrawText(g, Text, font, keyTopRect, targetColor, formatFlagsForGDI_);
            }
        }

        /// <summary>
        /// キートップキャラクタを描画するフォントを選択します。
        /// </summary>
        /// <param name="g">GDI オブジェクト</param>
        /// <param name="rect">クライアント領域</param>
        /// <returns>描画に使うフォント</returns>
        private Font SelectFont(Graphics g, Rectangle rect)
        {
            // With auto sizing off or nothing to draw, the cached fitted font is disposed and the
            // base Font returned, so no stale fitted font lingers until auto sizing returns.
            if (!AutoFontSize || string.IsNullOrEmpty(Text))
            {
                if (bestSizeFont_ != null)
                {
                    bestSizeFont_.Dispose();
                    bestSizeFont_ = null;
                }

                // Clearing the flag here does not lose a rebuild: the cache is now null, and a
                // null cache alone forces CreateBestFont on the next auto-sized paint.
                needRecalcFont_ = false;
                return Font;
            }

            // Outside a flagged change or an empty cache, every paint reuses the same fitted font
            // without measuring.
            if (needRecalcFont_ || bestSizeFont_ == null)
            {
                CreateBestFont(g, rect);
                needRecalcFont_ = false;
            }

            // The cache stays null after the catch path or when the minimum size is above the
            // starting size; the base Font is used then.
            if (bestSizeFont_ == null)
            {
                return Font;
            }

            return bestSizeFont_;
        }

        /// <summary>
        /// 最適なフォントを作成します
        /// </summary>
        /// <param name="g">GDI オブジェクト</param>
        /// <param name="rect">描画のサイズに使うクライアント領域</param>
        private void CreateBestFont(Graphics g, Rectangle rect)
        {
            try
            {
                // The cached font is owned by this control and disposed before it is replaced.
                if (bestSizeFont_ != null)
                {
                    bestSizeFont_.Dispose();
                    bestSizeFont_ = null;
                }

                Font bestFont = null;
                // TextRenderer receives an unbounded proposed size, so it measures the text's
                // natural extent rather than wrapping it to the button width.
                Size maxSizeSize = new Size(int.MaxValue, int.MaxValue);
                // Converts the base size from points to pixels at the vertical DPI, plus one
                // because the loop pre-decrements; 9 points at 96 DPI gives 9*96/72 = 12, so
                // points starts at 13 and the first candidate is 12 pixels.
                int points = (int)Math.Round(Font.SizeInPoints * g.DpiY / 72f) + 1;
                // The lower bound: 5 points at 96 DPI is 5*96/72 = 6.67, rounded to 7 pixels, so
                // candidates run 12, 11, ... 7.
                int minPoints = (int)Math.Round(MIN_FONT_POINTS * g.DpiY / 72f);
                // Sizes are tried from largest down and the first fit ends the loop; if none fits,
                // the loop ends holding the smallest candidate, which is kept even though it
                // overflows.
                while (--points >= minPoints)
                {
                    // Each rejected candidate is disposed before the next is made, so only the
                    // kept font stays alive.
                    if (bestFont != null)
                    {
                        bestFont.Dispose();
                    }

                    // Pixel units are used because points already include the DPI conversion
                    // above.
                    bestFont = new Font(Font.FontFamily, points, Font.Style, GraphicsUnit.Pixel);

                    if (UseCompatibleTextRendering)
                    {
                        // GDI+ measurement wraps at the padded width, so longer text can fit by
                        // breaking onto more lines as long as the total height fits.
                        SizeF textSize =
                            g.MeasureString(Text, bestFont, rect.Width, stringFormatforGDIPlus_);

                        // Both dimensions must be strictly smaller than the area; text exactly as
                        // wide as the rectangle is rejected.
                        if (textSize.Width < rect.Width && textSize.Height < rect.Height)
                        {
                            break;
                        }
                    }
                    else
                    {
                        Size textSize =
                            TextRenderer.MeasureText(g, Text, bestFont, maxSizeSize, formatFlagsForGDI_);

                        if (textSize.Width < rect.Width && textSize.Height < rect.Height)
                        {
                            break;
                        }
                    }
                }

                bestSizeFont_ = bestFont;
            }
            catch
            {
                // 何らかの原因でサイズ調整に失敗した場合は何もしない
                bestSizeFont_ = null;
            }
        }

        /// <summary>
        /// 表示状態の変更を処理します。
        /// </summary>
        /// <param name="e">イベント データ</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // 非表示になったら状態をリセットする
            if (!Visible)
            {
                // Hiding a held button would otherwise leave the timer sending keys; the shared
                // KeySender is cleared too. The face state is reset only when the button becomes
                // visible again.
                StopKeyRepeat();
                KeySender.Instance.Clear();
                return;
            }

            // Reappearing starts from Normal or Disabled, dropping any Hot or Pressed state left
            // from before hiding.
            pushState_ = Enabled ? PushButtonState.Normal : PushButtonState.Disabled;
            Invalidate();
        }

        /// <summary>
        /// Enabled プロパティが変更されたときに生成されます
        /// </summary>
        /// <param name="e">イベント データ</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // 無効になったら状態をリセットする
            if (!Enabled)
            {
                // Disabling stops repetition and clears the shared KeySender just as hiding does;
                // the Disabled state set below also makes any later tick stop the timer.
                StopKeyRepeat();
                KeySender.Instance.Clear();
            }

            pushState_ = Enabled ? PushButtonState.Normal : PushButtonState.Disabled;
            Invalidate();
        }

        /// <summary>
        /// マウスポインタがコントロール境界に入ったときに生成されます。
        /// </summary>
        /// <param name="e">イベント データ</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // 色を変えるために Hot モードに遷移する
            pushState_ = PushButtonState.Hot;

            // Hover repaints only under visual-style rendering; under classic style the state
            // changes without a repaint.
            if (Application.RenderWithVisualStyles && VisualStyleRenderer.IsSupported)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// マウスポインタがコントロール境界から出たときに生成されます。
        /// </summary>
        /// <param name="e">イベント データ</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Hot の見た目を強制終了する
            pushState_ = PushButtonState.Normal;

            // Repaint follows the same visual-style rule as OnMouseEnter.
            if (Application.RenderWithVisualStyles && VisualStyleRenderer.IsSupported)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// マウスボタンが押されたときに生成されます。
        /// </summary>
        /// <param name="mevent">イベント データ</param>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);

            // Only the left button sends keys; other buttons reach only the base handler.
            if ((mevent.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Any repetition still running is stopped before this press starts its own.
                StopKeyRepeat();

                // A set KeyCode takes precedence over the displayed Text; a button with neither
                // still shows the pressed face but sends nothing.
                string keys =
                    string.IsNullOrEmpty(KeyCode) ? Text : KeyCode;

                if (!string.IsNullOrEmpty(keys))
                {
                    // The first send happens at once on press; the timer only adds repeats after
                    // the keyboard delay.
                    KeySend(keys, SpecialKeyEnabled);

                    if (KeyRepeatEnabled)
                    {
                        StartKeyRepeat(keys);
                    }
                }

                // Timer ticks keep sending only while this Pressed state holds.
                pushState_ = PushButtonState.Pressed;
                Invalidate();
            }
        }

        /// <summary>
        /// マウスボタンが離されたときに生成されます。
        /// </summary>
        /// <param name="mevent">イベント データ</param>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);

            if ((mevent.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                StopKeyRepeat();

                // The face shows Hot if the pointer is still over the button when released,
                // otherwise Normal.
                pushState_ = ClientRectangle.Contains(mevent.Location) ?
                    PushButtonState.Hot : PushButtonState.Normal;

                Invalidate();
            }
        }

        /// <summary>
        /// マウスボタンが押された状態でマウスカーソルが移動した場合に生成されます。
        /// </summary>
        /// <param name="mevent">イベント データ</param>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);

            if ((mevent.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Dragging out of a pressed button cancels repetition and un-presses it; moving
                // back in does not press it again, so nothing more is sent until a new press.
                if (!ClientRectangle.Contains(mevent.Location) &&
                    pushState_ == PushButtonState.Pressed)
                {
                    StopKeyRepeat();

                    pushState_ = PushButtonState.Normal;
                    Invalidate();
                }
            }
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// キーリピートを開始します
        /// </summary>
        /// <param name="code">キーコード</param>
        private void StartKeyRepeat(string code)
        {
            repeatCode_ = code;
            // SystemInformation.KeyboardDelay runs 0 to 3, so the first repeat comes after 250 to
            // 1000 ms; a setting of 1 gives (1+1)*250 = 500 ms.
            timerKeyrepeat_.Interval = (SystemInformation.KeyboardDelay + 1) * 250;
            timerKeyrepeat_.Start();
        }

        /// <summary>
        /// キーリピートを終了します
        /// </summary>
        private void StopKeyRepeat()
        {
            timerKeyrepeat_.Stop();
            repeatCode_ = null;
        }

        /// <summary>
        /// キーリピートのタイマが時間切れを起こしたときの処理をおこないます
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        private void timerKeyrepeat_Tick(object sender, EventArgs e)
        {
            // A tick that arrives after the state left Pressed sends nothing and stops the timer.
            if (pushState_ == PushButtonState.Pressed)
            {
                KeySend(repeatCode_, SpecialKeyEnabled);
                // After the first tick the interval switches to the repeat rate: KeyboardSpeed 31
                // gives 1000/31 = 32 ms, and a setting of 0 or 1 is raised to 2, giving 500 ms.
                int speed = 1000 / Math.Max(SystemInformation.KeyboardSpeed, 2);
                if (timerKeyrepeat_.Interval != speed)
                {
                    timerKeyrepeat_.Interval = speed;
                }
            }
            else
            {
                StopKeyRepeat();
                return;
            }
        }

        /// <summary>
        /// キー送出を実行します
        /// </summary>
        /// <param name="keys">キーコード</param>
        /// <param name="useSpecialKeyChar">特殊文字の指定を認めるかどうか</param>
        private void KeySend(string keys, bool useSpecialKeyChar)
        {
            if (keys.Length > 0)
            {
                Form activeForm = Form.ActiveForm;
                // Keys go out only when the active form is the Owner of the form hosting this
                // button, and only to that owner's active control; with any other active form, or
                // none, the press sends nothing.
                if (activeForm != null && object.ReferenceEquals(activeForm, FindForm().Owner))
                {
                    Control activeControl = activeForm.ActiveControl;
                    if (activeControl != null)
                    {
                        // With special keys allowed the string is passed to KeySender as given;
                        // otherwise ImeOff is called on the target control and the string goes
                        // through EscapeSpecialChar first.
                        if (useSpecialKeyChar)
                        {
                            // {...} や + などの特殊キー指定を認める
                            KeySender.Instance.SendAsync(keys);
                        }
                        else
                        {
                            // 文字キー指定であるとして特殊文字を解除します
                            KeySender.Instance.ImeOff(activeControl);
                            KeySender.Instance.SendAsync(
                                EscapeSpecialChar(keys));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 特殊文字をエスケープして送信できるようにします
        /// 例:) '+' なら '{+}'
        /// </summary>
        /// <param name="keys">エスケープ前のキーコード</param>
        /// <returns>エスケープ後のキーコード</returns>
        private string EscapeSpecialChar(string keys)
        {
            // These characters have meaning in the Windows Forms SendKeys syntax; each one is
            // wrapped in braces so it stands for itself.
            const string SpecialCharList = "+^%~()[]{}";

            // Each character expands to at most three (brace, character, brace), so three times
            // the input length always suffices; only the used prefix up to i becomes the result.
            char[] escaped = new char[keys.Length * 3];
            int i = 0;

            foreach (char ch in keys)
            {
                if (SpecialCharList.IndexOf(ch) >= 0)
                {
                    escaped[i++] = '{';
                    escaped[i++] = ch;
                    escaped[i++] = '}';
                }
                else
                {
                    escaped[i++] = ch;
                }
            }

            // For "a+b" the buffer holds a, {, +, }, b, so i is 5 and the result is "a{+}b".
            return new string(escaped, 0, i);
        }

        #endregion

        #region IDisposable メソッド

        /// <summary>
        /// アンマネージ リソースを解放し、オプションでマネージ リソースも解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースとアンマネージ リソースを解放する場合は true、
        /// 解放処理がファイナライザ内で実行された場合にはアンマネージ リソースのみを解放する場合は false 。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    // The timer is stopped before the StringFormat and cached font are released;
                    // components.Dispose then disposes the timer itself, which was created in that
                    // container.
                    timerKeyrepeat_.Stop();

                    if (stringFormatforGDIPlus_ != null)
                    {
                        stringFormatforGDIPlus_.Dispose();
                        stringFormatforGDIPlus_ = null;
                    }

                    if (bestSizeFont_ != null)
                    {
                        bestSizeFont_.Dispose();
                        bestSizeFont_ = null;
                    }

                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region コンポーネント初期化

        /// <summary>
        /// コンポーネントを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion
    }
}

/*
 * Abstract base for the import/export state machine. Each subclass handles one input line in
 * ImportExecute or produces output lines in ExportExecute, then returns the next state; a null
 * result ends the run, as the loop in SIMACrossRawContext.Export shows. The base also holds shared
 * regular expression patterns for APA, CSV and SIMA records. Its helpers turn coordinate strings
 * into DbCoordinate records: CreateDbCoordinate calls StringToDistance, then checks ranges and
 * rounds. CoordinateAddToDB stores those records and handles duplicate point names, asking the
 * user when needed. Other helpers compute checksums and format distance, angle, temperature and
 * pressure values for output, using ToStringOutputPrm to bundle the unit and rounding settings.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DataExchange.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.DataExchange
{
    using System;
    using System.Collections.Generic;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.DBManager;
    using ObveDex.Mobile.UIParts;

    /// <summary>
    /// 状態基底クラス
    /// サブクラスでは、Import または Export を実装します。
    /// 状態遷移の際に、次の状態クラスが返ってきます。
    /// 状態遷移を終了する場合、ゼロが返ります。
    /// </summary>
    public abstract class State
    {
        /// <summary>
        /// ステートの区分
        /// 但し、スマアパ/ラフパの場合、A/G/Z/Eからしか取れないため、
        /// 各クラス（Ｇ：ラフパ、Ａ：スマアパ等）で無い状態（ラフパ開始、スマアパ終了等）
        /// については、別番号で管理する。
        /// </summary>
        /// <remarks>特に、切替先のインスタンスがGの時、DBから取る種類の切替えとアナログから取る種類の切替えがあり、
        /// Gのインスタンスからはこの区別がつかないので、別番号で管理する。</remarks>
        public enum StateType
        {
            /// <summary>開始コード(Ａ）</summary>
            APA_START = 0,
            /// <summary>座標データ (Ｇ)</summary>
            APA_COORD = 1,
            /// <summary>終了コード（Ｚ）</summary>
            APA_END = 2,
            /// <summary>CSVI座標データ(Ｇ)</summary>
            CSV_COORD = 3,

            /// <summary>SIMA座標点情報開始</summary>
            SIMA_COORD_START = 4,
            /// <summary>SIMA座標点情報</summary>
            SIMA_COORD = 5,
            /// <summary>SIMA座標点情報終了</summary>
            SIMA_COORD_END = 6,

            /// <summary>SIMA道路情報開始</summary>
            SIMA_ROAD_START = 7,
            /// <summary>SIMA道路情報(座標)開始</summary>
            SIMA_ROAD_COORD_START = 8,
            /// <summary>SIMA道路情報(座標)</summary>
            SIMA_ROAD_COORD = 9,
            /// <summary>SIMA道路情報(座標)終了</summary>
            SIMA_ROAD_COORD_END = 10,
            /// <summary>SIMA道路情報(路線)開始</summary>
            SIMA_ROAD_ROAD_START = 11,
            /// <summary>SIMA道路情報(路線)データ(路線属性)</summary>
            SIMA_ROAD_ROAD_ATTRIBUTE = 12,
            /// <summary>SIMA道路情報(路線)データ(構成要素)</summary>
            SIMA_ROAD_ROAD_ELEM = 13,
            /// <summary>SIMA道路情報(路線)データ(構成要素属性)</summary>
            SIMA_ROAD_ROAD_ELEM_ATTRIBUTE = 14,
            /// <summary>SIMA道路情報(路線)データ(横断構成)</summary>
            SIMA_ROAD_ROAD_SECTION = 15,
            /// <summary>SIMA道路情報(路線)データ(横断構成属性)</summary>
            SIMA_ROAD_ROAD_SECTION_ATTRIBUTE = 16,
            /// <summary>SIMA道路情報(横断構成)開始</summary>
            SIMA_ROAD_ROAD_SECTION_START = 17,
            /// <summary>SIMA道路情報(路線)データ(横断構成・構成要素)</summary>
            SIMA_ROAD_ROAD_SECTION_ELEM = 18,
            /// <summary>SIMA道路情報(横断構成)データ(構成要素属性)</summary>
            SIMA_ROAD_ROAD_SECTION_ELEM_ATTRIBUTE = 19,
            /// <summary>SIMA道路情報(横断構成)終了</summary>
            SIMA_ROAD_ROAD_SECTION_END = 20,
            /// <summary>SIMA道路情報(路線)終了</summary>
            SIMA_ROAD_ROAD_END = 21,
            /// <summary>SIMA道路情報(縦断線形)開始</summary>
            SIMA_ROAD_PALE_START = 22,
            /// <summary>SIMA道路情報(縦断線形)データ(属性)</summary>
            SIMA_ROAD_PALE_ATTRIBUTE = 23,
            /// <summary>SIMA道路情報(縦断線形)データ(構成要素)</summary>
            SIMA_ROAD_PALE_ELEM = 24,
            /// <summary>SIMA道路情報(縦断線形)データ(構成要素属性)</summary>
            SIMA_ROAD_PALE_ELEM_ATTRIBUTE = 25,
            /// <summary>SDR座標データ</summary>
            SDR_COORD = 26
        }

        /// <summary>
        /// インポート時状態変遷
        /// </summary>
        /// <remarks>
        /// スマアパの外部からの状態区分取得用。
        /// FormatStateのコンストラクタでのみ用いる。
        /// ImportAnalyzeでの状態参照対象となっているので注意。
        /// </remarks>
        private StateType m_type;

        /// <summary>
        /// ステートタイププロパティ
        /// </summary>
        public StateType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }


        // APA固有正規表現
        #region ## APA regex ##

        /// <summary>APA%会会Ａ/Ｇ/Ｚ</summary>
        protected const string RESTR_APA_BLOCK = @"(?:\s*(?<block>[AGZ]))";

        /// <summary>APA%会会Ｇのみ</summary>
        protected const string RESTR_APA_GBLOCK = @"(?:\s*(?<block>[G]))";

        /// <summary>APA%Ａ(Ver1.0)</summary>
        protected const string RESTR_APA_BLOCK_A_VER1 = @"^(?:\s*(?<block>A)\s*,\s*(?<ver>[0-9][1-9])\s*,(\s*(?<cks>.[^,]{0,1}),)?)";
        /// <summary>APA%Ａ(Ver2.1.0 or later)</summary>
        protected const string RESTR_APA_BLOCK_A_VER2 = @"^(?:\s*(?<block>A)\s*,\s*(?<ver>[0-9][1-9])\s*,\s*(?<name>[^,]*)\s*,\s*(?<soft_ver>[0-9.]*)\s*,(\s*(?<cks>.[^,]{0,1})\s*,)?)";

        /// <summary>APAフォーマット定義(Ver1.0)</summary>
        /// <remarks>[Ｇ]</remarks>
        protected const string RESTR_APA_BLOCK_G_VER1 = @"(^(?:\s*(?<block>G)\s*,(?<pt>[^,]*),(?<x>[^,]*),(?<y>[^,]*),(?<z>[^,]*),))";
        /// <summary>APAフォーマット定義(Ver2.1.0 or later)</summary>
        /// <remarks>[Ｇ]</remarks>
        protected const string RESTR_APA_BLOCK_G_VER2 = @"(^(?:\s*(?<block>G)\s*,(?<pt>[^,]*),(?<x>[^,]*),(?<y>[^,]*),(?<z>[^,]*),(?<code>[^,]*),?))";

        /// <summary>
        /// Greedily captures, as group value, everything up to the last comma that is followed by
        /// exactly one character, an optional comma and a final CR LF. For example,
        /// "G,1,2,3,4,X,\r\n" gives value "G,1,2,3,4," and the single character "X", which has the
        /// same width as the result of CalcCkS.
        /// </summary>
        protected const string RESTR_APA_BLOCK_G_ELSE_CKS = @"((?<value>.*,)(.{1},?))\r\n$";

        /// <summary>APAフォーマット定義</summary>
        /// <remarks>[Ｚ]</remarks>
        protected const string RESTR_APA_BLOCK_Z = @"^(?:\s*(?<block>Z)\s*,(?<cks>.+),)";
        #endregion

        // CSV座標ファイル用正規表現
        #region ## csv regex ##

        /// <summary>CSV座標ファイルフォーマット定義</summary>
        /// <summary>どの文字列が何番目にあるのかを正規表現の置換に用いる文字列の数値で表現する場合は、これを用いる。</summary>
        public const string RESTR_CSV_COORD = @"(?:(?<{0:s}>[^,]*),?(?<{1:s}>[^,]*),?(?<{2:s}>[^,]*),?(?<{3:s}>[^,]*),?(?<{4:s}>[^,]*),?(?<{5:s}>[^,]*),?(?<{6:s}>[^,]*),?(?<{7:s}>[^,]*),?(?<{8:s}>[^,]*),?(?<{9:s}>[^,]*))";
        /// <summary>どの文字列が何番目にあるのかを正規表現の置換に用いる文字列の数値で表現しない場合は、これを用いる。</summary>
        public const string RESTR_CSV_FORMAT = @"(?:(?<1>[^,]*),?(?<2>[^,]*),?(?<3>[^,]*),?(?<4>[^,]*),?(?<5>[^,]*),?(?<6>[^,]*),?(?<7>[^,]*),?(?<8>[^,]*),?(?<9>[^,]*),?(?<10>[^,]*))";

        #endregion

        // SIMAフォーマット用正規表現
        #region ## sima regex ##
        public const string RESTR_SIMA = @"^\s*((A0[01])|(A99)|(B0[1-4])|(C0[0-4])|(C99)|(D00)|(D99)|(E0[1-3])|(E99)|(F0[03])|(F99)|(H0[01])|(H99)|(I0[0-2])|(I99)|(J0[0-8])|(J99)|(L0[0-9])|(L1[0-6])|(L19)|(L99)|(G00)|(G99)|(Z0[01]))\s*,";

        #region # header data #
        /// <summary>SIMAフォーマット正規表現(文書情報A00)</summary>
        protected const string RESTR_SIMA_A00 =
            @"(?:\s*(?<kind>A00)\s*)";

        /// <summary>SIMAフォーマット正規表現(文書管理A01)</summary>
        protected const string RESTR_SIMA_A01 =
            @"^(?:\s*(?<kind>A01)\s*,(?<no>[^,]*),(?<name>[^,]*),(?<x>[^,]*),(?<y>[^,]*),(?<z>[^,]*))";

        /// <summary>SIMAフォーマット正規表現(文書情報文末A99)</summary>
        protected const string RESTR_SIMA_A99 =
            @"^(?:\s*(?<kind>A99))";
        #endregion // header data

        #region # geo data #

        /// <summary>SIMAフォーマット正規表現(測量単位B01)</summary>
        protected const string RESTR_SIMA_B01 =
            @"^(?:\s*(?<kind>B01)\s*,\s*(?<no>[0-9]{1,5})\s*,(?<name>[^,]*))";

        /// <summary>SIMAフォーマット正規表現(付加層B03)</summary>
        protected const string RESTR_SIMA_B03 =
            @"^(?:\s*(?<kind>B03)\s*,(?<add>[^,]*))";

        /// <summary>SIMAフォーマット正規表現(座標系B04)</summary>
        protected const string RESTR_SIMA_B04 =
            @"^(?:(?<kind>B04),(?:\s*(?<no>[0-9]{0,5})\s*)?,(?:\s*(?<name>[^,]*)\s*)?,(?:\s*(?<add>[^,]*)\s*)?,(?:\s*(?<offset>[.0-9]*)\s*)?)";

        /// <summary>SIMAフォーマット正規表現(座標点情報開始文C00)</summary>
        protected const string RESTR_SIMA_C00 =
            @"^(?:\s*(?<kind>C00)\s*,)";

        /// <summary>SIMAフォーマット正規表現(座標様式C01)</summary>
        protected const string RESTR_SIMA_C01 =
            @"^(?:\s*(?<kind>C01)\s*,\s*(?<div>[01])\s*,(?<radius>[^,]*))";

        /// <summary>SIMAフォーマット正規表現(回転楕円体パラメータC02)</summary>
        protected const string RESTR_SIMA_C02 =
            @"^(?:\s*(?<kind>C02)\s*,\s*(?<paramA>-?[.0-9]+)\s*,\s*(?<start>-?[.0-9]+)\s*,\s*(?<end>-?[.0-9]+)\s*)";

        /// <summary>SIMAフォーマット正規表現(座標決定文C04)</summary>
        protected const string RESTR_SIMA_C04 =
            @"^(?:\s*(?<kind>C04)\s*,\s*(?<no>[0-9]{1,5})\s*,(?<name>[^,]*))";

        /// <summary>SIMAフォーマット正規表現(座標点情報終了文C99)</summary>
        protected const string RESTR_SIMA_C99 =
            @"^(?:\s*(?<kind>C99)\s*,)";
        #endregion // geo data

        #region # road line #

        /// <summary>SIMAフォーマット正規表現(路線情報開始文文F00)</summary>
        protected const string RESTR_SIMA_F00 =
            @"^(:?\s*(?<kind>F00)\s*,\s*(?<roadNo>[0-9]{1,5})\s*,\s*(?<groupNo>[0-9]{1,5})\s*,(?<roadName>[^,]*),\s*(?<roadType>[1-5])\s*)";

        /// <summary>SIMAフォーマット正規表現(ローカル属性)</summary>
        protected const string RESTR_SIMA_F03 =
            @"^(?:\s*(?<kind>F03)\s*,(?<add>[^,]+),(?<station>[^,]*),(?<middle>[^,]*))";

        /// <summary>SIMAフォーマット正規表現(路線情報終了文)</summary>
        protected const string RESTR_SIMA_F99 =
            @"^(?:\s*(?<kind>F99)\s*,)";
        #endregion // road line
        #endregion // sima regex

        // APA、SIMA双方に用いる正規表現
        #region ## common regex ##
        /// <summary>点名(数値のみ)</summary>
        /// <remarks>ポイント番号</remarks>
        protected const string RESTR_CMN_POINTNO =
            @"(\s*[0-9]+\s*)";

        /// <summary>座標(値なし)</summary>
        protected const string RESTR_CMN_COORD =
            @"^-?([0-9]*(.[0-9]*)*)?$";

        #endregion // common regex

        #region _abstract methods_
        /// <summary>
        /// インポート処理実行
        /// </summary>
        /// <param name="strLine">入力文字列</param>
        /// <returns>次状態への参照</returns>
        /// <exception cref="DataExchangeException">インポートエラー</exception>
        public abstract State ImportExecute(Context context, DataExchangeParam param, string strLine);
        #endregion

        #region _methods_

        /// <summary>
        /// Export counterpart of ImportExecute. It returns the next state, or null to stop, and
        /// gives the lines this step adds through stringList. SIMACrossRawContext.Export passes
        /// stringList straight to AddRange, which throws on null, so implementations must hand back
        /// a list, even an empty one.
        /// </summary>
        public abstract State ExportExecute(Context context, DataExchangeParam param, out List<string> stringList);

        /// <summary>
        /// 点名取得処理
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public virtual string GetPointName(string strLine, DataExchangeParam param)
        {
            // The base version ignores both arguments and returns an empty string.
            return "";
        }

        #region Protected Method

        /// <summary>
        /// 座標データの保存
        /// 点名が同じものが存在したら、OK/No/OK to Allを選択して、選択に従って動作する
        /// </summary>
        /// <exception cref="DataExchangeException"></exception>
        protected void CoordinateAddToDB(DBConnection connection, Context context, DbCoordinate coordinate, DataExchangeParam param)
        {
            // Existence is checked by point name with type 0. The lookup below uses the same name
            // and type pair, so a duplicate found here is the record that gets overwritten.
            if (coordinate.Exists(connection, coordinate.PointCtrl.PointName, 0) == false)
            {
                // Only new records receive a record date, the current UTC time. An overwritten
                // record keeps its stored date, because only the value, source and feature code
                // are copied onto it.
                coordinate.RecDate = DateTime.UtcNow;
                coordinate.AddToDB(connection);
            }
            else
            {
                // Only the first match is updated; any further records with the same name and type
                // are left as they are.
                List<DbCoordinate> coordList = DbCoordinate.SearchDbByNameAndType(connection, coordinate.PointCtrl.PointName, 0);

                // データを入れ替え
                coordList[0].CoordValue = coordinate.CoordValue;
                // These copies live only in the local list until UpdateToDB runs, so answering No
                // leaves the database unchanged.
                coordList[0].DataSource = coordinate.DataSource;
                coordList[0].PointCtrl.FCode = coordinate.PointCtrl.FCode;

                // 全部入れ替え有の場合自動的に更新する
                if (param.OverWriteAll)
                {
                    try
                    {
                        // With OverWriteAll already set, every later duplicate is updated without
                        // a prompt. A database failure is reported as ERR_DBREGIST, and the
                        // details of the original exception are not kept.
                        coordList[0].UpdateToDB(connection);
                    }
                    catch
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_DBREGIST);
                    }
                }
                else
                {
                    // Otherwise the user is asked once for each duplicate. The context timer is
                    // off while the dialog is open and is switched back on once the dialog is
                    // answered.
                    using (var messageBox = new MesBoxExForm())
                    {
                        // タイマ無効
                        context.TimerEnable(false);
                        // The message names the duplicated point. The dialog's check box decides
                        // whether a Yes answer applies to all later duplicates.
                        switch (messageBox.Show(
                            string.Format(Resources.Msg_CoordinateExist, coordinate.PointCtrl.PointName),
                            Resources.MsgConfirm, Resources.MsgConfirmOverWriteCheckAll))
                        {
                            case System.Windows.Forms.DialogResult.Yes:
                                if (messageBox.Checked)
                                {
                                    // Setting this on the shared param makes later calls with the
                                    // same param take the silent overwrite branch above, for the
                                    // rest of this run.
                                    param.OverWriteAll = true;
                                }
                                try
                                {
                                    coordList[0].UpdateToDB(connection);
                                }
                                catch
                                {
                                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_DBREGIST);
                                }
                                break;

                            case System.Windows.Forms.DialogResult.Cancel:
                                // Cancel stops the whole import as a user abort instead of
                                // skipping just this point.
                                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_USERABORT);

                            case System.Windows.Forms.DialogResult.No:
                            // No, or any other dialog result, skips this point and leaves the
                            // stored record as it was.
                            default:
                                break;
                        }

                        //タイマ有効
                        context.TimerEnable(true);
                    }
                }
            }
        }

        /// <summary>
        /// 文字列の値チェック、単位変換等から、DbCoordinateを作って返す
        /// </summary>
        /// <remarks>
        /// SIMAの、スキャンシリーズ、RG101の出力からの変換用コードをまとめたもの。
        /// </remarks>
        /// <param name="param">モジュールからの引数</param>
        /// <param name="name">点名</param>
        /// <param name="n">N</param>
        /// <param name="e">E</param>
        /// <param name="z">Z</param>
        /// <param name="code">Code</param>
        /// <param name="note">Note</param>
        /// <returns>生成したDbCoordinateを返す</returns>
        protected static DbCoordinate CreateDbCoordinate(DataExchangeParam param, string name, string n, string e, string z, string code, string note)
        {
            DbCoordinate coordinate;
            try
            {
                // 入力値の単位は、フォーマット設定の単位に依る。
                coordinate = CreateDbCoordinate(param, name, n, e, z, code, param.UnitDistance);
                coordinate.Note = note;
            }
            catch (DataExchangeException UnitConvertEx)
            {
                // Rethrows a new DataExchangeException carrying only the caught error id, so
                // callers see the same id as the failed check.
                throw new DataExchangeException(UnitConvertEx.Id);
            }
            return coordinate;
        }

        /// <summary>
        /// 文字列の値チェック、単位変換等から、DbCoordinateを作って返す
        /// </summary>
        /// <param name="param">モジュールからの引数</param>
        /// <param name="name">点名</param>
        /// <param name="n">N</param>
        /// <param name="e">E</param>
        /// <param name="z">Z</param>
        /// <param name="code">Code</param>
        /// <returns>生成したDbCoordinateを返す</returns>
        protected static DbCoordinate CreateDbCoordinate(DataExchangeParam param,
             string name, string n, string e, string z, string code, DistanceUnit unit)
        {
            // 点名のチェック
            // 空文字不許可
            if (name == "")
            {
                // Only the exact empty string is rejected here; a name of spaces passes this test.
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
            }

            // 点名長チェック
            if (name.Length > 32
                 || name.ToCharArray().Length > 255)
            {
                // A 33-character name gives ERR_PTNAMELENGTH_OVER, while 32 characters are
                // accepted.
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_PTNAMELENGTH_OVER);
            }

            // A null code skips the length check and is stored as null, and an empty code passes.
            if (code != null)
            {
                // FCode長チェック
                if (code.Length > 32
                     || code.ToCharArray().Length > 255)
                {
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_CODELENGTH_OVER);
                }
            }

            // 類型があっているか
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(RESTR_CMN_COORD);
            if (!r.Match(n).Success)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
            }
            if (!r.Match(e).Success)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
            }
            if (!r.Match(z).Success)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
            }

            // 座標値コンバート
            Coordinate coordinate = new Coordinate();
            // Each axis is parsed in the format's distance unit and, for feet units, converted to
            // meters. An empty field gives a value-less Distance, while text that does not parse
            // throws ERR_OVERRANGE from StringToDistance.
            Distance convN = StringToDistance(param.UnitDistance, n);
            Distance convE = StringToDistance(param.UnitDistance, e);
            Distance convZ = StringToDistance(param.UnitDistance, z);

            //Nのみ値がある
            if (convN.HasValue == true && convE.HasValue == false)
            {
                // N and E must be given together, so one without the other is a format error. Z is
                // independent: N and E without Z pass, and so does Z alone.
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
            }

            //Eのみ値がある
            if (convN.HasValue == false && convE.HasValue == true)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
            }

            //すべてから値が入っていない
            if (convN.HasValue == false && convE.HasValue == false && convZ.HasValue == false)
            {
                // At least one axis must carry a value; three empty fields are a format error.
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
            }

            // 値をチェック missでDataExchangeExceptionを返さないためにHasValueを確認する
            if (convN.HasValue == true)
            {
                // Each present value must lie within ±9,999,999.999 after conversion. For example,
                // 9999999.999 passes and 10000000 gives ERR_OVERRANGE.
                if ((double)convN < -9.999999999e+06
                     || (double)convN > 9.999999999e+06)
                {

                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_OVERRANGE);
                }
            }
            if (convE.HasValue == true)
            {
                if ((double)convE < -9.999999999e+06
                     || (double)convE > 9.999999999e+06)
                {
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_OVERRANGE);
                }
            }
            if (convZ.HasValue == true)
            {
                if ((double)convZ < -9.999999999e+06
                     || (double)convZ > 9.999999999e+06)
                {
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_OVERRANGE);
                }
            }

            // 丸め
            if (convN.HasValue == true)
            {
                // Present values are rounded in the format's unit, using the step parsed from
                // CoordinateRoundMeter. Absent axes become Distance.DataEmpty rather than zero.
                coordinate.N = Distance.Round(convN, param.UnitDistance,
                    DoubleParse(param.CoordinateRoundMeter));
            }
            else
            {
                coordinate.N = Distance.DataEmpty;
            }
            if (convE.HasValue == true)
            {
                coordinate.E = Distance.Round(convE, param.UnitDistance,
                    DoubleParse(param.CoordinateRoundMeter));
            }
            else
            {
                coordinate.E = Distance.DataEmpty;
            }
            if (convZ.HasValue == true)
            {
                coordinate.Z = Distance.Round(convZ, param.UnitDistance,
                    DoubleParse(param.CoordinateRoundMeter));
            }
            else
            {
                coordinate.Z = Distance.DataEmpty;
            }

            // 返戻値のパラメータ割り当て
            var rtn = new DbCoordinate();
            rtn.CoordValue = coordinate;
            // The record is marked as an upload and carries the name and code. RecDate is not set
            // here; CoordinateAddToDB sets it for new records only.
            rtn.DataSource = DataSource.Upload;
            rtn.PointCtrl.PointName = name;
            rtn.PointCtrl.FCode = code;
            return rtn;
        }

        /// <summary>
        /// 文字列→距離想定値
        /// </summary>
        /// <param name="unit">単位</param>
        /// <param name="dist">文字列表記の値</param>
        /// <returns>あり得る場合は値を返し、なし得ない場合はDistance.DataEmpty</returns>
        private static Distance StringToDistance(DistanceUnit unit, string dist)
        {
            // An empty string means no value. A whitespace-only string or one that is not a
            // number is out of range: its line is listed and the import goes on.
            if (dist.Length > 0)
            {
                // Trimming happens after the length test, so "  " reaches DoubleParse as "" and
                // fails there instead of counting as empty.
                dist = dist.Trim();

                try
                {
                    // Meter values are used as parsed, and both feet units are converted to
                    // meters. A unit not listed here falls through to DataEmpty, the same as an
                    // empty string.
                    switch (unit)
                    {
                        case DistanceUnit.Meter:
                            return (Distance)DoubleParse(dist);
                        case DistanceUnit.IFeet:
                            return (Distance)Distance.IFeetToMeter(DoubleParse(dist));
                        case DistanceUnit.UFeet:
                            return (Distance)Distance.UFeetToMeter(DoubleParse(dist));
                    }
                }
                catch (FormatException)
                {
                    // A FormatException becomes ERR_OVERRANGE, so the caller reports the line as
                    // out of range rather than as a format error.
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_OVERRANGE);
                }
            }

            return Distance.DataEmpty;
        }

        /// <summary>指定した単位系  丸め桁数から、距離出力を文字列にして返す</summary>
        /// <remarks>丸め桁数での四捨五入位置までが０で、小数点が付かないのを防ぐため、input桁数＋小数点表示を行う</remarks>
        /// <param name="roundCoordinate">座標を丸める桁数</param>
        /// <returns>距離出力ありえない場合は空文字を返す</returns>
        protected string GetCoordinateFormat(string roundCoordinate)
        {
            // Builds a custom numeric format by printing the parsed rounding step and replacing
            // every character except the decimal separator with "0". For example, "0.001" prints
            // as "0.001" and gives "0.000", which keeps three decimals and a leading zero.
            string output = "";
            // The raw setting text is kept because the fallback below compares against it, not
            // against the reprinted value.
            string benchmark = roundCoordinate;

            roundCoordinate = DoubleParse(roundCoordinate).ToString();
            // The printed value and the separator both follow the current culture, so comparing
            // one character to the other stays consistent.
            string informat = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            bool flg = false;
            for (int i = 0; i < roundCoordinate.Length; i++)
            {
                if (roundCoordinate[i] == informat[0])
                {
                    output += informat;
                    // flg records whether any separator was seen; a step printed without one
                    // cannot yield a decimal pattern.
                    flg = true;
                }
                else
                {
                    output += "0";
                }
            }

            // When the printed step has no separator, the method falls back to a standard
            // fixed-point specifier: "f5" for the text "0.00001", "f4" for "0.0001", and "f3"
            // otherwise. For example, "1" prints as "1", builds "0" and ends at "f3".
            if (!flg)
            {
                if (benchmark == "0.00001") return "f5";
                if (benchmark == "0.0001") return "f4";
                return "f3";
            }

            return output;
        }

        /// <summary>指定した丸め桁数から、距離出力を文字列にして返す</summary>
        /// <remarks>丸め桁数での四捨五入位置までが０で、小数点が付かないのを防ぐため、input桁数＋小数点表示を行う</remarks>
        /// <param name="roundCoordinate">距離を丸める桁数</param>
        /// <returns>距離出力ありえない場合は空文字を返す</returns>
        protected string GetDistanceFormat(string roundDisntace)
        {
            // Same character mapping as GetCoordinateFormat but with no fallback. For example,
            // "0.01" gives "0.00" and "1" gives "0", which prints whole numbers.
            string output = "";
            roundDisntace = DoubleParse(roundDisntace).ToString();
            string informat = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            for (int i = 0; i < roundDisntace.Length; i++)
            {
                if (roundDisntace[i] == informat[0])
                {
                    output += informat;
                }
                else
                {
                    output += "0";
                }
            }

            return output;
        }

        /// <summary>指定した丸め桁数から、角度出力を文字列にして返す</summary>
        protected string GetAngleFormat(string roundAngle)
        {
            // 登録情報は秒で登録されるので、小数点4桁で固定
            return "0.0000";
        }

        /// <summary>パケットサイズのチェック</summary>
        /// <param name="strLine">入力データ</param>
        /// <returns>パケットサイズオーバー数</returns>
        protected int CheckPacketSize(string strLine)
        {
            // Counts UTF-16 characters, not encoded bytes. A 130-character line gives 2, and
            // anything of 128 characters or fewer gives 0.
            return strLine.ToCharArray().Length >= 128 ? strLine.ToCharArray().Length - 128 : 0;
        }

        /// <summary>チェックサム計算</summary>
        /// <param name="value">文字列データ</param>
        /// <returns>チェックサム（計算値）</returns>
        public static String CalcCkS(String value)
        {
            char outValue;
            // The bytes are unsigned, so sum never goes below zero.
            int sum = 0;

            // チェック対象の文字列をバイト型配列に取得する
            var byteArray = System.Text.Encoding.GetEncoding("shift_jis").GetBytes(value);

            // 計算
            foreach (var b in byteArray)
            {
                sum += b;
            }
            // Folds the sum into one printable ASCII character between space (32) and underscore
            // (95). For example, "AB" gives 65 + 66 = 131, 131 % 64 = 3, and 3 + 32 = 35, which is
            // "#".
            outValue = (char)((sum % 64) + 32);
            return outValue.ToString();
        }

        /// <summary>DBの型から現在の表示用距離単位に変換したDisntace型を生成して返す</summary>
        /// <param name="distance">距離</param>
        /// <param name="unit">単位系</param>
        /// <returns>値が無い場合はnullを返す</returns>
        public static double? GetDistanceByUnit(ObveDex.Mobile.Common.Distance distance, DistanceUnit unit)
        {
            // A Distance without a value gives null rather than 0, so callers can print an empty
            // field.
            if (!distance.HasValue)
                return null;

            // Both feet units convert from the stored meters, and every other unit returns the
            // meter value through the double cast.
            switch (unit)
            {
                case DistanceUnit.IFeet:
                    return distance.ToIFeet();
                case DistanceUnit.UFeet:
                    return distance.ToUFeet();
            }

            return (double)distance;
        }

        /// <summary>指定した単位系の値をmに変換して返す</summary>
        /// <param name="distance">距離</param>
        /// <param name="unit">単位系</param>
        /// <returns>m単位に変換した値</returns>
        public static double DistanceToMeter(double value, DistanceUnit unit)
        {
            // Plain-double counterpart in the opposite direction; any unit other than the two feet
            // units returns value unchanged.
            switch (unit)
            {
                case DistanceUnit.IFeet:
                    return ObveDex.Mobile.Common.Distance.IFeetToMeter(value);
                case DistanceUnit.UFeet:
                    return ObveDex.Mobile.Common.Distance.UFeetToMeter(value);
                default:
                    return value;
            }
        }

        /// <summary>ソート用比較処理 座標ID比較(Ascending)</summary>
        /// <param name="lhs">比較's</param>
        /// <param name="rhs">比較ｔ</param>
        /// <returns>result</returns>
        protected int ComparisonByCoordID(DbCoordinate lhs, DbCoordinate rhs)
        {
            // Returns -1 when lhs has the smaller CoordID and 1 otherwise, which gives ascending
            // CoordID order when used as a sort comparison.
            return lhs.CoordID - rhs.CoordID < 0 ? -1 : 1;
        }

        /// <summary>キャンセルチェック</summary>
        /// <exception cref="DataExchangeException"></exception>
        public void CheckCancel(Context context)
        {
            // Called between steps; a set Cancel flag raises ERR_USERABORT, the same id that a
            // Cancel answer raises in CoordinateAddToDB.
            if (context.Cancel)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_USERABORT);
            }
        }

        /// <summary>LFコードを追加する</summary>
        protected string AddCRLF(string input)
        {
            // Appends a comma before CR LF, so "G,1" becomes "G,1,\r\n", matching the
            // comma-terminated fields in the APA patterns above.
            return input + ",\r\n";
        }

        /// <summary>StringからDoubleに変換する際は.wingの区切り文字を変換してから変換する。</summary>
        /// <param name="input"></param>
        /// <returns></returns>
        protected static double DoubleParse(string input)
        {
            // Passes the text through NumberDecimalSeparator.Replace, then Double.Parse with the
            // current culture. Text that does not parse throws FormatException, which
            // StringToDistance maps to ERR_OVERRANGE.
            return Double.Parse(NumberDecimalSeparator.Replace(input));
        }

        /// <summary>StringからDoubleに変換する際は.wingの区切り文字を変換してから変換する。RoundPrmの場合のOverload</summary>
        /// <param name="input"></param>
        /// <returns></returns>
        protected static string ToStringOutput(Distance input, DistanceUnit unit, string roundPrm)
        {
            // A string rounding setting is parsed once here and handed to the double overload,
            // which does the formatting.
            double prm = DoubleParse(roundPrm);
            return ToStringOutput(input, unit, prm);
        }

        /// <summary>出力用のstringを距離入力から作る</summary>
        /// <param name="input"></param>
        /// <param name="unit"></param>
        /// <param name="roundPrm"></param>
        /// <returns></returns>
        protected static string ToStringOutput(Distance input, DistanceUnit unit, double roundPrm)
        {
            // 出力用の文字列を、単位とプロパティ指定に応じて作成して返す。
            string ret = RoundEx.ToString(input, unit, roundPrm, false);
            // 距離表示の小数点（wing環境対応）を.のまま変更せずに利用する。
            return NumberDecimalSeparator.ReplaceToPreiodFast(ret);
        }

        /// <summary>距離と各種パラメータから、出力文字列を得る</summary>
        /// <param name="input">入力値</param>
        /// <param name="prm">ユーザ設定から取るパラメータ郡</param>
        /// <returns>出力文字列</returns>
        protected static string ToStringOutput(Distance input, ToStringOutputPrm prm)
        {
            // Uses only the distance unit and coordinate rounding from prm; the other fields are
            // ignored.
            return ToStringOutput(input, prm.DistanceUnit, prm.CoordinateRoundMeter);
        }

        /// <summary>グローバル設定を用いた距離から、出力文字列を得る</summary>
        /// <remarks>原則、ToStringOutput(Distance input, ToStringOutputPrm prm)を用いて欲しいが、捨てるのももったいないので。</remarks>
        /// <param name="input">入力値</param>
        /// <returns>出力文字列</returns>
        protected static string ToStringOutput(Distance input)
        {
            // Uses the global ConstantData settings instead of a format's own param.
            return ToStringOutput(input, ConstantData.DistanceUnit, ConstantData.DistanceCoordinateRound);
        }

        /// <summary>StringからDoubleに変換する際は.wingの区切り文字を変換してから変換する。RoundPrmの場合のOverload</summary>
        /// <param name="input"></param>
        /// <returns></returns>
        protected static string ToStringOutput(Angle input, AngleUnit unit, string roundPrm)
        {
            // The rounding text goes through DoubleParse, so a value that cannot be parsed throws
            // FormatException before any formatting.
            double prm = DoubleParse(roundPrm);
            return ToStringOutput(input, unit, prm);
        }

        /// <summary>出力用のstringを角度入力から作る</summary>
        /// <param name="input"></param>
        /// <param name="unit"></param>
        /// <param name="roundPrm"></param>
        /// <returns></returns>
        protected static string ToStringOutput(Angle input, AngleUnit unit, double roundPrm)
        {
            // 出力用の文字列を、単位とプロパティ指定に応じて作成して返す。
            string ret = RoundEx.ToString(input, unit, roundPrm, false);
            // 角度表示の小数点を.のまま変更せずに利用する。
            return NumberDecimalSeparator.ReplaceToPeriod(ret);
        }

        /// <summary>角度と各種パラメータから、出力文字列を得る</summary>
        /// <param name="input">入力値</param>
        /// <param name="prm">ユーザ設定から取るパラメータ郡</param>
        /// <returns>出力文字列</returns>
        protected static string ToStringOutput(Angle input, ToStringOutputPrm prm)
        {
            // prm.AngleUnit is DMS in both constructors of ToStringOutputPrm, so this path always
            // formats with DMS rounding.
            return ToStringOutput(input, prm.AngleUnit, prm.AngleRound);
        }

        /// <summary>グローバル設定を用いた角度から、出力文字列を得る</summary>
        /// <remarks>計算方法ビューのみの用ですが、10進表示であっても４桁なので、特に問題は無い。</remarks>
        /// <param name="input">入力値</param>
        /// <returns>出力文字列</returns>
        protected static string ToStringOutput(Angle input)
        {
            // Global angle settings from ConstantData.
            return ToStringOutput(input, ConstantData.AngleUnit, ConstantData.AngleRound);
        }

        /// <summary>StringからDoubleに変換する際は.wingの区切り文字を変換してから変換する。RoundPrmの場合のOverload</summary>
        /// <param name="input"></param>
        /// <returns></returns>
        protected static string ToStringOutput(Temperature input, TemperatureUnit unit, string roundPrm)
        {
            // Parses the rounding text and forwards it to the double overload below.
            double prm = DoubleParse(roundPrm);
            return ToStringOutput(input, unit, prm);
        }

        // <summary>出力用のstringを温度入力から作る</summary>
        /// <param name="input"></param>
        /// <param name="unit"></param>
        /// <param name="roundPrm"></param>
        /// <returns></returns>
        protected static string ToStringOutput(Temperature input, TemperatureUnit unit, double roundPrm)
        {
            // 出力用の文字列を、単位とプロパティ指定に応じて作成して返す。
            string ret = RoundEx.ToString(input, unit, roundPrm, false);
            // 小数点を.のまま変更せずに利用する。
            return NumberDecimalSeparator.ReplaceToPeriod(ret);
        }

        /// <summary>温度と各種パラメータから、出力文字列を得る</summary>
        /// <param name="input">入力値</param>
        /// <param name="prm">ユーザ設定から取るパラメータ郡</param>
        /// <returns>出力文字列</returns>
        protected static string ToStringOutput(Temperature input, ToStringOutputPrm prm)
        {
            // Uses only the temperature unit and rounding from prm; both come from ConstantData in
            // either constructor.
            return ToStringOutput(input, prm.TemperatureUnit, prm.TemperatureRound);
        }

        /// <summary>グローバル設定を用いた温度から、出力文字列を得る</summary>
        /// <param name="input">入力値</param>
        /// <returns>出力文字列</returns>
        protected static string ToStringOutput(Temperature input)
        {
            // Global temperature settings from ConstantData.
            return ToStringOutput(input, ConstantData.TemperatureUnit, ConstantData.TemperatureRound);
        }

        /// <summary>StringからDoubleに変換する際は.wingの区切り文字を変換してから変換する。RoundPrmの場合のOverload</summary>
        /// <param name="input"></param>
        /// <returns></returns>
        protected static string ToStringOutput(Pressure input, PressureUnit unit, string roundPrm)
        {
            // Parses the rounding text and forwards it to the double overload below.
            double prm = DoubleParse(roundPrm);
            return ToStringOutput(input, unit, prm);
        }

        /// <summary>出力用のstringを圧力入力から作る</summary>
        /// <param name="input"></param>
        /// <param name="unit"></param>
        /// <param name="roundPrm"></param>
        /// <returns></returns>
        protected static string ToStringOutput(Pressure input, PressureUnit unit, double roundPrm)
        {
            // 出力用の文字列を、単位とプロパティ指定に応じて作成して返す。
            string ret = RoundEx.ToString(input, unit, roundPrm, false);
            // 小数点を.のまま変更せずに利用する。
            return NumberDecimalSeparator.ReplaceToPeriod(ret);
        }

        /// <summary>圧力と各種パラメータから、出力文字列を得る</summary>
        /// <param name="input">入力値</param>
        /// <param name="prm">ユーザ設定から取るパラメータ郡</param>
        /// <returns>出力文字列</returns>
        protected static string ToStringOutput(Pressure input, ToStringOutputPrm prm)
        {
            // Uses only the pressure unit and rounding from prm, again copied from ConstantData by
            // the constructors.
            return ToStringOutput(input, prm.PressureUnit, prm.PressureRound);
        }

        /// <summary>グローバル設定を用いた圧力から、出力文字列を得る</summary>
        /// <param name="input">入力値</param>
        /// <returns>出力文字列</returns>
        protected static string ToStringOutput(Pressure input)
        {
            // Global pressure settings from ConstantData.
            return ToStringOutput(input, ConstantData.PressureUnit, ConstantData.PressureRound);
        }


        #endregion


        #endregion

        /// <summary>
        /// 距離/角度/座標系について、出力処理に渡すパラメータ
        /// </summary>
        /// <remarks>
        /// これを使う模擬ほとんどない。
        /// 簡便な関数で処理できる場合はそれで処理できる。
        /// APA形式でのバイナリ型概算点について、少し特殊な書式のものがある。
        /// </remarks>
        public struct ToStringOutputPrm
        {
            /// <summary>距離単位E</summary>
            internal DistanceUnit DistanceUnit;
            /// <summary>距離%丸め桁数</summary>
            internal string CoordinateRoundMeter;
            /// <summary>角度単位</summary>
            internal AngleUnit AngleUnit;
            /// <summary>角度の丸め設定</summary>
            internal string AngleRound;
            /// <summary>気圧単位</summary>
            public PressureUnit PressureUnit;
            /// <summary>気圧丸め桁数</summary>
            public string PressureRound;
            /// <summary>温度単位</summary>
            public TemperatureUnit TemperatureUnit;
            /// <summary>温度丸め桁数</summary>
            public string TemperatureRound;


            /// <summary>
            /// Only the distance unit and coordinate rounding come from the arguments. Angle
            /// settings are fixed at DMS with rounding "1", and temperature and pressure copy
            /// ConstantData when the struct is built, so later changes to ConstantData are not
            /// seen.
            /// </summary>
            public ToStringOutputPrm(DistanceUnit un, string input)
            {
                DistanceUnit = un;
                CoordinateRoundMeter = input;
                // 以下については、引数での外部入力がそもそも無い。
                AngleUnit = AngleUnit.DMS;
                AngleRound = "1";
                TemperatureUnit = ConstantData.TemperatureUnit;
                TemperatureRound = ConstantData.TemperatureRound.ToString();
                PressureUnit = ConstantData.PressureUnit;
                PressureRound = ConstantData.PressureRound.ToString();
            }
            /// <summary>
            /// Takes the distance unit, coordinate rounding and DMS angle rounding from the
            /// exchange param; temperature and pressure still come from ConstantData.
            /// </summary>
            public ToStringOutputPrm(DataExchangeParam param)
            {
                DistanceUnit = param.UnitDistance;
                CoordinateRoundMeter = param.CoordinateRoundMeter;
                AngleUnit = AngleUnit.DMS;
                AngleRound = param.AngleRoundDms;
                TemperatureUnit = ConstantData.TemperatureUnit;
                TemperatureRound = ConstantData.TemperatureRound.ToString();
                PressureUnit = ConstantData.PressureUnit;
                PressureRound = ConstantData.PressureRound.ToString();
            }

        }
    }
}

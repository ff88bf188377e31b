/*
 * Keeps basic-survey point records in the database together with the raw total-station observation
 * rows and coordinate rows they link to. A basic-survey point row holds a note and a TSRawID. The
 * raw row holds a CoordID and a PointID, and the PointID leads to the point-name row with its name
 * and code. Each public writer, except UpdateToDB_BasicMeasurePnt, opens a transaction on
 * instance.DBConnection, runs private helpers that write inside it, and commits. On failure it
 * rolls back and rethrows a DCException: an existing one unchanged, or any other exception as a
 * DCException with an add, update or delete error id. OverwriteToDB_BasicMeasurePnt calls
 * AddToDB_NewRawData, which begins its own transaction while the outer one is still open.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Every member is static and works only through the BaseDataCenter passed in, reading its
    /// DBConnection and CurrentStation, so the class itself holds no state between calls.
    /// </summary>
    public class BasicMeasureControl
    {

        /// <summary>基本測量データ記録編集時、座標値が有るかチェックを行います</summary>
        /// <param name="instance">インスタンス</param>
        /// <param name="id">基本測量データID</param>
        /// <param name="coordID">対象点の座標ID</param>
        /// <returns>座標値が無ければfalse</returns>
        public static bool CheckIncludeCoordinate(BaseDataCenter instance, int id, out int coordID)
        {

            // The note returned by the lookup is not used here; only the chain from basic-survey
            // point to raw row to CoordID decides the result.
            string note = string.Empty;
            DbBasicMeasurePnt basicMsrPnt = GetDbBasicMeasurePnt(instance, id, out note);
            if (basicMsrPnt == null)
            {
                // On every false path coordID is set to 0, so callers should test the return value
                // rather than treat 0 as an ID.
                coordID = 0;
                return false;
            }
            DbTSRawData tsRawData = GetDbTSRawData(instance, basicMsrPnt);
            if (tsRawData == null)
            {
                coordID = 0;
                return false;
            }

            // A raw row can exist without a CoordID, and then the result is false even though both
            // the point row and the raw row were found.
            if (tsRawData.CoordID != null)
            {
                coordID = tsRawData.CoordID.Value;
                return true;
            }
            else
            {
                coordID = 0;
                return false;
            }
        }

        /// <summary>
        /// DBへ情報を登録/上書き登録する
        /// </summary>
        /// <param name="instance">シングルトン</param>
        /// <param name="coordinate">上書きする座標点情報</param>
        /// <param name="tsRawData">上書きする観測データ</param>
        /// <param name="note">備考</param>
        public static void OverwriteToDB_BasicMeasurePnt(BaseDataCenter instance,
                                                        SurveyCoordinate coordinate,
                                                        TSRawData tsRawData,
                                                        string note)
        {
            // Two paths are chosen by whether a basic-survey point already references
            // coordinate.CoordID. If none does, a new raw row and point row are created for that
            // coordinate. If one does, the old raw row's CoordID is carried over to a new raw row.
            // Both paths then write the coordinate values, and everything commits or rolls back
            // together.
            try
            {
                instance.DBConnection.BeginTransaction();

                //編集データを登録する
                DbBasicMeasurePnt editBasicMsrPnt = DbBasicMeasurePnt.SearchDbByCoordID(instance.DBConnection, coordinate.CoordID);
                //編集データの登録
                if (editBasicMsrPnt == null)
                {
                    //座標IDが取得できていなかったらエラー
                    if (coordinate.CoordID == 0)
                    {
                        // A CoordID of 0 means the coordinate has no stored row to link to. This
                        // aborts before any write, and the DCException handler below rolls back.
                        throw new DCException(DCException.IDType.ErrorUpdateToDB);
                    }

                    int coordID = coordinate.CoordID;
                    //観測データにCoordIDを登録する
                    tsRawData.CoordID = coordID;
                    //観測データにPointIDを登録する LocalStationの登録は座標から行うため
                    DbCoordinate dbCoordinate = DbCoordinate.SearchDB(instance.DBConnection, coordID);
                    // The raw row takes its PointID from the coordinate's point-control row, so
                    // the observation points at the same name entry as the coordinate.
                    tsRawData.PointID = dbCoordinate.PointCtrl.PointID;

                    //編集データの登録先は、現在選択されている測器データとなる
                    RawDataControl.AddToDB_TSRawData(instance, tsRawData);

                    //編集データの登録先は、現在選択されている測器データとなる
                    AddToDB_BasicMsrPnt(instance, note, tsRawData.TSRawID);
                }
                //再編集データの登録
                else
                {
                    //座標データを取得する
                    DbTSRawData oldRawData = DbTSRawData.SearchDB(instance.DBConnection, editBasicMsrPnt.TSRawID.Value);
                    // The existing point row references a raw row that is not found, so the edit
                    // cannot carry a coordinate over and the whole call is rolled back.
                    if (oldRawData == null)
                    {
                        throw new DCException(DCException.IDType.ErrorUpdateToDB);
                    }
                    // The CoordID is read before the old row may be detached below, because
                    // detaching sets it to null. The later .Value call requires the old row to
                    // have had a coordinate.
                    int? coordID = oldRawData.CoordID;
                    //編集データと過去の測器IDが異なる場合
                    //対象座標点の登録先は取得した測器と、編集データの測器が異なるため
                    //取得した測器側の過去データをCoordIDを取り外して登録する
                    //既編集データの取得した測器で登録したのが誤り
                    if (tsRawData.StationID != oldRawData.StationID)
                    {
                        // When the edit comes from a different station than the old observation,
                        // the old raw row loses its CoordID but stays in the table. With the same
                        // station, the old row keeps its CoordID, so both rows reference the
                        // coordinate.
                        oldRawData.CoordID = null;
                        oldRawData.UpdateToDB(instance.DBConnection);
                    }

                    // The new raw row takes over the coordinate that the old raw row held, not the
                    // one given in coordinate.
                    tsRawData.CoordID = coordID.Value;
                    //他の測器からの再編集なら、登録されている他の測器には何も起こさない
                    //以前のデータは、測器から外しているのでそこからは取得できなくなる
                    Debug.WriteLine("過去のデータの他の測器に登録する");
                    // Adds the new raw row and a new basic-survey point row carrying the note. The
                    // existing point row found above is neither changed nor deleted here.
                    AddToDB_NewRawData(instance, tsRawData, note);

                }

                //既に登録または再編集された座標値を修正する
                CoordinateControl.UpdateToDB_Coordinate(instance, coordinate);

                // Reached only if every step above succeeded, including the coordinate update. A
                // failure in any of them rolls back every row written by this call.
                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();
                // Rollback happens first, and then the same DCException object is thrown again, so
                // its specific id reaches the caller.
                throw ex;   //既にDCException
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                // Any other exception is replaced by ErrorUpdateToDB after rollback, and its own
                // message and type are not passed on.
                throw new DCException(DCException.IDType.ErrorUpdateToDB);
            }
        }


        /// <summary>DBの基本測量情報を更新する</summary>
        /// <param name = "instance">BaseDataCenterインスタンス</param>
        /// <param name = "id">基本測量データID</param> 
        /// <param name = "pointName">点名</param>
        /// <param name = "ht">Ht</param>
        /// <param name = "code">コード</param>
        /// <param name = "note">備考</param>
        /// <returns>座標点情報を更新したかどうか</returns>
        public static bool UpdateToDB_BasicMeasurePnt(BaseDataCenter instance,
                                               int id,
                                               string pointName,
                                               Distance ht,
                                               string code,
                                               string note)
        {
            // Three independent checks run in turn, and each writes only when its value differs
            // from the stored one. The result is true if any of them wrote. Example: the same Ht
            // and name but a new note writes only the point row and returns true. No transaction
            // is begun here, so each write stands on its own.
            bool isUpdate = false;
            string oldNote = string.Empty;

            // Precondition: id names an existing point row whose TSRawID is set, because the raw
            // lookup that follows dereferences both without a null check.
            DbBasicMeasurePnt basicMsrPnt = GetDbBasicMeasurePnt(instance,id,out oldNote);
            DbTSRawData tsRawData = GetDbTSRawData(instance, basicMsrPnt);

            //ここでTSRawDataのHt編集は実行される
            //更新データがあるならTrue
            if (UpdateToDB_TSRawData(instance, tsRawData, ht))
            {
                isUpdate = true;
            }

            //ここで点名編集は実行される
            //更新データがあるならTrue
            if (UpdateToDB_PointName(instance, tsRawData, pointName, code))
            {
                isUpdate = true;
            }

            //備考の更新がある場合
            if (UpdateToDB_Note(instance, basicMsrPnt, note))
            {
                // Any single change is enough to make isUpdate true, and later checks never reset
                // it to false.
                isUpdate = true;
            }

            //アップデートがあった場合
            if (isUpdate)
            {
                //点名が主という特殊な動作のため、リストアップデートはここで実行
                //点名が基本測量データに存在しない場合の考慮があり入れ子にできないため
                StationControl.SetGlobalListSS(instance);
            }
            // The global station list is refreshed once, after all three checks, instead of once
            // per change.
            return isUpdate;
        }

        /// <summary>TSRawDataのデータが更新されていたら、データを更新します</summary>
        private static bool UpdateToDB_TSRawData(BaseDataCenter instance, DbTSRawData tsRawData, Distance ht)
        {
            //Htが更新されていない場合FALSE
            if (RoundCalc.Compare(tsRawData.Ht, ht) == 0) return false;

            //座標値が存在するなら
            if (tsRawData.CoordID != null)
            {
                // Reached only when RoundCalc.Compare reports that Ht changed. For a linked
                // coordinate that has a Z, diff is the new Ht minus the old Ht, and the new Z is Z
                // minus diff. Example: Ht changes from 1.500 to 1.650, so diff is 0.150 and Z
                // 10.000 becomes 9.850; N and E are kept.
                DbCoordinate coord = DbCoordinate.SearchDB(instance.DBConnection, (int)tsRawData.CoordID);
                // A coordinate without a Z is left untouched, but the new Ht is still stored on
                // the raw row below.
                if (coord.CoordValue.Z != null)
                {

                    //Zの差分を求める
                    Distance diff = ht - tsRawData.Ht;

                    //Zの値を加える（新しい値についてはSurveyCoordinate、TSRawDataにてSetterでチェックされる仕組み）
                    Coordinate newCoord = new Coordinate((double)coord.CoordValue.N, (double)coord.CoordValue.E, (double)(coord.CoordValue.Z - diff));

                    // The changed object is written to the coordinate table and then passed to the
                    // in-memory global coordinate list, so both show the new Z.
                    coord.CoordValue = newCoord;

                    //座標を更新
                    coord.UpdateToDB(instance.DBConnection);

                    //座標リストを更新
                    CoordinateControl.UpdateGlobalList(instance, coord);
                }
            }

            //TsRawDataを更新
            tsRawData.Ht = ht;
            // Ht is written whether or not a coordinate exists, so true can mean that only the raw
            // row's Ht changed.
            tsRawData.UpdateToDB(instance.DBConnection);

            return true;

        }

        /// <summary>点名、コードが更新されていたら、データを更新します</summary>
        private static bool UpdateToDB_PointName(BaseDataCenter instance, DbTSRawData tsRawData,  string pointName, string code)
        {
            // The point-name row is found through the raw row's PointID. Renaming it therefore
            // changes the name for every row that shares that PointID.
            bool isUpdate = false;

            //座標データを取得
            DbPointNameControl dbPointName = DbPointNameControl.SearchDB(instance.DBConnection, tsRawData.PointID);

            // The strings are compared ordinally with !=, so a change in case or whitespace counts
            // as an edit. If either the name or the code differs, both fields are rewritten.
            if (pointName != dbPointName.PointName || code != dbPointName.FCode)
            {
                dbPointName.PointName = pointName;
                dbPointName.FCode = code;
                dbPointName.UpdateToDB(instance.DBConnection);
                isUpdate = true;
            }
            return isUpdate;
        }

        /// <summary>備考が更新されていたら、データを更新します</summary>
        private static bool UpdateToDB_Note(BaseDataCenter instance, DbBasicMeasurePnt basicMsrPnt, string note)
        {
            bool isUpdate = false;
            // null and "" are different strings here, so replacing a null note with an empty one
            // counts as an update and writes the row.
            if (note != basicMsrPnt.Note)
            {
                basicMsrPnt.Note = note;
                basicMsrPnt.UpdateToDB(instance.DBConnection);
                isUpdate = true;
            }
            return isUpdate;
        }



        /// <summary>
        /// DBへ情報を登録する
        /// </summary>
        /// <param name="instance">シングルトン</param>
        /// <param name="coordinate">登録する座標点情報</param>
        /// <param name="tsRawData">登録する観測データ</param>
        /// <param name="note">再編集の場合は備考</param>
        /// <param name="onlyCoord">新規座標登録の場合は座標のみ登録</param>
        public static void AddToDB_NewCoordData(BaseDataCenter instance,
                                                SurveyCoordinate coordinate,
                                                TSRawData tsRawData,
                                                string note,
                                                bool onlyCoord)
        {
            // Stores a new coordinate and links the observation to it by CoordID and PointID. It
            // then stores the observation and, unless onlyCoord is set, adds a basic-survey point
            // for it. All of this runs in one transaction, and failures other than DCException are
            // rethrown as ErrorAddToDB.
            try
            {
                //DC.Globalは使われないため、各々でトランザクションをする
                instance.DBConnection.BeginTransaction();

                //過去座標から持ってきているが、基本測量で未定義の場合Surveyで定義
                //例）最初から勘定点から取り込んでいる状態の点を観測する場合、TimeStampで取得できないため
                coordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.BasicMeasure;
                // Overwrites whatever function and time stamp the caller set, marking the
                // coordinate as recorded by basic survey at the observation's time.
                coordinate.TimeStamp = tsRawData.TimeStamp;

                //管理点の場合
                //点名(管理点)テーブル、管理点座標テーブルを登録
                //点名(管理点)テーブルにはPointID（ForeignKey)、座標テーブルにはPointID（PrimaryKey）のみ
                if ((coordinate.Type & SurveyCoordinate.PointType.ControlPoint) > 0)
                {
                    // PointType is a bit set, and any ControlPoint bit routes the point to the
                    // control-point tables together with its Class.
                    CoordinateControl.AddToDB_ControlPoint(instance, coordinate, coordinate.Class);
                }
                //器械点、検査点、計算点の場合
                //点名テーブル、座標テーブルを登録
                //点名テーブルにはPointID（ForeignKey）、座標テーブルにはPointID（PrimaryKey）のみ
                else
                {
                    // Every type without the ControlPoint bit goes to the ordinary point-name and
                    // coordinate tables.
                    CoordinateControl.AddToDB_Coordinate(instance, coordinate);
                }

                //観測データにCoordIDを登録する
                tsRawData.CoordID = coordinate.CoordID;

                //観測データにPointIDを登録する
                DbCoordinate dbCoordinate = DbCoordinate.SearchDB(instance.DBConnection, coordinate.CoordID);
                // CoordID is known only after the add above, so linking the observation and
                // looking up its PointID must come after that add.
                tsRawData.PointID = dbCoordinate.PointCtrl.PointID;

                //観測データを登録する
                RawDataControl.AddToDB_TSRawData(instance, tsRawData);

                //新規座標登録では座標のみ登録する
                if(!onlyCoord)
                {
                    //基本測量データ＞基本測量点テーブルを登録する
                    AddToDB_BasicMsrPnt(instance, note, tsRawData.TSRawID);
                }

                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();
                throw ex;   //既にDCException
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                throw new DCException(DCException.IDType.ErrorAddToDB);
            }
        }

        /// <summary>基本測量データ＞基本測量点テーブルを登録する</summary>
        /// <param name = "instance">BaseDataCenterインスタンス</param>
        /// <param name = "note">備考</param> 
        /// <param name = "tsRawID">観測データID</param>
        private static void AddToDB_BasicMsrPnt(BaseDataCenter instance, 
                                                string note, 
                                                int tsRawID)
        {
            // The point row holds only the note and the raw ID, so the raw row must already be
            // added for tsRawID to hold its stored ID.
            DbBasicMeasurePnt basicMsrPnt = new DbBasicMeasurePnt();
            basicMsrPnt.Note = note;
            basicMsrPnt.TSRawID = tsRawID;
            basicMsrPnt.AddToDB(instance.DBConnection);

        }

        /// <summary>
        /// DBへ情報を登録する
        /// </summary>
        /// <param name="instance">シングルトン</param>
        /// <param name="tsRawData">登録する観測データ</param>
        /// <param name="note">再編集の場合は備考</param>
        public static void AddToDB_NewRawData(BaseDataCenter instance,
                                                TSRawData tsRawData,
                                                string note)
        {
            // Adds the point-name entry, the raw row and the basic-survey point in that order,
            // because the point row needs the TSRawID set by the raw add. When called from
            // OverwriteToDB_BasicMeasurePnt, this begin, commit or rollback runs while that
            // caller's transaction is open.
            try
            {
                //DC.Globalは使われないため、各々でトランザクションをする
                instance.DBConnection.BeginTransaction();

                //観測データの記録方法で座標点情報が未入力の場合
                RawDataControl.AddToDB_PointName(instance, tsRawData);

                //観測データを登録する
                RawDataControl.AddToDB_TSRawData(instance, tsRawData);

                //基本測量データ＞基本測量点テーブルを登録する
                AddToDB_BasicMsrPnt(instance, note, tsRawData.TSRawID);

                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();
                throw ex;   //既にDCException
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                throw new DCException(DCException.IDType.ErrorAddToDB);
            }
        }


        /// <summary>設置点を測器に登録します（起動後最初の観測時に登録されていない場合）</summary>
        /// <param name="instance">シングルトン</param>
        /// <param name="instName">器械名</param>
        /// <param name="instHight">器械高</param>
        public static void AddToDB_LocalStation(BaseDataCenter instance,
                                                string instName,
                                                Distance instHight)
        {
            //SingeltonのStationIDが未作成の場合は、新規で作成します
            //常駐アプリと観測系アプリを同時起動した＞観測系アプリを終了した場合など
            //設置後、一度もGlobalListの作成がない場合
            //起動前にローカル座標系をクリアした場合
            //（Globalに登録してから設定したのでGlobalList自体はされている、編集中は-1の状態でリストに表示している）
            if (instance.CurrentStation.StationID == 0)
            {
                //メモリに保持していない場合は、アプリ再起動を行う必要があるが
                //その前に設置点登録されているか確認してメモリ登録を行う

                //メモリに保持していない＞設置点座標をローカル座標系のOに登録していない場合は、座標は原点するしかない
                Coordinate coord = new Coordinate(0, 0, 0);
                // A StationID of 0 means the current station has no DB row yet. It is rebuilt at
                // the origin (0,0,0) with the given height and name and a back-sight angle of 0,
                // and then stored so that it gets a nonzero ID. When the ID is already nonzero,
                // nothing happens and both arguments are ignored.
                instance.CurrentStation.SetInstrumentCoordinate(coord);
                instance.CurrentStation.SetInstrumentHeight(instHight);
                instance.CurrentStation.SetInstrumentName(instName);
                //後視未設定
                instance.CurrentStation.SetBackSightAngle((Angle)0d);

                //StationIDが0以外の場合になるようにしておく
                StationControl.AddToDBLocalStation(instance, instance.CurrentStation);
            }
        }

        /// <summary>
        /// DBから観測データを取得する
        /// </summary>
        /// <param name="id">検索する基本測量データID</param>
        /// <param name="instance">シングルトン</param>
        /// <param name="note">備考が無ければ引数が内容</param>
        /// <returns>該当データが無いなら無し</returns>
        public static TSRawData GetRawData(BaseDataCenter instance,
                                          int id,
                                          out string note)
        {

            // Same precondition as the update path: id must name an existing point with a TSRawID.
            // Here note receives the stored note.
            DbBasicMeasurePnt basicMsrPnt = GetDbBasicMeasurePnt(instance, id, out note);
            DbTSRawData tsRawData = GetDbTSRawData(instance, basicMsrPnt);
            
            TSRawData rawData = RawDataControl.ConvertToDc(instance, tsRawData);

            //DBTsRawDataには点名は格納されていないため
            //ここで点名を検索する
            DbPointNameControl dbPointName = DbPointNameControl.SearchDB(instance.DBConnection, tsRawData.PointID); 

            // Only the code is copied from the point-name row. When no row matches the PointID,
            // PointCode keeps whatever ConvertToDc set.
            if (dbPointName != null)
            {
                rawData.PointCode = dbPointName.FCode;
            }            

            return rawData;
        }

        /// <summary>DBから基本測量データ（本体）を取得する</summary>
        /// <param name = "instance">BaseDataCenterインスタンス</param>
        /// <param name = "id">基本測量データID</param> 
        /// <param name = "note">最終的な備考情報が返ってくる</param>
        /// <returns>該当データがない場合はnullを返却する</returns>
        private static DbBasicMeasurePnt GetDbBasicMeasurePnt(BaseDataCenter instance,
                                                              int id,
                                                              out string note)
        {
            //基本測量点テーブルを検索
            DbBasicMeasurePnt basicMsrPnt = DbBasicMeasurePnt.SearchDB(instance.DBConnection, id);

            //データが無いとnullを返却
            if (basicMsrPnt == null)
            {
                // A missing row yields an empty note and a null return. Callers must check the
                // null return, because an empty note alone cannot tell a missing point from a
                // blank note.
                note = string.Empty;
                return null;
            }
            note = basicMsrPnt.Note;
            return basicMsrPnt;
        }

        /// <summary>DBから観測データを取得する</summary>
        /// <param name = "instance">BaseDataCenterインスタンス</param>
        /// <param name = "basicMsrPnt">DbBasicMeasurePnt</param>
        /// <returns>該当データがない場合はnullを返却する</returns>
        private static DbTSRawData GetDbTSRawData(BaseDataCenter instance,
                                                DbBasicMeasurePnt basicMsrPnt)
        {
            // basicMsrPnt must be non-null and its TSRawID must be set, because .Value on a null
            // int? throws InvalidOperationException.
            return DbTSRawData.SearchDB(instance.DBConnection, basicMsrPnt.TSRawID.Value);
        }


        /// <summary>基本測量データをDBから削除する
        /// 座標系データ・観測データも削除する
        /// </summary>
        /// <param name="instance">BaseDataCenter</param>
        /// <param name="basicMsrPntID">基本測量データID</param>
        public static void Delete_BasicMeasurePnt(BaseDataCenter instance,
                                                 int basicMsrPntID)
        {
            // Deletes the point row, then its raw row, then the coordinate that the raw row
            // referenced, all in one transaction. Failures other than DCException are rethrown as
            // ErrorDeleteToDB.
            try
            {
                //DC.Globalは使われないため、各々でトランザクションをする
                instance.DBConnection.BeginTransaction();

                //基本測量データを取得する
                DbBasicMeasurePnt basicMsrPnt = DbBasicMeasurePnt.SearchDB(instance.DBConnection, basicMsrPntID);

                //基本測量データを削除する
                basicMsrPnt.DeleteFromDB(instance.DBConnection);

                //観測データを削除する
                int? tsRawId = basicMsrPnt.TSRawID;

                // A point without a raw ID loses only its own row.
                if (tsRawId != null)
                {
                    //観測データを取得する
                    DbTSRawData tsRawData = DbTSRawData.SearchDB(instance.DBConnection, (int)tsRawId);

                    //測器番号が現在のものである場合はアクティブを0にして残す（不正Insert/Updateを防ぎながら取得されないようにする）
                    if (tsRawData.StationID == instance.CurrentStation.StationID)
                    {
                        //観測データを削除する（物理削除ではない）
                        tsRawData.DeleteFromDB(instance.DBConnection, false);
                    }
                    else
                    {
                        //観測データを削除する（物理削除）
                        tsRawData.DeleteFromDB(instance.DBConnection, true);
                    }


                    // CoordID is read from the object already loaded in memory, so it is still
                    // available after the raw row has been deleted.
                    int? coordId = tsRawData.CoordID;
                    if (coordId != null)
                    {
                        //座標テーブルの削除、テーブル削除同時に削除する
                        CoordinateControl.RemoveFromGlobalList(instance, (int)coordId);

                        // The coordinate leaves the in-memory global list before the DB lookup, so
                        // the list drops it even when no DB row is found.
                        DbCoordinate coordinate = DbCoordinate.SearchDB(instance.DBConnection, (int)coordId);
                        if (coordinate != null)
                        {
                            // PointType is a bit set as in AddToDB_NewCoordData: control points
                            // are deleted through DbControlPoint, and all other points through
                            // DbCoordinate.
                            if ((coordinate.PointType & PointTypeT.ControlPoint) > 0)
                            {
                                DbControlPoint.DeleteFromDB(instance.DBConnection, (int)coordId, true);
                            }
                            else
                            {
                                DbCoordinate.DeleteFromDB(instance.DBConnection, (int)coordId);
                            }
                        }
                    }
                }

                instance.DBConnection.CommitTransaction();
            }
            catch (DCException ex)
            {
                instance.DBConnection.RollBackTransaction();
                throw ex;   //既にDCException
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
                throw new DCException(DCException.IDType.ErrorDeleteToDB);
            }
        }

        /// <summary>選択された測器が保持するデータを全て物理削除します</summary>
        /// <param name="instance">インスタンス</param>
        /// <param name="station">対象測器</param>
        /// <param name="flag">測器を削除するかどうか</param>
        /// <returns>削除が成功したかどうか</returns>
        public static bool ClearUnUseStation(BaseDataCenter instance, DbStation station, bool flag)
        {
            // Unlike the other writers, this one swallows every exception: it rolls back and
            // returns false. A false result can therefore mean either that the station did not
            // qualify or that an error occurred.
            try
            {
                //DC.Globalは使われないため、各々でトランザクションをする
                instance.DBConnection.BeginTransaction();

                bool ret = ClearUnUseStationMain(instance, station, flag);

                // Commits even when ret is false, in which case nothing was written. Nothing is
                // deleted when flag is false either.
                instance.DBConnection.CommitTransaction();

                return ret;
            }
            catch
            {
                instance.DBConnection.RollBackTransaction();
            }
            return false;
        }

        /// <summary>
        /// 該当測器に紐づいている測器の削除
        /// </summary>
        /// <param name="instance">インスタンス</param>
        /// <param name="station">対象測器</param>
        /// <param name="flag">測器を削除するかどうか</param>
        /// <returns>削除対象の測器かどうか</returns>
        private static bool ClearUnUseStationMain(BaseDataCenter instance, DbStation station,bool flag)
        {
            //該当測器に基本測量点が無ければ
            List<DbBasicMeasurePnt> bmps = DbBasicMeasurePnt.SearchDbByStationID(instance.DBConnection, station.StationID);

            // True only when all of these hold: the station has no basic-survey points, is not the
            // current station, has no raw data, uses a local coordinate system, and its station
            // point has no name. Example: a local-system station with zero raw rows whose name row
            // has an empty PointName qualifies; the same station with a name or with one raw row
            // does not.
            if (bmps == null || bmps.Count == 0)
            {

                //ゴミデータは観測済み（設置後取得できる）測器では残さない
                if(instance.CurrentStation.StationID != station.StationID)
                {
                    if (station.CountRawData(instance.DBConnection) == 0)
                    {
                        //障害データは観測以外で設置後にPNだけが取得できる
                        //NoFulMeasureを経由すると新規に座標系を登録（名称のみ）して設置点取込が起こる
                        //そのときにゴミデータが作られないように座標系データを持っていないゴミデータを物理削除する
                        //障害条件） 
                        //座標系点名を編集しない
                        //観測データがない
                        //設置データまたは新規Oを登録する
                        //対象データ
                        //Stationのみ
                        if (station.LocalCoordSys)
                        {
                            DbPointNameControl control = null;
                            // A null StnPointID skips the lookup and counts as having no name.
                            if (station.StnPointID != null)
                            {
                                control = DbPointNameControl.SearchDB(instance.DBConnection, (int)station.StnPointID);
                            }
                            if (control == null || String.IsNullOrEmpty(control.PointName))
                            {
                                // With flag false, the method only reports that the station
                                // qualifies. With flag true, it also removes the station through
                                // StationControl.DeleteStationWithBS.
                                if (flag)
                                {
                                    StationControl.DeleteStationWithBS(instance, station);
                                }
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}

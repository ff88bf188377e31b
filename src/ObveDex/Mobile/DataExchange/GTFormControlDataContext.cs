using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

// デシリアライズ対応

namespace ObveDex.Mobile.DataExchange
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.lormedor.example/GTFormControl-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.lormedor.example/GTFormControl-1.0", IsNullable = false)]
    public class GTFormControlData
    {

        private ControlPoint[] controlPointsField;

        private GtrGm gtrGmField;

        private XSections[] xSectionsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ControlPoint", IsNullable = false)]
        public ControlPoint[] ControlPoints
        {
            get
            {
                return this.controlPointsField;
            }
            set
            {
                this.controlPointsField = value;
            }
        }

        /// <remarks/>
        public GtrGm GtrGm
        {
            get
            {
                return this.gtrGmField;
            }
            set
            {
                this.gtrGmField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("XSections")]
        public XSections[] XSections
        {
            get
            {
                return this.xSectionsField;
            }
            set
            {
                this.xSectionsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.lormedor.example/GTFormControl-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.lormedor.example/GTFormControl-1.0", IsNullable = false)]
    public class ControlPoint
    {

        private string nameField;

        private double xField;

        private double yField;

        private double eField;

        private bool eFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E
        {
            get
            {
                return this.eField;
            }
            set
            {
                this.eField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ESpecified
        {
            get
            {
                return this.eFieldSpecified;
            }
            set
            {
                this.eFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.lormedor.example/GTFormControl-1.0")]
    public class GmCurveType
    {

        private object[] itemsField;

        private string nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Clothoid", typeof(GmCurveTypeClothoid))]
        [System.Xml.Serialization.XmlElementAttribute("Curve", typeof(GmCurveTypeCurve))]
        [System.Xml.Serialization.XmlElementAttribute("Line", typeof(GmCurveTypeLine))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.lormedor.example/GTFormControl-1.0")]
    public class GmCurveTypeClothoid
    {

        private string nameField;

        private Direction directionField;

        private double startRadiusField;

        private double endRadiusField;

        private double aField;

        private double lengthField;

        private bool lengthFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Direction Direction
        {
            get
            {
                return this.directionField;
            }
            set
            {
                this.directionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StartRadius
        {
            get
            {
                return this.startRadiusField;
            }
            set
            {
                this.startRadiusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double EndRadius
        {
            get
            {
                return this.endRadiusField;
            }
            set
            {
                this.endRadiusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double A
        {
            get
            {
                return this.aField;
            }
            set
            {
                this.aField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Length
        {
            get
            {
                return this.lengthField;
            }
            set
            {
                this.lengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LengthSpecified
        {
            get
            {
                return this.lengthFieldSpecified;
            }
            set
            {
                this.lengthFieldSpecified = value;
            }
        }
    }


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.lormedor.example/GTFormControl-1.0")]
    public class GmCurveTypeCurve
    {

        private string nameField;

        private Direction directionField;

        private double radiusField;

        private double lengthField;

        private bool lengthFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Direction Direction
        {
            get
            {
                return this.directionField;
            }
            set
            {
                this.directionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Radius
        {
            get
            {
                return this.radiusField;
            }
            set
            {
                this.radiusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Length
        {
            get
            {
                return this.lengthField;
            }
            set
            {
                this.lengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LengthSpecified
        {
            get
            {
                return this.lengthFieldSpecified;
            }
            set
            {
                this.lengthFieldSpecified = value;
            }
        }
    }

    class GTFormControlDataContext : Context
    {
        #region 進捗表示ステップ制御用定数 -----------------------------

        /// <summary>
        /// STEP開始値(Define)
        /// </summary>
        private const int ProgressDOMStart = 1;

        /// <summary>
        /// STEP終了値(Define)
        /// </summary>
        private const int ProgressDOMEnd = 10;

        /// <summary>
        /// STEP開始値(Control Point)
        /// </summary>
        private const int ProgressCtrlPTStart = 11;

        /// <summary>
        /// STEP終了値(Control Point)
        /// </summary>
        private const int ProgressCtrlPTEnd = 30;

        /// <summary>
        /// STEP開始値(Road)
        /// </summary>
        private const int ProgressRoadGMStart = 31;

        /// <summary>
        /// STEP終了値(Road)
        /// </summary>
        private const int ProgressRoadGMEnd = 40;

        /// <summary>
        /// STEP開始値(Cross Section)
        /// </summary>
        private const int ProgressXSectionStart = 41;

        #endregion // 進捗表示ステップ制御用定数 ---------------------
        #region プロパティ -----------------------------------------

        private string RemoteFile
        {
            get
            {
                return "Temp.gtr";
            }
        }

        #endregion // プロパティ -------------------------------------

        /// <summary>
        /// エクスポート（取込み専用）
        /// </summary>
        public override void Export(DataExchangeParam param, DataStream stream)
        {
            throw new NotSupportedException();
        }

        #region メソッド -------------------------------------------

        /// <summary>
        /// インポート
        /// </summary>
        /// <param name="param">データ交換パラメータクラス</param>
        /// <param name="stream">データストリーム</param>
        /// <param name="ErrorInfoList">処理結果保存用リスト</param>
        /// <returns>なし</returns>
        /// <remarks></remarks>
        /// <exception cref="DataExchangeException"></exception>
        public override void Import(DataExchangeParam param, DataStream stream, out List<ErrorInfo> ErrorInfoList)
        {
            ErrorInfoList = new List<ErrorInfo>();

            try
            {
                if (stream.Type == StreamType.RemoteFile)
                {
                    ImportFileFromRemoteFile(stream);
                    param.FilePath = this.RemoteFile;
                }

                //XMLデータからロードしたデータをデータベースに登録
                param.Connection.BeginTransaction();
                XmlConvHelper xmlConv = new XmlConvHelper(param.Connection);

                // ロード - 共通DOMの読み込み部分
                ProgressReport(ProgressDOMStart, ProgressDOMEnd);
                string currntDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                xmlConv.LoadXML(param.FilePath, currntDir);

                // 座標系設定インポート
                xmlConv.ConvertCRS();

                // 制御点
                ProgressReport(ProgressCtrlPTStart, ProgressCtrlPTEnd);
                xmlConv.ConvertControlPoints();

                // 道路
                ProgressReport(ProgressRoadGMStart, ProgressRoadGMEnd);
                xmlConv.ConvertRoadGm();

                // 横断定義
                ProgressReport(ProgressXSectionStart, 100);
                xmlConv.ConvertXSections();



                // 以下2つの処理は、横断点数が大きいと取り込み遅すぎてタイムアウトすることがあるため、
                // 他の処理が出来ない状態としないためにここで進捗率は変更しない

                // 観測線取り込み
                xmlConv.ConvertSurveySets();

                // 計画横断の実測点取り込み
                xmlConv.ConvertMsrPnts(false);

                param.Connection.CommitTransaction();
                ReadLine = 1;
            }
            catch (DataExchangeException e)
            {
                param.Connection.RollBackTransaction();
                throw e;
            }
            catch (XmlException e)
            {
                param.Connection.RollBackTransaction();
                throw e;
            }
            catch (Exception)
            {
                param.Connection.RollBackTransaction();
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
            }
            finally
            {
                RemoveRomoteTempFile(stream.Type,this.RemoteFile);
            }
        }

        /// <summary>
        /// リモートフォルダからファイルを取る
        /// </summary>
        /// <param name="stream">The stream.</param>
        private void ImportFileFromRemoteFile(DataStream stream)
        {
            if (stream.Type == StreamType.RemoteFile)
            {
                RemoveRomoteTempFile(stream.Type,this.RemoteFile);

                this.FileSize = stream.GetFileSize();
                using (StreamWriter sw = new StreamWriter(this.RemoteFile, true))
                {
                    for (string s = ReadByteToString(stream); s != string.Empty; s = ReadByteToString(stream))
                    {
                        sw.Write(s);
                    }
                }
            }
        }

        /// <summary>
        /// ファイルをデコードして文字コードに変換
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>Decoded string</returns>
        private static string ReadByteToString(DataStream stream)
        {
            byte[] bytes = stream.ReadByte();

            return System.Text.Encoding.UTF8.GetString(bytes, 0, GetLength(bytes));
        }

        /// <summary>
        /// Bytesが有るか
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>存在フラグ</returns>
        private static bool IsExistByte(byte[] bytes)
        {
            if (bytes.Length == 0)
                return false;
            else
                return bytes[0] != 0;
        }

        /// <summary>
        /// バイトの長さを取得する
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>長さ</returns>
        private static int GetLength(byte[] input)
        {
            if (IsExistByte(input))
            {
                bool CRFlg = false;
                bool LFFlg = false;
                bool NullFlg = false;
                int nullIndex = input.Length;
                for (int i = 0; i < input.Length; i++)
                {
                    if (input[i] == (byte)'\r') CRFlg = true;
                    else if (input[i] == (byte)'\n') LFFlg = true;
                    else if (input[i] == (byte)'\0')
                    {
                        if (!NullFlg) nullIndex = i;
                        NullFlg = true;
                    }
                    if (CRFlg && LFFlg && NullFlg) return nullIndex;
                }

                return nullIndex;
            }
            else
                return 0;
        }

        /// <summary>
        /// remoteフォルダにある一時ファイルをリムーブする
        /// </summary>
        /// <param name="streamType">The stream type.</param>
        /// <param name="fileFullPath">The file full path.</param>
        private static void RemoveRomoteTempFile(StreamType streamType,string fileFullPath)
        {
            if (streamType == StreamType.RemoteFile && File.Exists(fileFullPath))
            File.Delete(fileFullPath);
        }

        #endregion // メソッド ----------------------------------------
    }
}

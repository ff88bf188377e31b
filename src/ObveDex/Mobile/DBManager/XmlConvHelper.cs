/*
 * Reads a form-control XML file from one of two schema families (TS and GT), validates it against
 * a matching XSD, and writes its contents to the database through the Db* record types. LoadXML,
 * or the full constructor, sets the document, the namespace manager and a packed schema word, and
 * every instance Convert* method reads that word to pick its XPath and branches. Each instance
 * method calls a static converter that walks the DOM from the top and passes newly stored parent
 * IDs down to the child records. Cross sections use an XSectionListData cache and a pre-pass that
 * works out build-form attributes before anything is stored. Call order matters: ConvertCRS before
 * ConvertRoadGm, road geometry before cross sections, and both cross sections and
 * ConvertSurveySets before ConvertMsrPnts.
 */
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 施工図形制御基礎データ XML⇒DB変換クラス
	/// </summary>
	public class XmlConvHelper
    {
        /// <summary>
        /// XSection data list
        /// </summary>
        private class XSectionListData
        {
            /// <summary>
            /// database buildformtemplate list
            /// </summary>
            public List<DbBuildFormTemplate> ListDbBuildFormTemplate
            {
                // XSectionListData is an in-memory cache of the rows converted so far for one
                // XSections set, so later steps can find templates, sections, build forms and
                // composed points without querying the database. ConvertXSectionModule creates one
                // per set, and SearchDBAll fills one from the database for the measure-point
                // conversion.
                get
                {
                    return m_ListDbBuildFormTemplate;
                }
            }

            /// <summary>
            /// buildformtemplate id for search
            /// </summary>
            public Dictionary<string, int> ListBuildFormTemplateID
            {
                // Maps a template key built by GetDbBuildFormTemplateKeyName to the TemplateID
                // stored for it. DbBuildFormTemplate_Search goes through this map, so two build
                // forms with the same key share one template within a set.
                get
                {
                    return m_ListBuildFormTemplateID;
                }
            }

            /// <summary>
            /// database buildform list
            /// </summary>
            public List<DbBuildForm> ListBuildForm
            {
                // Build forms of the cache, filled by Add during cross-section conversion or by
                // SearchDBAll with the build forms read from the database.
                // SearchComposedPnt_BuildForm filters this list by section ID.
                get
                {
                    return listBuildForm;
                }
            }

            /// <summary>
            /// database templadepnt list
            /// </summary>
            public List<DbTemplatePnt> ListTemplatePnt
            {
                // Template points of every template in the cache. ConvertComposedPnt finds the
                // center and side template points here by TemplateID, location and location
                // number.
                get
                {
                    return listTemplatePnt;
                }
            }
            /// <summary>
            /// DbXSectType list
            /// </summary>
            public List<DbXSectType> ListXSectType
            {
                // Section types created or reused for the set. ConvertXSectType searches this list
                // by name before creating a type, so a given xSectType name is written to the
                // database once per cache.
                get
                {
                    return m_ListXSectType;
                }
            }

            /// <summary>
            ///  database xsection list
            /// </summary>
            public List<DbXSection> ListXSection
            {
                // Sections stored or merged for the set. ConvertXSection searches it by distance
                // to merge a second record at the same distance, and the version 4 target
                // conversion resolves sections from it.
                get
                {
                    return listXSection;
                }
            }

            /// <summary>
            /// database composedpnt list
            /// </summary>
            public List<DbComposedPnt> ListComposedPnt
            {
                // Composed points stored for the set. Form-control targets and measure points find
                // a point here by build form ID and code.
                get
                {
                    return listComposedPnt;
                }
            }

            /// <summary>
            /// formctrltarget composedpnt list
            /// </summary>
            public List<ComposedPntControl> ListComposedPntControl
            {
                // Entries naming the composed points that form-control targets refer to, read
                // before any point is stored. They decide each TS composed point's Controled flag
                // when it is created.
                get
                {
                    return m_ListComposedPntControl;
                }
            }

            /// <summary>
            /// Per-distance results of AnalyzeBuildFormAttributes. SearchAttributes reads them to
            /// give each stored build form its attribute flags.
            /// </summary>
            public List<BuildFormAnalyzeData> ListBuildFormAnalyzeData
            {
                get
                {
                    return m_ListBuildFormAnalyzeData;
                }
            }

            public DbBuildFormTemplate DbBuildFormTemplate_Search(string key)
            {
                // Resolves in two steps: key to TemplateID through the dictionary, then a linear
                // Find by that ID in the template list. Returns null for an empty key, an unknown
                // key, or an ID that is not in the list.
                if (ListBuildFormTemplateID != null && !string.IsNullOrEmpty(key))
                {
                    int id;
                    if (ListBuildFormTemplateID.TryGetValue(key, out id))
                    {
                        if (ListDbBuildFormTemplate != null)
                        {
                            return ListDbBuildFormTemplate.Find(
                                delegate (DbBuildFormTemplate input)
                                {
                                    return input.TemplateID == id;
                                });
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// add target item
            /// </summary>
            /// <param name="key">search key</param>
            /// <param name="input">add target</param>
            /// <param name="list">template points of the target</param>
            public void Add(string key, DbBuildFormTemplate input, List<DbTemplatePnt> list)
            {
                // Registers the key with the template's current TemplateID, so the caller stores
                // the template first. Dictionary.Add throws on a duplicate key, which is why
                // ConvertBuildFormTemplate searches the key before creating a template.
                if(ListBuildFormTemplateID != null && !string.IsNullOrEmpty(key) && input != null)
                {
                    ListBuildFormTemplateID.Add(key, input.TemplateID);
                }

                if (ListDbBuildFormTemplate != null && input != null)
                {
                    ListDbBuildFormTemplate.Add(input);
                }

                // The template's points join the cache so composed points converted right after
                // can be matched to them.
                if (list != null && ListTemplatePnt != null)
                {
                    ListTemplatePnt.AddRange(list);
                }
            }


            /// <summary>
            /// add target item
            /// </summary>
            /// <param name="xSection">add target</param>
            public void Add(DbXSection xSection)
            {
                    if (ListXSection != null && xSection != null)
                    {
                        listXSection.Add(xSection);
                    }
            }

            /// <summary>
            /// add target item
            /// </summary>
            /// <param name="xSectionType">add target</param>
            public void Add(DbXSectType xSectionType)
            {
                if (ListXSectType != null && xSectionType != null)
                {
                    ListXSectType.Add(xSectionType);
                }
            }

            /// <summary>
            /// add target item
            /// </summary>
            /// <param name="buildForm">add target</param>
            public void Add(DbBuildForm buildForm)
            {
                if (ListBuildForm != null && buildForm != null)
                {
                    ListBuildForm.Add(buildForm);
                }
            }

            /// <summary>
            /// Appends the composed points stored for one build form, in the order they were
            /// written.
            /// </summary>
            public void AddRange(List<DbComposedPnt> listComposedPnt)
            {
                if (ListComposedPnt != null && listComposedPnt != null)
                {
                    ListComposedPnt.AddRange(listComposedPnt);
                }
            }

            public void AddRange(List<DbBuildForm> listbuildForm)
            {
                if (ListBuildForm != null && listbuildForm != null)
                {
                    ListBuildForm.AddRange(listbuildForm);
                }
            }

            public void AddRange(List<DbBuildFormTemplate> listBuildFormTemplate)
            {
                if (ListComposedPnt != null && listBuildFormTemplate != null)
                {
                    ListDbBuildFormTemplate.AddRange(listBuildFormTemplate);
                }
            }

            public void AddRange(List<DbXSection> listXSection)
            {
                if (ListComposedPnt != null && listXSection != null)
                {
                    ListXSection.AddRange(listXSection);
                }
            }
            /// <summary>
            /// Appends the control entries produced by AnalyzeFormCtrlTargetPnt; only TS sets
            /// supply any.
            /// </summary>
            public void AddRange(List<ComposedPntControl> listComposedPntControl)
            {
                if (ListComposedPntControl != null && listComposedPntControl != null)
                {
                    ListComposedPntControl.AddRange(listComposedPntControl);
                }
            }

            /// <summary>
            /// Appends the per-distance attribute results of the pre-pass once for the set, before
            /// any section is converted.
            /// </summary>
            public void AddRange(List<BuildFormAnalyzeData> listBuildFormAnalyzeData)
            {
                if (ListBuildFormAnalyzeData != null && listBuildFormAnalyzeData != null)
                {
                    ListBuildFormAnalyzeData.AddRange(listBuildFormAnalyzeData);
                }
            }
            /// <summary>
            /// clear list all data
            /// </summary>
            public void Clear()
            {
                // Called at the end of ConvertXSectionModule when the set is finished, so the
                // lists do not outlive the set's conversion.
                ListBuildFormTemplateID.Clear();
                ListDbBuildFormTemplate.Clear();
                ListTemplatePnt.Clear();
                ListXSectType.Clear();
                ListXSection.Clear();
                ListBuildForm.Clear();
                ListComposedPnt.Clear();
                ListComposedPntControl.Clear();
            }

            // for _ListDbBuildFormTemplate property
            private List<DbBuildFormTemplate> m_ListDbBuildFormTemplate = new List<DbBuildFormTemplate>();

            // for _ListBuildFormTemplateID property
            private Dictionary<string, int> m_ListBuildFormTemplateID = new Dictionary<string, int>();

            // for _ListBuildForm property
            private List<DbBuildForm> listBuildForm = new List<DbBuildForm>();

            // for _ListTemplatePnt property
            private List<DbTemplatePnt> listTemplatePnt = new List<DbTemplatePnt>();

            // for _ListXSectTypeDic
            private List<DbXSectType> m_ListXSectType = new List<DbXSectType>();

            // for _ListXSection property
            private List<DbXSection> listXSection = new List<DbXSection>();
            // for _ListComposedPnt property
            private List<DbComposedPnt> listComposedPnt = new List<DbComposedPnt>();
            // for _ListComposedPntControl property
            private List<ComposedPntControl> m_ListComposedPntControl = new List<ComposedPntControl>();
            // for _ListBuildFormAnalyzeData property
            private List<BuildFormAnalyzeData> m_ListBuildFormAnalyzeData = new List<BuildFormAnalyzeData>();
        }

        /// <summary>
        /// ComposedPoint data
        /// </summary>
        private class ComposedPntControl
        {
            /// <summary>
            /// Cumulative distance
            /// </summary>
            public Distance CumulativeDist
            {
                // ComposedPntControl names one composed point that a form-control target refers
                // to: the section distance, the build form name and the point code.
                // ComposedPntControl_SearchByData matches all three, with distance compared within
                // EquivalenceRangeOfCumulativeDist, to mark a TS composed point as controlled.
                get
                {
                    return m_CumulativeDist;
                }

                set
                {
                    m_CumulativeDist = value;
                }
            }

            /// <summary>
            /// BuildForm Name
            /// </summary>
            public string BuildFormName
            {
                get
                {
                    return m_BuildFormName;
                }

                set
                {
                    m_BuildFormName = value;
                }
            }

            /// <summary>
            /// ComposedPnt Name
            /// </summary>
            public string ComposedPntName
            {
                get
                {
                    return m_ComposedPntName;
                }

                set
                {
                    m_ComposedPntName = value;
                }
            }

            // for _CumulativeDist
            private Distance m_CumulativeDist = Distance.DataEmpty;
            // for _BuildFormName
            private string m_BuildFormName = string.Empty;
            // for _ComposedPntName
            private string m_ComposedPntName = string.Empty;
        }

        /// <summary>
        /// Buildffrom analyze data
        /// </summary>
        private class BuildFormAnalyzeData
        {
            /// <summary>
            /// Cumulative distance
            /// </summary>
            public Distance CumulativeDist
            {
                // BuildFormAnalyzeData groups the build forms found at one cumulative distance
                // during the attribute pre-pass. GetBuildFormAnalyzeData creates one per distinct
                // distance, and SearchByCumulativeDist finds one within tolerance.
                get
                {
                    return m_CumulativeDist;
                }

                set
                {
                    m_CumulativeDist = value;
                }
            }

            /// <summary>
            /// BuildForm list
            /// </summary>
            public List<BuildFormAnalyzeItem> ListBuildForm
            {
                // Replaced as a whole by the analysis helpers after they OR flags into a working
                // reference of the same list.
                get
                {
                    return m_ListBuildForm;
                }

                set
                {
                    m_ListBuildForm = value;
                }
            }

            // for _CumulativeDist
            private Distance m_CumulativeDist = Distance.DataEmpty;
            // for _ListBuildForm
            private List<BuildFormAnalyzeItem> m_ListBuildForm = new List<BuildFormAnalyzeItem>();
        }

        /// <summary>
        /// Buildffrom analyze item
        /// </summary>
        private class BuildFormAnalyzeItem
        {
            /// <summary>
            /// BuildFormAnalyzeItem is one build form at one distance in the pre-pass: its name,
            /// template key, section-change flag, composed points built from the XML alone, and the
            /// attribute flags that SetAttributes ORs in.
            /// </summary>
            public BuildFormAnalyzeItem()
            {
            }

            /// <summary>
            /// Copies name, key, composed-point references and the section-change flag but not
            /// Attributes, so each copy made by SearchByBuildFormKey starts with zero flags. The
            /// composed points are the same objects as the source item's, not new ones.
            /// </summary>
            public BuildFormAnalyzeItem(BuildFormAnalyzeItem input)
            {
                BuildFormName = input.BuildFormName;
                BuildFormKey = input.BuildFormKey;
                ListComposedPnt.AddRange(input.ListComposedPnt);
                XSectChg = input.XSectChg;
            }

            #region Property

            /// <summary>
            /// Bit flags from BuildFormAttributesT, such as Begin, End, Change and XSectChg, ORed
            /// together by SetAttributes; SearchAttributes hands them to the stored build form.
            /// </summary>
            public int Attributes
            {
                get
                {
                    return m_Attributes;
                }

                set
                {
                    m_Attributes = value;
                }
            }

            public string BuildFormName
            {
                get
                {
                    return m_BuildFormName;
                }

                set
                {
                    m_BuildFormName = value;
                }
            }

            public string BuildFormKey
            {
                get
                {
                    return m_BuildFormKey;
                }

                set
                {
                    m_BuildFormKey = value;
                }
            }

            public List<DbComposedPnt> ListComposedPnt
            {
                get
                {
                    return m_ListComposedPnt;
                }

                set
                {
                    m_ListComposedPnt = value;
                }
            }

            /// <summary>
            /// Section change flag
            /// </summary>
            public bool XSectChg
            {
                // Taken from the enclosing XSection's xSectChg attribute, not from the build form
                // node.
                get
                {
                    return m_xSectChg;
                }

                set
                {
                    m_xSectChg = value;
                }
            }

            #endregion

            // Property _Attributes
            private int m_Attributes;
            // Property _XSectChg
            private bool m_xSectChg;
            // Property _BuildFormName
            private string m_BuildFormName = string.Empty;
            // Property _BuildFormKey
            private string m_BuildFormKey = string.Empty;
            // Property _ListComposedPnt
            private List<DbComposedPnt> m_ListComposedPnt = new List<DbComposedPnt>();
        }

        /// <summary>
        /// XML schema type
        /// </summary>
        [Flags]
        public enum SchemaType : int
        {
            /// <summary>
            /// TSFormControlData
            /// </summary>
            TSFormControlData = 0x0001,
            /// <summary>
            /// GTFormControlData
            /// </summary>
            GTFormControlData = 0x0002,
        }

        // database connection
        private DBConnection m_dbConnection;
        // xml namespace manager
        private XmlNamespaceManager m_namespaceMgr;
        // xml document
        private XmlDocument m_xmlDoc;
        // schema type (upper 16 bits) and schema version (lower 16 bits)
        private uint m_schemaInfo;
        // surveysets name and station id
        private Dictionary<string, int> m_surveySetsDictionary;

        /// <summary>
        /// Distance that is judged same value
        /// </summary>
        private const double EquivalenceRangeOfCumulativeDist = 0.00001;

        // converted crs list
        private List<DbCRS> m_ListDbCRS = new List<DbCRS>();

        /// <summary>
        /// constructor
        /// </summary>
		/// <param name="dbConnection">database</param>
        public XmlConvHelper(DBConnection dbConnection)
        {
            // With only a connection, the document, namespace manager and schema word stay unset
            // until LoadXML is called; every other instance method reads them.
            m_dbConnection = dbConnection;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="namespaceMgr">XmlNamespaceManager</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="schemaType">schema type for xml file</param>
        /// <param name="schemaVer">schema version for xml file</param>
		public XmlConvHelper(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, SchemaType schemaType, SchemaVersion schemaVer)
        {
			// Lets a caller that already holds a parsed document and namespace manager use the
			// instance methods without LoadXML.
			m_dbConnection = dbConnection;
            m_namespaceMgr = namespaceMgr;
            m_xmlDoc = xmlDoc;

            m_schemaInfo = 0;
            // The schema type goes in the upper 16 bits and the version in the lower 16, so
            // GetSchemaType and GetSchemaVersion can split it again.
            m_schemaInfo |= (uint)schemaType << 16;
			// Example: type 1 (TSFormControlData) with a version value of 410 packs to 0x00010000
			// | 410 = 65946.
			m_schemaInfo |= (uint)schemaVer;
        }


        /// <summary>
        /// load xml fille.
        /// </summary>
        /// <param name="xmlFullPath">path for xml file.</param>
        /// <param name="schemaPath">path for schema file.</param>
        /// <returns>opend file XmlDoc.</returns>
        public XmlDocument LoadXML(string xmlFullPath, string schemaPath)
        {
            // RoadXML fills the namespace manager and schema word through out parameters. When
            // detection fails the document and manager become null and the schema word keeps what
            // detection left in it; a schema validation error surfaces here as an exception.
            m_xmlDoc = RoadXML(xmlFullPath, schemaPath, out m_namespaceMgr, out m_schemaInfo);
            return m_xmlDoc;
        }


        /// <summary>
        /// convert fileinfo in XML to db.
        /// </summary>
        public void ConvertFileInfo()
        {
            // The two families use different root elements, so each instance wrapper chooses its
            // XPath by GetSchemaType. Any type other than TSFormControlData, including 0 after a
            // failed detection, takes the GT path.
            string xPathOfFileInfo = GetSchemaType(m_schemaInfo) == SchemaType.TSFormControlData
                ? "/tsf:TSFormControlData/tsf:FileInfo"
                : "/tsf:GTFormControlData/tsf:FileInfo";

            ConvertFileInfo(m_dbConnection, m_namespaceMgr, m_xmlDoc, xPathOfFileInfo);
        }


        /// <summary>
        /// convert data of structure type in XML to db.
        /// </summary>
        public void ConvertStructureType()
        {
            // Structure type, job name, company and station type come from one element under the
            // root.
            string xPathOfStructureType = GetSchemaType(m_schemaInfo) == SchemaType.TSFormControlData
                ? "/tsf:TSFormControlData/tsf:StructureType"
                : "/tsf:GTFormControlData/tsf:StructureType";

            ConvertStructureType(m_dbConnection, m_namespaceMgr, m_xmlDoc, xPathOfStructureType);
        }


        /// <summary>
        /// convert data of crs in XML to db.
        /// </summary>
        public void ConvertCRS()
        {
            string xPathOfDocumentRoot = GetSchemaType(m_schemaInfo) == SchemaType.TSFormControlData
                ? "/tsf:TSFormControlData/rgm:CRSs/rgm:CRS"
                : "/tsf:GTFormControlData/rgm:CRSs/rgm:CRS";

            // The stored list supplies the CRS name that ConvertRoadGm links the road to, so this
            // must run before it. A null result, when the file has no CRS elements, leaves the
            // road without a CRS.
            m_ListDbCRS = ConvertCRS(m_dbConnection, m_namespaceMgr, m_xmlDoc, xPathOfDocumentRoot);
        }

        /// <summary>
        /// convert data of Controlpoints in XML to db.
        /// </summary>
        public List<DbControlPoint> ConvertControlPoints()
        {
            string xPathOfControlPoints = GetSchemaType(m_schemaInfo) == SchemaType.TSFormControlData
                ? "/tsf:TSFormControlData/tsf:ControlPoints"
                : "/tsf:GTFormControlData/tsf:ControlPoints";

            // Returns the stored control points, or null when the ControlPoints element is missing
            // or holds no ControlPoint children.
            return ConvertControlPoints(m_dbConnection, m_namespaceMgr, m_xmlDoc, xPathOfControlPoints);
        }


        /// <summary>
        /// convert data of RoadGm in XML to db.
        /// </summary>
        public bool ConvertRoadGm()
        {
            // GT files keep the road geometry under rgm:GtrGm instead of rgm:RoadGm; the converter
            // still looks for rgm:Alignments/rgm:Alignment beneath whichever node is found.
            string xPathOfRoadGm = GetSchemaType(m_schemaInfo) == SchemaType.TSFormControlData
                ? "/tsf:TSFormControlData/rgm:RoadGm"
                : "/tsf:GTFormControlData/rgm:GtrGm";

            // Only the first converted CRS counts; its name is looked up again in the database to
            // obtain the CrsID.
            string crsName = m_ListDbCRS != null && m_ListDbCRS.Count > 0 ? m_ListDbCRS[0].CrsName : null;
            return ConvertRoadGm(m_dbConnection, m_namespaceMgr, m_xmlDoc, xPathOfRoadGm, m_schemaInfo, crsName);
        }


        /// <summary>
        /// convert data of XSections in XML to db.
        /// </summary>
        public void ConvertXSections()
        {
            string xPathOfXSections = GetSchemaType(m_schemaInfo) == SchemaType.TSFormControlData
                ? "/tsf:TSFormControlData/tsf:XSections"
                : "/tsf:GTFormControlData/tsf:XSections";

            // Cross sections depend on road geometry already stored, because the set's refAlign
            // and refVertical are resolved by name against records ConvertRoadGm wrote.
            ConvertXSections(m_dbConnection, m_namespaceMgr, m_xmlDoc, xPathOfXSections, m_schemaInfo);
        }

        /// <summary>
        /// convert data of SurveySets in XML to db.
        /// </summary>
        public bool ConvertSurveySets()
        {
            string xPathOfMeasurePnts = GetSchemaType(m_schemaInfo) == SchemaType.TSFormControlData
                ? "/tsf:TSFormControlData/tsf:SurveySets"
                : "/tsf:GTFormControlData/tsf:SurveySets";

            // A new dictionary is created on each call and filled with SurveySets name to
            // StationID. ConvertMsrPnts reads it, so calling ConvertMsrPnts first leaves it null
            // and makes every MeasurePnts with a resolvable alignment fail.
            m_surveySetsDictionary = new Dictionary<string, int>();
            return ConvertSurveySets(m_dbConnection, m_namespaceMgr, m_xmlDoc, xPathOfMeasurePnts, ref m_surveySetsDictionary);
        }

        /// <summary>
        /// convert data of Measurepnts in XML to db.
        /// </summary>
        public bool ConvertMsrPnts(bool importMsrCoordiante)
        {
            string xPathOfMeasurePnts = GetSchemaType(m_schemaInfo) == SchemaType.TSFormControlData
                ? "/tsf:TSFormControlData/tsf:MeasurePnts"
                : "/tsf:GTFormControlData/tsf:MeasurePnts";

            // importMsrCoordiante decides whether the stored measured coordinates are also marked
            // invisible; see DbCoordinate_AddToDB.
            return ConvertMsrPnts(m_dbConnection, m_namespaceMgr, m_xmlDoc, xPathOfMeasurePnts, m_schemaInfo, m_surveySetsDictionary, importMsrCoordiante);
        }


        /// <summary>
        /// Check reres data
        /// </summary>
        /// <param name="MessageCallBack">callback for showing messages</param>
        public void CheckRefCRS(MessageDelegate MessageCallBack)
        {
            // Checks the CRS references in order: every alignment must carry the same RefCRS, then
            // some CRS element must have that name. Both of those checks throw XmlException on a
            // mismatch, so this can run before any conversion to reject a file.
            SchemaType schemaType = GetSchemaType(m_schemaInfo);

            string xPathOfAlignment = schemaType == SchemaType.TSFormControlData
                ? "/tsf:TSFormControlData/rgm:RoadGm/rgm:Alignments/rgm:Alignment"
                : "/tsf:GTFormControlData/rgm:GtrGm/rgm:Alignment";

            // The GT alignment path has no Alignments wrapper element, unlike the TS path.
            string refCrs = GetRefCRSfromAlignment(m_namespaceMgr, m_xmlDoc, xPathOfAlignment, MessageCallBack);

            xPathOfAlignment = schemaType == SchemaType.TSFormControlData
                ? "/tsf:TSFormControlData/rgm:CRSs/rgm:CRS"
                : "/tsf:GTFormControlData/rgm:CRSs/rgm:CRS";

            CheckRefCRSfromCRS(m_namespaceMgr, m_xmlDoc, xPathOfAlignment, refCrs);

            xPathOfAlignment = schemaType == SchemaType.TSFormControlData
                ? "/tsf:TSFormControlData/tsf:ControlPoints"
                : "/tsf:GTFormControlData/tsf:ControlPoints";

            CheckRefCRSfromControlPoints(m_namespaceMgr, m_xmlDoc, xPathOfAlignment, refCrs);
        }

        /// <summary>
        /// Checking refCrs in Alignment
        /// </summary>
        /// <param name="namespaceMgr">XmlNamespaceManager</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="xPath">xPath</param>
        /// <param name="MessageCallBack"> MessageCallBack</param>
        /// <returns>refCrs</returns>
        private static string GetRefCRSfromAlignment(XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, string xPath, MessageDelegate MessageCallBack)
        {
            /// string used to store refCrs
            string refCrs = string.Empty;

            // A file with no Alignment node at all is treated as malformed.
            XmlNodeList nodeList = SelectNodes(xPath, namespaceMgr, xmlDoc);
            if (nodeList == null || nodeList.Count == 0)
            {
                throw (new XmlException("Alignment:Illegal schema address."));
            }

            for (int i = 0; i < nodeList.Count; ++i)
            {
                /// Get data of refCrs
                string tmpRefCRS = XmlHelper.GetAttrString(nodeList[i], "RefCRS");

                /// Check refCrs
                if (string.IsNullOrEmpty(tmpRefCRS))
                {
                    // A missing RefCRS only reports MissingXmlItem through the callback, when one
                    // is given; the loop still goes on and compares the empty value with the
                    // others.
                    if (MessageCallBack != null)
                    {
                        MessageCallBack(MessageType.JobManagerMessage_MissingXmlItem, "");
                    }
                }

                // The first alignment fixes the expected value and each later one must match it
                // exactly. Example: values A, A, B throw at the third; an empty first value
                // followed by A throws at the second.
                if (i == 0)
                {
                    refCrs = tmpRefCRS;
                }
                else
                {
                    if (tmpRefCRS != refCrs)
                    {
                        throw (new XmlException("Alignment:Illegal RefCRS."));
                    }
                }
            }

            // The shared value is returned; it is empty when every alignment lacks RefCRS.
            return refCrs;
        }

        /// <summary>
        /// Checking refCrs in CRS
        /// </summary>
        /// <param name="namespaceMgr"> XmlNamespaceManager </param>
        /// <param name="xmlDoc"> XmlDocument </param>
        /// <param name="xPath"> xPath </param>
        /// <param name="refCrs"> refCrs </param>
        private static void CheckRefCRSfromCRS(XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, string xPath, string refCrs)
        {
            /// if xmlDoc not null
            if (xmlDoc != null)
            {
                /// get XmlNodeList from xmldoc
                XmlNodeList nodeList = SelectNodes(xPath, namespaceMgr, xmlDoc);

                /// if nodelist is null or nodelist.count is 0
                if (nodeList == null || nodeList.Count == 0)
                {
                    // An empty CRS list is rejected before any name is compared.
                    throw (new XmlException("CRSs:Illegal schema address."));
                }

                /// Check refcrs of selected node
                foreach (XmlNode nd in nodeList)
                {
                    /// get tmpCrsName from node
                    string tmpCrsName = XmlHelper.GetAttrString(nd, "CRSName");

                    /// Check data of CRSName
                    if (tmpCrsName == refCrs)
                    {
                        // Returns at the first CRS whose CRSName equals refCrs exactly, so the
                        // order of CRS elements does not matter.
                        return;
                    }
                }
                // Reached only when no CRSName matches refCrs.
                throw (new XmlException("CRSs:Illegal RefCRS."));

            }
        }

        /// <summary>
        /// Checking refCrs in Controlpoint
        /// </summary>
        /// <param name="namespaceMgr">XmlNamespaceManager</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="xPath">xPath</param>
        /// <param name="refCrs">refCrs</param>
        private static void CheckRefCRSfromControlPoints(XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, string xPath, string refCrs)
        {
            if (xmlDoc != null)
            {
                XmlNode node = SelectSingleNode(xPath, namespaceMgr, xmlDoc);

                if (node != null)
                {
                    /// Get data of refCrs
                    refCrs = XmlHelper.GetAttrString(node, "refCRS");
                }
            }
        }

        /// <summary>
        /// check messurepnts in xml files.
        /// </summary>
        public bool IsIncludeMeasurePnts()
        {
            // Lets a caller test for MeasurePnts elements before calling ConvertMsrPnts; true when
            // the path yields at least one node.
            string xPathOfMeasurePnts = GetSchemaType(m_schemaInfo) == SchemaType.TSFormControlData
                ? "/tsf:TSFormControlData/tsf:MeasurePnts"
                : "/tsf:GTFormControlData/tsf:MeasurePnts";

            return IsIncludeMeasurePnts(m_namespaceMgr, m_xmlDoc, xPathOfMeasurePnts);
        }


        /// <summary>
        /// Split schema information into schema type and schema version
        /// </summary>
        /// <param name="schemaInfo">schema information</param>
        /// <param name="schemaType">schema type</param>
        /// <param name="schemaVersion">schema version</param>
        public static void GetSchemaInfo(uint schemaInfo, out SchemaType schemaType, out uint schemaVersion)
        {
            // Splits the packed word: type from the upper 16 bits, version from the lower 16.
            // Example: 65946 gives type 1 and version 410.
            schemaType = GetSchemaType(schemaInfo);
            schemaVersion = (schemaInfo & 0x0000ffff);
        }

        public static SchemaType GetSchemaType(uint schemaInfo)
        {
            // Masks off the version and shifts the type down. Example: 0x0002006E, which is GT
            // with version 110, gives 2.
            return (SchemaType)(int)((schemaInfo & 0xffff0000) >> 16);
        }
        public SchemaType GetSchemaType()
        {
            return GetSchemaType(m_schemaInfo);
        }
        /// <summary>
        /// Returns the lower 16 bits of the stored schema word, the value that the converters
        /// compare against 300 to pick the older or newer layout.
        /// </summary>
        public uint GetSchemaVersion()
        {
            SchemaType type;
            uint ver = 0;
            GetSchemaInfo(m_schemaInfo, out type, out ver);
            return ver;
        }

        /// <summary>
        /// Read one XML file and convert it under DB.
        /// </summary>
        /// <param name="xmlFullPath">xml file.</param>
        /// <param name="schemaPath">schema files folder.</param>
        /// <param name="namespaceMgr">namespace manager of the xml file</param>
        /// <param name="schemaInfo">schema information of the xml file</param>
        /// <returns>loaded XmlDocument, or null</returns>
		public static XmlDocument RoadXML(
            string xmlFullPath,
            string schemaPath,
            out XmlNamespaceManager namespaceMgr,
            out uint schemaInfo)
        {
            // Works in two passes: a light forward read finds the root element and chooses the XSD
            // files, then a second read loads the whole file with schema validation.
            List<string> schemaFiles = new List<string>();

            if (ConvertSchmaInfo(xmlFullPath, schemaPath, ref schemaFiles, out schemaInfo))
            {
                XmlDocument xmlDoc = ConvertXmlDocument(xmlFullPath, schemaFiles, schemaInfo);
                if (xmlDoc != null)
                {
                    // The prefixes depend on the detected version, so the manager is built from
                    // the schema word rather than from declarations in the file.
                    namespaceMgr = ConvertXmlNamespaceManager(xmlDoc, schemaInfo);

                    return xmlDoc;
                }
            }
            // Reached when detection finds no known root; the namespace manager is null while
            // schemaInfo keeps what detection set.
            namespaceMgr = null;
            return null;
        }

        /// <summary>
        /// ConvertSchmaInfo
        /// </summary>
        /// <param name="xmlFullPath">Full path of xml file</param>
        /// <param name="schemaPath">path of xsd file</param>
        /// <param name="schemaFiles">xsd file full path</param>
        /// <param name="schemaInfo">TSFormControlData or GTFormControlData</param>
        /// <returns>
        /// ConvertSchmaInfo's Process success or not
        /// true:success
        /// false:failure
        /// </returns>
        private static bool ConvertSchmaInfo(string xmlFullPath, string schemaPath, ref List<string> schemaFiles, out uint schemaInfo)
        {
            // xml style sheet option
            XmlReaderSettings settings = new XmlReaderSettings();
            // No validation in this pass: it only needs the root element's name and namespace, and
            // which XSD applies is not known yet.
            settings.ValidationType = ValidationType.None;

            // Starts at 0 so the later OR operations build the word from nothing; if no root name
            // matches, the word stays 0.
            schemaInfo = 0;

            // read nameNo for roadname
            using (XmlReader reader = XmlReader.Create(xmlFullPath, settings))
            {
                // Reads node by node and stops at the first node whose name contains a known root
                // name; Contains also matches prefixed names such as tsf:TSFormControlData.
                while (reader.EOF == false)
                {
                    reader.Read();
                    if (reader.EOF == false)
                    {
                        // TS versions are told apart by the root's namespace URI; the checks run
                        // from 4.1 down, and the last branch takes any other TS namespace as the
                        // 2.0 layout.
                        if (reader.Name.Contains("TSFormControlData") == true)
                        {
                            schemaInfo = schemaInfo | (uint)SchemaType.TSFormControlData << 16;

                            // Version 410 with its single XSD. SetSchemaInfo leaves out a file
                            // missing from schemaPath, and validation then runs without it.
                            if (reader.NamespaceURI.Contains("TSFormControl-4.1") == true)
                            {
                                SetSchemaVersion(410U, ref schemaInfo);
                                SetSchemaInfo(schemaPath, "TSFormControlData-4.1.xsd", ref schemaFiles);
                                return true;
                            }
                            else if (reader.NamespaceURI.Contains("TSFormControl-4.0") == true)
                            {
                                SetSchemaVersion(400U, ref schemaInfo);
                                SetSchemaInfo(schemaPath, "TSFormControlData-4.0.xsd", ref schemaFiles);
                                return true;
                            }
                            else if (reader.NamespaceURI.Contains("TSForm_Control_MAFF-1.0") == true)
                            {
                                // The version 1000 layout has its own XSD and namespace pair,
                                // bound later by ConvertXmlNamespaceManager.
                                SetSchemaVersion(1000U, ref schemaInfo);
                                SetSchemaInfo(schemaPath, "TSForm_Control_MAFF-1.0.xsd", ref schemaFiles);
                                return true;
                            }
                            else
                            {
                                // The 2.0 layout may need a second schema: RoadGMxml.xsd is added
                                // only when RoadGMxml_20.xsd is absent from the schema folder.
                                SetSchemaVersion(200U, ref schemaInfo);
                                SetSchemaInfo(schemaPath, "TSFormControlData_20.xsd", ref schemaFiles);
                                if (File.Exists(Path.Combine(schemaPath, "RoadGMxml_20.xsd")) == false)
                                {
                                    SetSchemaInfo(schemaPath, "RoadGMxml.xsd", ref schemaFiles);
                                }
                                return true;
                            }
                        }
                        else if (reader.Name.Contains("GTFormControlData") == true)
                        {
                            schemaInfo = schemaInfo | (uint)SchemaType.GTFormControlData << 16;

                            // GT files are told apart by the xsi:schemaLocation attribute of the
                            // root rather than by namespace.
                            string schemaLocation = reader.GetAttribute("xsi:schemaLocation");
                            string schemaVersion = reader.GetAttribute("version");
                            if (schemaLocation.Contains("GTFormControlData-1.1.xsd") == true)
                            {
                                SetSchemaVersion(110, ref schemaInfo);
                                SetSchemaInfo(schemaPath, "GTFormControlData-1.1.xsd", ref schemaFiles);
                                return true;
                            }
                            else if (schemaLocation.Contains("GTFormControlData-1.0.xsd") == true)
                            {
                                // A 1.0 schema location is handled as 1.1: version 110 and the 1.1
                                // XSD.
                                SetSchemaVersion(110, ref schemaInfo);
                                SetSchemaInfo(schemaPath, "GTFormControlData-1.1.xsd", ref schemaFiles);
                                return true;
                            }
                        }
                    }
                }
            }
            // Reached when the file ends without a matching root, or after a GT root whose
            // schemaLocation names neither known file.
            return false;
        }

        /// <summary>
        /// Set schema information
        /// </summary>
        /// <param name="schemaPath">schema files path</param>
        /// <param name="fileName">file name</param>
        /// <param name="schemaFiles">file full path list</param>
        /// <returns>
        /// Process success or not
        /// true:success
        /// false:failure
        /// </returns>
        private static bool SetSchemaInfo(string schemaPath, string fileName, ref List<string> schemaFiles)
        {
            // Only files that exist are added; the return value tells whether the file was found.
            string fullPath = Path.Combine(schemaPath, fileName);
            if (!File.Exists(fullPath))
            {
                return false;
            }

            schemaFiles.Add(fullPath);
            return true;
        }

        /// <summary>
        /// Set Schema Version
        /// </summary>
        /// <param name="version">schema file version number</param>
        /// <param name="schemaInfo">schema information</param>
        private static void SetSchemaVersion(uint version, ref uint schemaInfo)
        {
            // ORs the version into the lower 16 bits, which relies on those bits being zero; every
            // version used here, from 110 to 1000, fits in them.
            schemaInfo = schemaInfo | version;
        }

        /// <summary>
        /// Convert XmlDocument
        /// </summary>
        /// <param name="xmlFullPath">xml file path</param>
        /// <param name="schemaFiles">schema file list</param>
        /// <returns>
        /// XmlDocument
        /// </returns>
        private static XmlDocument ConvertXmlDocument(string xmlFullPath, List<string> schemaFiles, uint schemaInfo)
        {
            // Create XmlReaderSettings
            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
            // Each found XSD is registered with a null target namespace, so the XmlSchemaSet takes
            // the namespace from the schema file itself.
            foreach (string schemaFile in schemaFiles)
            {
                xmlReaderSettings.Schemas.Add(null, schemaFile);
            }
            // Warnings are reported as well as errors. With no ValidationEventHandler attached, a
            // validation error is raised as an exception from Load and propagates to the caller of
            // LoadXML.
            xmlReaderSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            xmlReaderSettings.ValidationType = ValidationType.Schema;

            // Create XmlDocument
            XmlDocument xmlDoc = new XmlDocument();

            // read xml file.
            using (XmlReader reader = XmlReader.Create(xmlFullPath, xmlReaderSettings))
            {
                xmlDoc.Load(reader);
            }

            return xmlDoc;
        }

        /// <summary>
        /// Convert XmlNamespaceManager
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="schemaInfo">schema uri</param>
        /// <returns>
        /// XmlNamespaceManager
        /// </returns>
        private static XmlNamespaceManager ConvertXmlNamespaceManager(XmlDocument xmlDoc, uint schemaInfo)
        {
            // select road in xml with searching 'name' of attribute
            XmlNamespaceManager namespaceMgr = new XmlNamespaceManager(xmlDoc.NameTable);
            // Binds the tsf and rgm prefixes, which every XPath in this class uses, to the
            // namespace URIs of the detected version.
            SchemaType schemaType;
            uint schemaVersion = 0;
            GetSchemaInfo(schemaInfo, out schemaType, out schemaVersion);
            if (schemaType == SchemaType.TSFormControlData)
            {
                if (schemaVersion == (uint)SchemaVersion.Version410)
                {
                    namespaceMgr.AddNamespace("tsf", "http://www.nilim.go.jp/ts/main/TSFormControl-4.1");
                    namespaceMgr.AddNamespace("rgm", "http://www.nilim.go.jp/ts/main/RoadGM-1.1");
                }
                else if (schemaVersion == (uint)SchemaVersion.Version400)
                {
                    namespaceMgr.AddNamespace("tsf", "http://www.nilim.go.jp/ts/main/TSFormControl-4.0");
                    namespaceMgr.AddNamespace("rgm", "http://www.nilim.go.jp/ts/main/RoadGM");
                }
                else if (schemaVersion == (uint)SchemaVersion.VersionMAFF100)
                {
                    namespaceMgr.AddNamespace("tsf", "http://www.maff.go.jp/j/nousin/sekkei/index.html/TSForm_Control_MAFF-1.0");
                    namespaceMgr.AddNamespace("rgm", "http://www.maff.go.jp/j/nousin/sekkei/index.html/MAFF_RoadGM-1.1");
                }
                else
                {
                    // Any TS version other than the three listed falls back to the 2.0 namespace
                    // pair.
                    namespaceMgr.AddNamespace("tsf", "http://www.gis.nilim.go.jp/jouho/TSFormControl");
                    namespaceMgr.AddNamespace("rgm", "http://www.gis.nilim.go.jp/RoadGM");
                }
            }
            else
                {
                // For GT both prefixes name the same namespace, so rgm: and tsf: paths select from
                // one vocabulary.
                namespaceMgr.AddNamespace("tsf", "http://www.kentem.jp/GTFormControl");
                namespaceMgr.AddNamespace("rgm", "http://www.kentem.jp/GTFormControl");
            }
            return namespaceMgr;
        }

        /// <summary>
        /// Convert FileInfo
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="xPath">xml tag</param>
        public static void ConvertFileInfo(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, string xPath)
        {
            // Each FileInfo node matched by the path becomes one design file record, written as
            // soon as it is read.
            if (dbConnection != null && xmlDoc != null)
            {
                XmlNodeList nodeList1 = SelectNodes(xPath, namespaceMgr, xmlDoc);
                if (nodeList1 != null)
                {
                    foreach (XmlNode node in nodeList1)
                    {
                        DbDesignFileInfo dbFileInfo = new DbDesignFileInfo()
                        {
                            CreateDate = XmlHelper.GetAttrDateTime(node, "createDate"),
                            ChangeDate = XmlHelper.GetAttrDateTime(node, "changeDate"),
                            Note = XmlHelper.GetAttrString(node, "note", string.Empty),
                        };
                        dbFileInfo.AddToDB(dbConnection);
                    }
                }
            }
        }


        /// <summary>
        /// Convert StructureType
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="xPath">xml tag</param>
        public static void ConvertStructureType(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, string xPath)
        {
            if (dbConnection != null && xmlDoc != null)
            {
                // Only the first StructureType node is read; a missing node writes nothing.
                XmlNode node = SelectSingleNode(xPath, namespaceMgr, xmlDoc);
                if (node != null)
                {
                    DbStructureInfo dbStructureInfo = new DbStructureInfo()
                    {
                        StructureType = XmlHelper.GetAttrString(node, "type", string.Empty),
                        WorkName = XmlHelper.GetAttrString(node, "jobName", string.Empty),
                        CompanyName = XmlHelper.GetAttrString(node, "company", string.Empty),
                        StationType = XmlHelper.GetAttrStationType(node, "stationType"),
                    };
                    dbStructureInfo.AddToDB(dbConnection);
                }
            }
        }


        /// <summary>
        /// Convert Structure_RefCrs
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="namespaceMgr">xml name space</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="xPath">xml tag</param>
        public static List<DbCRS> ConvertCRS(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, string xPath)
        {

            // The XPath selects the individual CRS elements. Each child element is optional, and a
            // missing one leaves that field at its default.
            if (dbConnection != null && xmlDoc != null && !string.IsNullOrEmpty(xPath))
            {
                XmlNodeList nodeList = SelectNodes(xPath, namespaceMgr, xmlDoc);
                if (nodeList != null)
                {
                    List<DbCRS> listDbCrs = new List<DbCRS>();

                    foreach (XmlNode node in nodeList)
                    {
                        DbCRS dbCrs = new DbCRS();
                        // CRSName is the value that ConvertRoadGm and CheckRefCRSfromCRS match
                        // other elements against.
                        dbCrs.CrsName = XmlHelper.GetAttrString(node, "CRSName");

                        /// Data of GeodeticDatum
                        XmlNode node2 = node.SelectSingleNode("rgm:GeodeticDatum", namespaceMgr);
                        if (node2 != null)
                        {
                                /// Convert
                                dbCrs.GeodeticDatum = node2.InnerText;
                        }

                        /// Data of VerticalDatum
                        node2 = node.SelectSingleNode("rgm:VerticalDatum", namespaceMgr);
                        if (node2 != null)
                        {
                            /// Convert
                            dbCrs.VerticalDatumStdName = XmlHelper.GetAttrString(node2, "StdName");
                            // DifferToTP is read as a Distance attribute of VerticalDatum, next to
                            // the datum's StdName.
                            dbCrs.VerticalDatumDiffer = XmlHelper.GetAttrDistance(node2, "DifferToTP");
                        }

                        /// Data of HorizontalCoordinateSystem
                        node2 = node.SelectSingleNode("rgm:HorizontalCoordinateSystem", namespaceMgr);
                        if (node2 != null)
                        {
                                /// Convert
                                dbCrs.HorizontalCoordSys = node2.InnerText;
                        }

                        /// Data of VerticalCoordinateSystem
                        node2 = node.SelectSingleNode("rgm:VerticalCoordinateSystem", namespaceMgr);
                        if (node2 != null)
                        {
                                /// Convert
                                dbCrs.VerticalCoordSys = node2.InnerText;
                        }

                        /// Data of Remark
                        node2 = node.SelectSingleNode("rgm:Remark", namespaceMgr);
                        if (node2 != null)
                        {
                            /// Convert
                            dbCrs.Remark = node2.InnerText;
                        }

                        listDbCrs.Add(dbCrs);
                    }

                    // All CRS rows are written in one batch. No CRS elements means null is
                    // returned, which the instance wrapper stores and ConvertRoadGm treats as no
                    // CRS.
                    if (listDbCrs != null && listDbCrs.Count > 0)
                    {
                        DbCRS.AddToDB(dbConnection, listDbCrs);

                        return listDbCrs;
                    }
                }
            }
            return null;
        }



        /// <summary>
        /// Convert data of Control Points
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="xPath">xml tag</param>
        public static List<DbControlPoint> ConvertControlPoints(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, string xPath)
        {
            if (dbConnection != null && xmlDoc != null)
            {
                // BenchMark and ControlPoint elements both live under the single ControlPoints
                // node; bench marks are stored first, then control points.
                XmlNode node = SelectSingleNode(xPath, namespaceMgr, xmlDoc);
                if (node != null)
                {
                    List<DbBenchMark> dbRefPointList = new List<DbBenchMark>();
                    ConvertBenchMark(dbConnection, namespaceMgr, node);

                    List<DbControlPoint> dbCtrlPointList = new List<DbControlPoint>();
                    return ConvertControlPoint(dbConnection, namespaceMgr, node);
                }
            }
            return null;
        }

        /// <summary>
        /// Convert data of Control point
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="controlPointsNode">target node</param>
        private static List<DbControlPoint> ConvertControlPoint(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode controlPointsNode)
        {
            if (dbConnection != null && controlPointsNode != null)
            {
                // Each ControlPoint's name, coordinate, class and note are copied. DataSource is
                // Design, as for every record read from the design part of the file.
                XmlNodeList nodeList2 = SelectNodes("tsf:ControlPoint", namespaceMgr, controlPointsNode);
                if (nodeList2 != null)
                {
                    List<DbControlPoint> dbCtrlPoints = new List<DbControlPoint>();

                    foreach (XmlNode node3 in nodeList2)
                    {
                        DbControlPoint dbCtrlPoint = new DbControlPoint();
                        dbCtrlPoint.PointCtrl.PointName = XmlHelper.GetAttrString(node3, "name");
                        dbCtrlPoint.CoordValue = XmlHelper.GetAttrCoordinate(node3);
                        dbCtrlPoint.DataSource = DataSource.Design;
                        dbCtrlPoint.ClassName = XmlHelper.GetAttrString(node3, "class", string.Empty);
                        dbCtrlPoint.Note = XmlHelper.GetAttrString(node3, "note", string.Empty);
                        dbCtrlPoints.Add(dbCtrlPoint);

                    }
                    // Written as one batch only when at least one point was read; otherwise null
                    // is returned and nothing is stored.
                    if (dbCtrlPoints != null && dbCtrlPoints.Count > 0)
                    {
                        DbControlPoint.AddToDB(dbConnection, dbCtrlPoints);

                        return dbCtrlPoints;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Convert data of Reference point
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="controlPointsNode">target node</param>
        private static List<DbBenchMark> ConvertBenchMark(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode controlPointsNode)
        {
            if (dbConnection != null && controlPointsNode != null)
            {
                // Same field mapping as ConvertControlPoint, applied to BenchMark elements and
                // written to the bench mark table.
                XmlNodeList nodeList1 = SelectNodes("tsf:BenchMark", namespaceMgr, controlPointsNode);
                if (nodeList1 != null)
                {
                    List<DbBenchMark> dbBenchMarks = new List<DbBenchMark>();

                    foreach (XmlNode node2 in nodeList1)
                    {
                        DbBenchMark dbBenchMark = new DbBenchMark();
                        dbBenchMark.PointCtrl.PointName = XmlHelper.GetAttrString(node2, "name");
                        dbBenchMark.CoordValue = XmlHelper.GetAttrCoordinate(node2);
                        dbBenchMark.DataSource = DataSource.Design;
                        dbBenchMark.ClassName = XmlHelper.GetAttrString(node2, "class", string.Empty);
                        dbBenchMark.Note = XmlHelper.GetAttrString(node2, "note", string.Empty);
                        dbBenchMarks.Add(dbBenchMark);
                    }
                    if (dbBenchMarks != null && dbBenchMarks.Count > 0)
                    {
                        DbBenchMark.AddToDB(dbConnection, dbBenchMarks);

                        return dbBenchMarks;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Convert data of RoadGm
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="namespaceMgr">xml name space</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="xPath">xml tag</param>
        /// <param name="schemaInfo">schema info</param>
        public static bool ConvertRoadGm(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, string xPath, uint schemaInfo, string crsName)
        {
            // Stores the road record, then its alignments. Returns ConvertAlignment's result, and
            // false when the geometry node is not found.
            if (dbConnection != null && xmlDoc != null && !string.IsNullOrEmpty(xPath))
            { 
                XmlNode roadGmNode = SelectSingleNode(xPath, namespaceMgr, xmlDoc);
                if (roadGmNode != null)
                {
                    DbRoad dbRoad = new DbRoad();
                    dbRoad.RouteName = XmlHelper.GetAttrString(roadGmNode, "RouteName");
                    dbRoad.Classification = XmlHelper.GetAttrString(roadGmNode, "Classification");
                    dbRoad.DesignSpeed = XmlHelper.GetAttrInt(roadGmNode, "DesignSpeed");
                    dbRoad.TrafficVolume = XmlHelper.GetAttrInt(roadGmNode, "TrafficVolume");

                    if (!string.IsNullOrEmpty(crsName))
                    {
                        // SearchDbByName is indexed at [0], so the CRS name must already be in the
                        // database; ConvertCRS wrote it earlier in the call order.
                        dbRoad.CrsID = DbCRS.SearchDbByName(dbConnection, crsName)[0].CrsID;
                    }

                    // The road is stored before its alignments, though the alignments are not
                    // given the road's ID here.
                    dbRoad.AddToDB(dbConnection);

                    return ConvertAlignment(dbConnection, namespaceMgr, roadGmNode, schemaInfo);
                }
            }
            return false;
        }

        /// <summary>
        /// Convert data of Alignment
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="roadGmNode">target node</param>
        /// <param name="schemaInfo">schema info</param>
        private static bool ConvertAlignment(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode roadGmNode, uint schemaInfo)
        {
            if (dbConnection != null && roadGmNode != null)
            {
                // Each Alignment is stored, then its horizontal and vertical data are converted
                // with the new AlignmentID as their parent key.
                XmlNodeList nodeList2 = SelectNodes("rgm:Alignments/rgm:Alignment", namespaceMgr, roadGmNode);
                if (nodeList2 != null)
                {
                    foreach (XmlNode node3 in nodeList2)
                    {
                        DbAlignment dbAlign = new DbAlignment();
                        dbAlign.Name = XmlHelper.GetAttrString(node3, "Name");
                        dbAlign.Note = XmlHelper.GetAttrString(node3, "Note", string.Empty);
                        
                        // A failed insert stops the loop and returns false; alignments stored
                        // before it stay in the database.
                        try
                        {
                            dbAlign.AddToDB(dbConnection);
                        }
                        catch
                        {
                            return false;
                        }
                        ConvertHorizontalModule(dbConnection, namespaceMgr, node3, dbAlign.AlignmentID, schemaInfo);
                        ConvertVertical(dbConnection, namespaceMgr, node3, dbAlign.AlignmentID);
                    }
                }
                // True even when the node has no Alignment children.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Convert data of Horizontal module
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="alignmentNode">target node</param>
        /// <param name="alignmentID">current Alignment ID from DbAlignment</param>
        private static void ConvertHorizontalModule(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode alignmentNode, int alignmentID, uint schemaInfo)
        {
            // Converts one alignment's horizontal geometry in dependency order: the horizontal
            // record, then brakes, then PIs and element points, then geometric elements that refer
            // to points by name.
            SchemaType schemaType = GetSchemaType(schemaInfo);
            int aligntID = alignmentID;
            XmlNode horizontalNode = null;

            // ConvertHorizontal stores the horizontal under the alignment's ID and hands the
            // rgm:Horizontal node back through the ref parameter for the child conversions.
            DbHorizontal convHorizontal = ConvertHorizontal(dbConnection, namespaceMgr, alignmentNode, alignmentID, schemaInfo, ref horizontalNode);
            if (convHorizontal != null)
            {
                List<DbPI> dbPIList = null;
                List<DbElementPnt> dbElementPntList = null;
                // Brakes are stored first because ConvertIntermediatePnt reads them back from the
                // database to name stations.
                ConvertBrake(dbConnection, namespaceMgr, horizontalNode, aligntID);

                // The two families store PIs and element points in opposite orders; the returned
                // lists are used the same way afterwards.
                if (schemaType == SchemaType.GTFormControlData)
                {
                    dbElementPntList = ConvertElementPnt(dbConnection, namespaceMgr, horizontalNode, aligntID);
                    dbPIList = ConvertPI(dbConnection, namespaceMgr, horizontalNode, aligntID);
                }
                else
                {
                    dbPIList = ConvertPI(dbConnection, namespaceMgr, horizontalNode, aligntID);
                    dbElementPntList = ConvertElementPnt(dbConnection, namespaceMgr, horizontalNode, aligntID);
                }

                // Geometric elements need element points to start and end on; without any, no
                // elements are converted and the horizontal keeps the tangent angle it was stored
                // with.
                if (dbElementPntList != null)
                {
                    List<DbGmElement> dbElementList = ConvertGmElement(dbConnection, namespaceMgr, horizontalNode, convHorizontal, dbElementPntList, dbPIList);
                    if (dbElementList != null && dbElementList.Count > 0)
                    {
                        // The first element's tangent angle becomes the horizontal's TangentAngle,
                        // written with an update because the record already exists.
                        convHorizontal.TangentAngle = dbElementList[0].TangentAngle;
                        convHorizontal.UpdateToDB(dbConnection);
                    }
                }
            }
            // Intermediate points are read only for GT files.
            if (schemaType == SchemaType.GTFormControlData)
            {
                ConvertIntermediatePnt(dbConnection, namespaceMgr, horizontalNode, convHorizontal);
            }
        }

        /// <summary>
        /// Convert data of Horizontal
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="alignmentNode">target node</param>
        /// <param name="alignmentID">current Alignment ID from DbAlignment</param>
        /// <param name="schemaInfo">schema info</param>
        /// <param name="horizontalNode"> out Parameter for XmlNode</param>
        private static DbHorizontal ConvertHorizontal(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode alignmentNode, int alignmentID, uint schemaInfo, ref XmlNode horizontalNode)
        {
            if (dbConnection != null && alignmentNode != null)
            {
                // Only the first rgm:Horizontal under the alignment is used.
                horizontalNode = SelectSingleNode("rgm:Horizontal", namespaceMgr, alignmentNode);
                if (horizontalNode != null)
                {
                    SchemaType schemaType = GetSchemaType(schemaInfo);
                    int aligntID = alignmentID;

                    DbHorizontal dbHorizontal = new DbHorizontal();
                    // The horizontal takes the alignment's ID as its own HorizontalID, which is
                    // why its child records are keyed with the alignment ID throughout.
                    dbHorizontal.HorizontalID = aligntID;
                    dbHorizontal.Name = XmlHelper.GetAttrString(horizontalNode, "Name");
                    dbHorizontal.StartStationNO = XmlHelper.GetAttrInt(horizontalNode, "StartStationNO");
                    dbHorizontal.StartAddDist = XmlHelper.GetAttrDistance(horizontalNode, "StartAddDist");
                    dbHorizontal.CumulativeDist = XmlHelper.GetAttrDistance(horizontalNode, "CumulativeDist");
                    dbHorizontal.EndStationNO = XmlHelper.GetAttrInt(horizontalNode, "EndStationNO");
                    dbHorizontal.EndAddDist = XmlHelper.GetAttrDistance(horizontalNode, "EndAddDist");
                    dbHorizontal.Length = XmlHelper.GetAttrDistance(horizontalNode, "Length");
                    // GT horizontals are always given the Element method; TS reads it from the
                    // Method attribute.
                    dbHorizontal.Method = schemaType == SchemaType.GTFormControlData
                        ? HorizontalMethod.Element
                        : XmlHelper.GetAttrHorizontalMethod(horizontalNode, "Method");
                    dbHorizontal.Note = XmlHelper.GetAttrString(horizontalNode, "Note", string.Empty);
                    // Main and sub station intervals come from StationEquation/Interval; without
                    // that node they keep their defaults.
                    XmlNode node3 = SelectSingleNode("rgm:StationEquation/rgm:Interval", namespaceMgr, horizontalNode);
                    if (node3 != null)
                    {
                        dbHorizontal.IntervalMain = XmlHelper.GetAttrDistance(node3, "Main");
                        dbHorizontal.IntervalSub = XmlHelper.GetAttrDistance(node3, "Sub");
                    }
                    dbHorizontal.InputStat = InputStat.Fixed;
                    dbHorizontal.AddToDB(dbConnection);

                    return dbHorizontal;
                }
            }
            return null;
        }

        /// <summary>
        /// Convert data of Brake
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="horizontalNode">target node</param>
        /// <param name="horizontalID">current Horizontal ID from DbAlignment</param>
        private static List<DbBrake> ConvertBrake(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode horizontalNode, int horizontalID)
        {
            if (dbConnection != null && horizontalNode != null)
            {
                // Each Brake gives a station number and added distance on both sides of the break
                // at CumulativeDist; all are written in one batch.
                XmlNodeList nodeList2 = SelectNodes("rgm:StationEquation/rgm:Brake", namespaceMgr, horizontalNode);
                if (nodeList2 != null)
                {
                    List<DbBrake> dbBrakes = new List<DbBrake>();

                    foreach (XmlNode node3 in nodeList2)
                    {
                        DbBrake dbBrk = new DbBrake();
                        dbBrk.HorizontalID = horizontalID;
                        dbBrk.BeforStationNO = XmlHelper.GetAttrInt(node3, "BeforeStationNO");
                        dbBrk.BeforAddDist = XmlHelper.GetAttrDistance(node3, "BeforeAddDist");
                        dbBrk.CumulativeDist = XmlHelper.GetAttrDistance(node3, "CumulativeDist");
                        dbBrk.AfterStationNO = XmlHelper.GetAttrInt(node3, "AfterStationNO");
                        dbBrk.AfterAddDist = XmlHelper.GetAttrDistance(node3, "AfterAddDist");
                        dbBrakes.Add(dbBrk);
                    }

                    if (dbBrakes != null && dbBrakes.Count > 0)
                    {
                        DbBrake.AddToDB(dbConnection, dbBrakes);

                        return dbBrakes;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Convert data of PI
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="horizontalNode">target node</param>
        /// <param name="horizontalID">current Horizontal ID from tbHorizontal</param>
        private static List<DbPI> ConvertPI(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode horizontalNode, int horizontalID)
        {
            if (dbConnection != null && horizontalNode != null)
            {
                // Each PI is stored as a Normal IP with its design coordinate under the
                // horizontal. ConvertGmElement resolves RefPI names against the returned list.
                XmlNodeList nodeList2 = SelectNodes("rgm:PIs/rgm:PI", namespaceMgr, horizontalNode);
                if (nodeList2 != null)
                {
                    List<DbPI> dbIPs = new List<DbPI>();

                    foreach (XmlNode node3 in nodeList2)
                    {
                        DbPI dbIP = new DbPI();
                        dbIP.PointCtrl.PointName = XmlHelper.GetAttrString(node3, "Name");
                        dbIP.CoordValue = XmlHelper.GetAttrCoordinate(node3);
                        dbIP.DataSource = DataSource.Design;
                        dbIP.HorizontalID = horizontalID;
                        dbIP.IPType = IPType.Normal;
                        dbIP.Note = XmlHelper.GetAttrString(node3, "Note", string.Empty);
                        dbIPs.Add(dbIP);
                    }

                    if (dbIPs != null && dbIPs.Count > 0)
                    {
                        DbPI.AddToDB(dbConnection, dbIPs);

                        return dbIPs;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Convert data of ElementPnt
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="horizontalNode">target node</param>
        /// <param name="horizontalID">current Horizontal ID from DbAlignment</param>
        private static List<DbElementPnt> ConvertElementPnt(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode horizontalNode, int horizontalID)
        {
            if (dbConnection != null && horizontalNode != null)
            {
                // Element points are the named points that geometric elements start and end on;
                // ConvertGmElement finds them by name in the returned list.
                XmlNodeList nodeList2 = SelectNodes("rgm:ElementPnts/rgm:ElementPnt", namespaceMgr, horizontalNode);
                if (nodeList2 != null)
                {
                    List<DbElementPnt> dbElementPnts = new List<DbElementPnt>();

                    foreach (XmlNode node3 in nodeList2)
                    {
                        DbElementPnt dbElemPnt = new DbElementPnt();
                        dbElemPnt.PointCtrl.PointName = XmlHelper.GetAttrString(node3, "Name");
                        dbElemPnt.CoordValue = XmlHelper.GetAttrCoordinate(node3);
                        dbElemPnt.DataSource = DataSource.Design;
                        dbElemPnt.HorizontalID = horizontalID;
                        dbElemPnt.Note = XmlHelper.GetAttrString(node3, "Note", string.Empty);
                        dbElementPnts.Add(dbElemPnt);
                    }

                    if (dbElementPnts != null && dbElementPnts.Count > 0)
                    {
                        DbElementPnt.AddToDB(dbConnection, dbElementPnts);

                        return dbElementPnts;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Convert data of GmElement
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="horizontalNode">target node</param>
        /// <param name="horizontalID">current Horizontal ID from DbAlignment</param>
        private static List<DbGmElement> ConvertGmElement(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode horizontalNode, DbHorizontal horizontal, List<DbElementPnt> elemPntList, List<DbPI> listIP)
        {
            // GmElement nodes are read in document order, and that order fixes each element's
            // cumulative distance.
            XmlNodeList nodeList2 = SelectNodes("rgm:GmElement", namespaceMgr, horizontalNode);
            if (nodeList2 != null)
            {
                List<DbGmElement> dbElementList = new List<DbGmElement>();
                // A running total starts at the horizontal's CumulativeDist and grows by each
                // element's length. Example: a start of 100.0 with lengths 50.0 and 30.0 places
                // elements at 100.0 and 150.0, with 180.0 after the second.
                Distance cumulativeDist = horizontal.CumulativeDist;

                foreach (XmlNode node3 in nodeList2)
                {
                    DbGmElement dbGmElem = new DbGmElement();
                    dbGmElem.HorizontalID = horizontal.HorizontalID;
                    dbGmElem.CumulativeDist = cumulativeDist;
                    dbGmElem.ElementName = XmlHelper.GetAttrString(node3, "Name");
                    string startElemPntName = XmlHelper.GetAttrString(node3, "StartElementPnt");
                    DbElementPnt startPnt = DbElementPnt_SeachByName(elemPntList, horizontal, startElemPntName);
                    // A start or end name with no element point in this horizontal stops the whole
                    // conversion with XmlException.
                    if (startPnt == null)
                    {
                        throw (new XmlException(string.Format("No StartElementPnt '{0}' GmElement '{1}'", startElemPntName, dbGmElem.ElementName)));
                    }
                    dbGmElem.StartPntID = startPnt.ElementPntID;
                    string endElemPntName = XmlHelper.GetAttrString(node3, "EndElementPnt");
                    DbElementPnt endPnt = DbElementPnt_SeachByName(elemPntList, horizontal, endElemPntName);
                    if (endPnt == null)
                    {
                        throw (new XmlException(string.Format("No EndElementPnt '{0}' GmElement '{1}'", endElemPntName, dbGmElem.ElementName)));
                    }
                    dbGmElem.EndPntID = endPnt.ElementPntID;
                    // An element whose start and end are the same point has no extent and is
                    // rejected.
                    if (startElemPntName == endElemPntName)
                    {
                        // It is impossible.
                        throw (new XmlException(string.Format("No element between '{0}' - '{1}'", startPnt.PointCtrl.PointName, endPnt.PointCtrl.PointName)));
                    }

                    string refPiName = XmlHelper.GetAttrString(node3, "RefPI");
                    // RefPI is optional, but a named PI must exist; the first PI with that name in
                    // this horizontal is used.
                    if (!string.IsNullOrEmpty(refPiName))
                    {
                        List<DbPI> listDbPI = DbPI_SearchDbByName(listIP, horizontal.HorizontalID, refPiName);
                        if (listDbPI != null && listDbPI.Count > 0)
                        {
                            dbGmElem.PI_ID = listDbPI[0].PI_ID;
                        }
                        else
                        {
                            throw (new XmlException(string.Format("No reference PI '{0}'", refPiName)));
                        }
                    }
                    else
                    {
                        // Without RefPI the element is accepted unless the horizontal uses the
                        // IPCoord method, in which case the PI is required.
                        if (horizontal.Method == HorizontalMethod.IPCoord)
                        {
                            throw (new XmlException("No reference PI."));
                        }
                    }

                    // The geometry child (Line, Curve or Clothoid) is the element node's first
                    // child; SetGmElement fills the length, type and tangent angle from it.
                    SetGmElement(node3.FirstChild, startPnt, endPnt, ref dbGmElem);
                    dbElementList.Add(dbGmElem);

                    // Added after the element is built, so the next element starts where this one
                    // ends.
                    cumulativeDist += dbGmElem.Length;
                }

                // All elements are written in one batch after the loop, so a throw midway stores
                // none of this horizontal's elements.
                if (dbElementList != null && dbElementList.Count > 0)
                {
                    DbGmElement.AddToDB(dbConnection, dbElementList);

                    return dbElementList;
                }
            }
            return null;
        }

        /// <summary>
        /// DbElementPnt search by pointname
        /// </summary>
        private static DbElementPnt DbElementPnt_SeachByName(List<DbElementPnt> elemPntList, DbHorizontal horizontal, string pointName)
        {
            // Matches name and horizontal ID; the first match wins, so duplicate names within one
            // horizontal resolve to the earliest point.
            if (horizontal != null && elemPntList != null && !string.IsNullOrEmpty(pointName))
            {
                return elemPntList.Find(
                    delegate(DbElementPnt pnt)
                    {
                        return ((pointName == pnt.PointCtrl.PointName) && (pnt.HorizontalID == horizontal.HorizontalID));
                    });
            }
            return null;
        }

        /// <summary>
        /// DbPi Search by HorizontalID,PointName
        /// </summary>
        /// <param name="list">PI list</param>
        /// <param name="horizontalID">horizontal id</param>
        /// <param name="pointName">point name</param>
        /// <returns>DbPi list if not exist then null</returns>
        private static List<DbPI> DbPI_SearchDbByName(List<DbPI> list, int horizontalID, string pointName)
        {
            // Returns every PI of the horizontal with that name, an empty list when none match, or
            // null for an empty name.
            if (list != null && !String.IsNullOrEmpty(pointName))
            {
                return list.FindAll(
                    delegate(DbPI input)
                    {
                        return (input.PointCtrl.PointName == pointName && input.HorizontalID == horizontalID);
                    }
                );
            }
            return null;
        }

        /// <summary>
        /// Convert information of each element
        /// </summary>
        /// <param name="child">target child node</param>
        /// <param name="startPnt">start pnt in db</param>
        /// <param name="endPnt">end pnt in db</param>
        /// <param name="gmElem">element instance</param>
        /// <returns>
        /// true : success to convert
        /// false: failure
        /// </returns>
        private static bool SetGmElement(XmlNode child, DbElementPnt startPnt, DbElementPnt endPnt, ref DbGmElement gmElem)
        {
            // Returns false without touching gmElem when any input is null.
            if (child != null && startPnt != null && endPnt != null && gmElem != null)
            {
                gmElem.LineName = XmlHelper.GetAttrString(child, "Name");

                Distance length = XmlHelper.GetAttrDistance(child, "Length");
                // LengthExport records whether the file stated a Length, while the stored Length
                // below is always computed from the two end points.
                gmElem.LengthExport = length.HasValue;

                string elemTypeName = child.LocalName;
                // The element type is the child's local name, so any namespace prefix is ignored.
                switch (elemTypeName)
                {
                    case "Line":			// straight
                        StraightLine straightLine = new StraightLine(child);
                        // The line's parameters come from the XML child together with the start
                        // and end coordinates; the tangent angle is computed at distance zero.
                        straightLine.CalcLineParameters(startPnt.CoordValue, endPnt.CoordValue, false);
                        gmElem.LineType = straightLine.LineType;
                        gmElem.Length = straightLine.Length;
                        gmElem.TangentAngle = straightLine.TangentLineAngle = straightLine.CalcTangentLineAngle(startPnt.CoordValue, endPnt.CoordValue, Distance.Zero);
                        break;

                    case "Curve":			// curve
                        CurveLine curveLine = new CurveLine(child);
                        curveLine.CalcLineParameters(startPnt.CoordValue, endPnt.CoordValue, false);
                        gmElem.LineType = curveLine.LineType;
                        gmElem.Direction = curveLine.Direction;
                        // R1 holds the curve radius; R2 and A are left unset for a circular curve.
                        gmElem.R1 = curveLine.Radius;
                        gmElem.Length = curveLine.Length;
                        gmElem.TangentAngle = curveLine.TangentLineAngle = curveLine.CalcTangentLineAngle(startPnt.CoordValue, endPnt.CoordValue, Distance.Zero);
                        break;

                    case "Clothoid":		// clothoid
                        ClothoidCurveLine clothoidLine = new ClothoidCurveLine(child);
                        clothoidLine.CalcLineParameters(startPnt.CoordValue, endPnt.CoordValue, false);
                        gmElem.LineType = clothoidLine.LineType;
                        gmElem.Direction = clothoidLine.Direction;
                        // A clothoid records both end radii and its parameter A in addition to
                        // length and direction.
                        gmElem.R1 = clothoidLine.StartRadius;
                        gmElem.R2 = clothoidLine.EndRadius;
                        gmElem.A = clothoidLine.A;
                        gmElem.Length = clothoidLine.Length;
                        gmElem.TangentAngle = clothoidLine.TangentLineAngle = clothoidLine.CalcTangentLineAngle(startPnt.CoordValue, endPnt.CoordValue, Distance.Zero);
                        break;

                    // Any other geometry type stops the conversion.
                    default:
                        // breaks
                        throw (new XmlException("Illegal element."));
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Convert data of IntermediatePnt
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="horizontalNode">target node</param>
        /// <param name="dbHorizontal">current Horizontal Data from DataBase</param>
        private static List<DbIntermediatePnt> ConvertIntermediatePnt(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode horizontalNode, DbHorizontal horizontal)
        {
            if (dbConnection != null && horizontalNode != null && horizontal != null)
            {
                // Brakes are read back from the database because station naming needs the
                // horizontal's station equations, which ConvertBrake stored earlier.
                List<DbBrake> brakeList = DbBrake.GetBrakeListFromDB(dbConnection, horizontal.HorizontalID);

                XmlNodeList nodeList2 = SelectNodes("rgm:IntermediatePnts/rgm:IntermediatePnt", namespaceMgr, horizontalNode);
                if (nodeList2 != null)
                {
                    List<DbIntermediatePnt> dbIntermediatePnts = new List<DbIntermediatePnt>();

                    foreach (XmlNode node3 in nodeList2)
                    {
                        DbIntermediatePnt dbMidPnt = new DbIntermediatePnt();
                        Distance cumulativeDist = XmlHelper.GetAttrDistance(node3, "CumulativeDist");
                        // The name is derived from the point's cumulative distance with zero
                        // offset, so it is the station label alone; the coordinate is left empty.
                        dbMidPnt.PointCtrl.PointName = CreatePalingPointName(dbConnection, horizontal, cumulativeDist, 0, brakeList);
                        dbMidPnt.CoordValue = new Coordinate();
                        dbMidPnt.DataSource = DataSource.Design;
                        dbMidPnt.HorizontalID = horizontal.HorizontalID;
                        dbMidPnt.CumulativeDist = cumulativeDist;
                        dbMidPnt.TangentAngle = Angle.DataEmpty;
                        dbIntermediatePnts.Add(dbMidPnt);
                    }

                    if (dbIntermediatePnts != null && dbIntermediatePnts.Count > 0)
                    {
                        DbIntermediatePnt.AddToDB(dbConnection, dbIntermediatePnts);

                        return dbIntermediatePnts;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Builds a station label for a distance and appends R or L with three decimals for a right
        /// or left offset. Example: offset 2.5 appends R2.500, offset -1.25 appends L1.250, and
        /// offset 0 gives the label alone.
        /// </summary>
        private static string CreatePalingPointName(DBConnection dbConnection, DbHorizontal horizontal, Distance cumulativeDist, Distance offset, List<DbBrake> brakeList)
        {
            string palingPointName = null;
            // The label prefix comes from the registry value Project/PrefixNO, with "NO." when it
            // is not set.
            string prefixNo = (string)RegistryMgr.GetValue("Project", "PrefixNO", "NO.");

            NumberPoint numberPoint = new NumberPoint(horizontal, brakeList);
            numberPoint.CalcStationNo(cumulativeDist);

            if (offset > 0)
            {
                palingPointName = numberPoint.ToString(prefixNo) + "R" + string.Format("{0:0.000}", offset);
            }
            else if (offset < 0)
            {
                Distance tmpOffset = (Distance)Math.Abs(offset);
                palingPointName = numberPoint.ToString(prefixNo) + "L" + string.Format("{0:0.000}", tmpOffset);
            }
            else
            {
                palingPointName = numberPoint.ToString(prefixNo);
            }

            return palingPointName;
        }

        /// <summary>
        /// Convert information of each vertical
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="alignmentNode">target node</param>
        /// <param name="alignmentID">current Alignmentt ID from DB</param>
        private static List<DbPVIPnt> ConvertVertical(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode alignmentNode, int alignmentID)
        {
            if (dbConnection != null && alignmentNode != null)
            {
                // An alignment may hold several Vertical elements; each is stored and then gets
                // its own PVI points.
                XmlNodeList nodeList2 = SelectNodes("rgm:Vertical", namespaceMgr, alignmentNode);
                if (nodeList2 != null)
                {
                    List<DbPVIPnt> dbPVIPnts = new List<DbPVIPnt>();

                    foreach (XmlNode node3 in nodeList2)
                    {
                        DbVertical dbVertical = new DbVertical();
                        dbVertical.AlignmentID = alignmentID;
                        dbVertical.Name = XmlHelper.GetAttrString(node3, "Name");
                        dbVertical.CumulativeDist = XmlHelper.GetAttrDistance(node3, "CumulativeDist");
                        dbVertical.Length = XmlHelper.GetAttrDistance(node3, "Length");
                        dbVertical.Note = XmlHelper.GetAttrString(node3, "Note", string.Empty);
                        dbVertical.AddToDB(dbConnection);
                        List<DbPVIPnt> dbPVIPntsTmp = ConvertPVIPnt(dbConnection, namespaceMgr, node3, dbVertical.VerticalID);

                        if (dbPVIPntsTmp != null)
                        {
                            dbPVIPnts.AddRange(dbPVIPntsTmp);
                        }
                    }

                    // Returns the PVIs of all verticals together, an empty list when none had any.
                    return dbPVIPnts;
                }
            }
            return null;
        }

        /// <summary>
        /// Convert data of PVIPnt
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="verticalNode">target node</param>
        /// <param name="verticalID">current Vertical ID from DB</param>
        private static List<DbPVIPnt> ConvertPVIPnt(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode verticalNode, int verticalID)
        {
            if (dbConnection != null && verticalNode != null)
            {
                // PVI values live on the PVI node's first child, not on the PVI itself; a PVI with
                // no child is skipped.
                XmlNodeList nodeList2 = SelectNodes("rgm:PVI", namespaceMgr, verticalNode);
                if (nodeList2 != null)
                {
                    List<DbPVIPnt> dbPVIPnts = new List<DbPVIPnt>(nodeList2.Count);

                    foreach (XmlNode node3 in nodeList2)
                    {
                        DbPVIPnt dbPVIPnt = new DbPVIPnt();
                        dbPVIPnt.VerticalID = verticalID;
                        dbPVIPnt.PVItype = XmlHelper.GetAttrVerticalPviType(node3, "PVIType");

                        XmlNode calcValNode = node3.FirstChild;
                        if (calcValNode != null)
                        {
                            dbPVIPnt.CumulativeDist = XmlHelper.GetAttrDistance(calcValNode, "CumulativeDist");
                            // The child's E attribute is stored as PH.
                            dbPVIPnt.PH = XmlHelper.GetAttrDistance(calcValNode, "E");
                            dbPVIPnt.VCR = XmlHelper.GetAttrDistance(calcValNode, "VCR");
                            dbPVIPnt.VCL = XmlHelper.GetAttrDistance(calcValNode, "VCL");
                            dbPVIPnt.VCLExport = dbPVIPnt.VCL.HasValue;

                            // An intermediate PVI must give VCL or VCR, since a missing VCL is
                            // computed from VCR below.
                            if (dbPVIPnt.PVItype == VerticalPviType.IntermediatePoint)
                            {
                                if (!dbPVIPnt.VCL.HasValue)
                                {
                                    if (!dbPVIPnt.VCR.HasValue)
                                    {
                                        throw (new XmlException("PVIPnt : VCL and VCR are undefined."));
                                    }
                                }
                            }
                            dbPVIPnts.Add(dbPVIPnt);
                        }
                    }
                    if (dbPVIPnts != null && dbPVIPnts.Count > 0)
                    {
                        // Sorted by cumulative distance so each interior point's neighbours are
                        // the adjacent PVIs along the profile.
                        dbPVIPnts.Sort(DbPVIPnt.CompareByCumulativeDist);

                        dbPVIPnts.Sort(DbPVIPnt.CompareByCumulativeDist);

                        // Calcurate VCL
                        for (int i = 1; i < dbPVIPnts.Count - 1; i++)
                        {
                            // Only interior points get a computed VCL; the loop bounds skip the
                            // first and last.
                            if (!dbPVIPnts[i].VCL.HasValue)
                            {
                                // Grades before and after the point, then VCL = |2·VCR·(g2 −
                                // g1)/2| = |VCR·(g2 − g1)|. Example: PH 10, 12, 11 at distances 0,
                                // 100, 200 give g1 = 0.02 and g2 = −0.01; with VCR 1000, VCL = 30.
                                double inclinePre = (dbPVIPnts[i].PH - dbPVIPnts[i - 1].PH) / (dbPVIPnts[i].CumulativeDist - dbPVIPnts[i - 1].CumulativeDist);
                                double inclineNex = (dbPVIPnts[i + 1].PH - dbPVIPnts[i].PH) / (dbPVIPnts[i + 1].CumulativeDist - dbPVIPnts[i].CumulativeDist);
                                dbPVIPnts[i].VCL = (Distance)Math.Abs((Distance)2 * dbPVIPnts[i].VCR * (Distance)(inclineNex - inclinePre) / (Distance)2);
                            }
                        }

                        DbPVIPnt.AddToDB(dbConnection, dbPVIPnts);

                        return dbPVIPnts;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Convert data of XSecion
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="xPath">xml tag</param>
        /// <param name="schemaInfo">schema info</param>
        public static void ConvertXSections(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, string xPath, uint schemaInfo)
        {
            if (dbConnection != null && xmlDoc != null)
            {
                // The path selects every XSections element; each one becomes an independent set
                // with its own cache.
                XmlNodeList nodeList1 = SelectNodes(xPath, namespaceMgr, xmlDoc);
                    
                // Reference points are converted once, before any set, so every set can link its
                // sections to them through targetPntID.
                List<DbXSectionRefPnt> listRefPnt = ConvertPnt(dbConnection, namespaceMgr, xmlDoc);

                foreach (XmlNode node in nodeList1)
                {
                    /// Convert data of XSections
                    DbXSections xSections = ConvertXSections(dbConnection, node);

                    // ConvertXSections(dbConnection, node) returns null only for null inputs; a
                    // refAlign or refVertical that cannot be resolved throws instead.
                    if (xSections != null)
                    {
                        ConvertXSectionModule(dbConnection, namespaceMgr, node, xSections, listRefPnt, schemaInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Convert data of XSection module
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="xSectionsNode">target node</param>
        /// <param name="xSections">current xsections instance</param>
        /// <param name="listRefPnt">xsectionrefpnt list</param>
        /// <param name="schemaInfo">schema info</param>
        private static void ConvertXSectionModule(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode xSectionsNode, DbXSections xSections, List<DbXSectionRefPnt> listRefPnt, uint schemaInfo)
        {
            if (dbConnection != null && xSectionsNode != null && xSections != null)
            {
                // The horizontal and brakes are fetched with the set's AlignmentID, relying on the
                // horizontal sharing its alignment's ID; they turn each section's distance into a
                // station number.
                DbHorizontal horizontal = DbHorizontal.SearchDB(dbConnection, xSections.AlignmentID);
                List<DbBrake> brakeList = DbBrake.GetBrakeListFromDB(dbConnection, xSections.AlignmentID);
                // A fresh cache per set, so template keys, section types and merged sections are
                // shared only within one XSections element.
                XSectionListData listData = new XSectionListData();

                SchemaType schemaType;
                uint version = 0;
				GetSchemaInfo(schemaInfo, out schemaType, out version);

                // Control entries are gathered before any section is converted, because composed
                // points set their Controled flag as they are created.
                if (schemaType == SchemaType.TSFormControlData)
                {
                    List<ComposedPntControl> listCmpPntCtrl = AnalyzeFormCtrlTargetPnt(namespaceMgr, xSectionsNode, version);
                    listData.AddRange(listCmpPntCtrl);
                }

                // The attribute pre-pass reads every XSection of the set up front, because a build
                // form's Begin, End and Change flags depend on its neighbours along the alignment.
                List<BuildFormAnalyzeData> listBuildFormAnalyzeData = AnalyzeBuildFormAttributes(namespaceMgr, xSectionsNode, schemaInfo);
                listData.AddRange(listBuildFormAnalyzeData);

                XmlNode beforeNode = null;
                Distance beforeCumulDist = Distance.DataEmpty;
                foreach (XmlNode node in xSectionsNode.ChildNodes)
                {
                    Distance cumulativeDist = XmlHelper.GetAttrDistance(node, "cumulativeDist");
                    NumberPoint numberPoint = new NumberPoint(horizontal, brakeList);
                    numberPoint.CalcStationNo(cumulativeDist);
                    // Sections at a whole station (AddDist 0) are marked NumberStake and others
                    // PlusStake; all are DesignedData.
                    int attributes = XSectAttributesT.DesignedData | (numberPoint.AddDist == 0 ? XSectAttributesT.NumberStake : XSectAttributesT.PlusStake);
                    // A section-change section at a new distance is held back and converted after
                    // the next section, with that section's distance and attributes, so
                    // ConvertXSection merges it into the section stored there. Example: sections
                    // at 100, 150 (xSectChg) and 150 are stored as 100, the second 150, then the
                    // held one at 150.
                    if (XmlHelper.GetAttrBool(node, "xSectChg") == true && beforeCumulDist.HasValue
                        && cumulativeDist != beforeCumulDist)
                    {
                        beforeNode = node;
                    }
                    // Convert data of BuildForm
                    else
                    {
                        ConvertXSectionBuildForm(dbConnection, namespaceMgr, node, xSections.XSectionsID, cumulativeDist, attributes, listRefPnt, schemaInfo, ref listData);
                        if (beforeNode != null)
                        {
                            ConvertXSectionBuildForm(dbConnection, namespaceMgr, beforeNode, xSections.XSectionsID, cumulativeDist, attributes, listRefPnt, schemaInfo, ref listData);

                            beforeNode = null;
                        }
                    }
                    // Remembered so the next child can tell whether its distance differs from this
                    // one.
                    beforeCumulDist = cumulativeDist;
                }

                // For TS versions above 300, targets are listed once per set and converted after
                // every build form and composed point exists; older versions convert them per
                // build form in ConvertBuildFormModule.
                if (schemaType == SchemaType.TSFormControlData && version > 300)
                {
                    ConvertFormCtrlTarget_V40(dbConnection, namespaceMgr, xSectionsNode, xSections.XSectionsID, listData.ListXSection, listData.ListComposedPnt);
                }
                listData.Clear();
            }
        }

        /// <summary>
        /// Stores or merges one section at the given distance, then converts its build forms;
        /// returns null when the distance has no value, which also skips children without a
        /// cumulativeDist.
        /// </summary>
        private static DbXSection ConvertXSectionBuildForm(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode xSectNode, int xSectionsID
            , Distance cumulativeDist, int attributes, List<DbXSectionRefPnt> listRefPnt, uint schemaInfo, ref XSectionListData listData)
        {
            if (dbConnection != null && xSectNode != null && cumulativeDist.HasValue)
            {
                DbXSection xSection = ConvertXSection(dbConnection, xSectNode, xSectionsID, cumulativeDist, attributes, listRefPnt, listData.ListXSection);
				if(xSection != null)
				{
                    // Cached before its build forms are converted; ConvertXSection searches this
                    // list to merge a later section at the same distance.
                    listData.Add(xSection);
					ConvertBuildFormModule(dbConnection, namespaceMgr, xSectNode, xSection, schemaInfo, ref listData);
					return xSection;
				}
            }
			return null;
        }

        /// <summary>
        /// Converts each child of one XSection node. ExistingBuildForm children go to their own
        /// table; every other child is handled as a build form with template, section type,
        /// composed points and, below version 300, form-control targets.
        /// </summary>
        private static bool ConvertBuildFormModule(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode xSectNode, DbXSection xSection, uint schemaInfo, ref XSectionListData listData)
        {
            if (dbConnection != null && xSectNode != null && xSection != null)
            {
                SchemaType schemaType;
                uint version = 0;
                GetSchemaInfo(schemaInfo, out schemaType, out version);

                // Child order decides the order in which build forms and their points are stored.
                foreach (XmlNode node in xSectNode.ChildNodes)
                {
                    // Data of BuildForm
                    if (node.Name.Contains("ExistingBuildForm"))
                    {
                        ConvertExistingBuildForm(dbConnection, namespaceMgr, node, xSection);
                    }
                    else
                    {
                        // add buildformtempalte
                        DbBuildFormTemplate buildTemplate = ConvertBuildFormTemplate(dbConnection, namespaceMgr, node, xSection.XSectionsID, schemaInfo, ref listData);

                        // The template is found or created just before this, because the build
                        // form and its composed points refer to its template points.
                        DbXSectType xSectType = ConvertXSectType(dbConnection, node, xSection, listData.ListXSectType);
                        listData.Add(xSectType);

                        // add buildform
                        DbBuildForm dbBuildForm = ConvertBuildForm(dbConnection, namespaceMgr, node, xSection, buildTemplate, xSectType, listData.ListBuildFormAnalyzeData, schemaInfo);
                        // Cached so the same build form can be found again when measure points or
                        // targets are linked later.
                        listData.Add(dbBuildForm);

                        if (dbBuildForm != null)
                        {
                            // Data of ComposedPnt
                            List<DbComposedPnt> dbComposedPnts = ConvertComposedPnt(dbConnection, namespaceMgr, dbBuildForm, node, listData.ListTemplatePnt, xSection.CumulativeDist, listData.ListComposedPntControl, schemaInfo);
                            // Composed points were matched to template points held in the cache,
                            // and the section's distance was used to look up control entries.
                            listData.AddRange(dbComposedPnts);

                            // Below version 300 targets belong to each build form: TS reads them
                            // from FormCtrlTarget children, GT gets one target per adjacent pair
                            // of composed points.
                            if(version < 300)
                            {
                                // Data of FormCtrlTarget
                                if (schemaType == SchemaType.TSFormControlData)
                                {
                                    ConvertFormCtrlTarget_V20(dbConnection, namespaceMgr, node, dbBuildForm, dbComposedPnts);
                                }
                                else
                                {
                                    ConvertFormCtrlTarget(dbConnection, dbBuildForm, dbComposedPnts);
                                }
                            }
                        }
                    }
                }
                return  true;
            }
            return false;
        }

        /// <summary>
        /// Convert data of XSections
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xSectionsNode">target node</param>
        private static DbXSections ConvertXSections(DBConnection dbConnection, XmlNode xSectionsNode)
        {
            // Resolves the set's alignment by refAlign name and, when given, its vertical by
            // refVertical within that alignment; the first match by name wins.
            if (dbConnection != null && xSectionsNode != null)
            {
                /// Select Alignment from data
                DbAlignment dbAlignment = null;
                DbVertical dbVertical = null;

                /// Get refAlign from XML
                string refAlign = XmlHelper.GetAttrString(xSectionsNode, "refAlign");
                if (!string.IsNullOrEmpty(refAlign))
                {

                    List<DbAlignment> dbAlignTemp = DbAlignment.SearchDbByName(dbConnection, refAlign);
                    if (dbAlignTemp != null && dbAlignTemp.Count > 0)
                    {
                        dbAlignment = dbAlignTemp[0];
                    }
                    else
                    {
                        throw (new XmlException("XSections No refAlign."));
                    }
                }

                /// Get refVertical from XML
                string refVer = XmlHelper.GetAttrString(xSectionsNode, "refVertical");
                if (!string.IsNullOrEmpty(refVer) && dbAlignment != null)
                {

                    List<DbVertical> verList = DbVertical.SearchDbByName(dbConnection, dbAlignment.AlignmentID, refVer);
                    if (verList != null && verList.Count > 0)
                    {
                        dbVertical = verList[0];
                    }
                    else
                    {
                        throw (new XmlException("XSections No refVertical."));
                    }
                }
                // A vertical belonging to an alignment other than the refAlign one is rejected.
                if (dbAlignment != null && dbVertical != null && dbAlignment.AlignmentID != dbVertical.AlignmentID)
                {
                    throw (new XmlException("XSections Illegal refAlign."));
                }

                /// XSections->alignment
                DbXSections xSections = new DbXSections();
				// refAlign must resolve; otherwise dbAlignment stays null and reading its ID fails.
				// Without refVertical the set has no vertical.
				xSections.AlignmentID = dbAlignment.AlignmentID;
                // alignment and projectPhase are plain attributes of the XSections element.
                xSections.AlignmentValid = XmlHelper.GetAttrBool(xSectionsNode, "alignment");
				xSections.ProjectPhase = XmlHelper.GetAttrString(xSectionsNode, "projectPhase", string.Empty);
				xSections.VerticalID = dbVertical != null ? (int?)dbVertical.VerticalID : null;
                xSections.AddToDB(dbConnection);

                 return xSections;
            }
            return null;
        }

        /// <summary>
        /// Convert data of XSection.
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xSectNode">target node</param>
        /// <param name="xSectionsID">current XSections ID from DbXSections</param>
        /// <param name="cumulativeDist">cumulativeDist in DbXSection</param>
        /// <param name="attributes">XSection Attributes</param>
        /// <param name="listRefPnt">xsectionrefpnt list</param>
        private static DbXSection ConvertXSection(DBConnection dbConnection, XmlNode xSectNode, int xSectionsID
            , Distance cumulativeDist, int attributes, List<DbXSectionRefPnt> listRefPnt, List<DbXSection> listXSection)
        {
            if (dbConnection != null && xSectNode != null && cumulativeDist.HasValue)
            {
                // A section already cached at the same distance, within
                // EquivalenceRangeOfCumulativeDist, and in the same set is updated instead of
                // duplicated; its second-record fields take the new node's values.
                DbXSection dbXSection = DbXSection_SearchDbByCumulativeDist(listXSection, xSectionsID, cumulativeDist);
                if (dbXSection != null)
                {
                    bool xSectChg = XmlHelper.GetAttrBool(xSectNode, "xSectChg");
                    bool controlSect = XmlHelper.GetAttrBool(xSectNode, "controlSect");

                    if (xSectChg == true)
                    {
                        // XSectChg2 records which records carried the flag: 1 when only the first
                        // did, 2 when only the second, 3 when both. Example: a plain section later
                        // merged with an xSectChg one gets 2.
                        dbXSection.XSectChg2 = dbXSection.XSectChg == true ? 3 : 2;
                        dbXSection.XSectChg = true;
                    }

                    if (controlSect == true)
                    {
                        // ControlSect2 follows the same 1, 2, 3 scheme for controlSect.
                        dbXSection.ControlSect2 = dbXSection.ControlSect == true ? 3 : 2;
                        dbXSection.ControlSect = true;
                    }

                    dbXSection.XSectionName2 = XmlHelper.GetAttrString(xSectNode, "name", string.Empty);
                    dbXSection.DirectionAngle2 = XmlHelper.GetAttrAngle(xSectNode, "directionAngle", null);

                    // The second record's target reference point is linked both ways: the section
                    // stores the point's ID and the point gets this section's ID.
                    string targetPnt = XmlHelper.GetAttrString(xSectNode, "targetPntID");
                    if (!string.IsNullOrEmpty(targetPnt))
                    {
                        List<DbXSectionRefPnt> listTemp = DbXSectionRefPnt_SearchDbByName(listRefPnt, targetPnt);
                        if (listTemp != null && listTemp.Count > 0)
                        {
                            DbXSectionRefPnt dbPoint = listTemp[0];
                            dbXSection.TargetPntID2 = dbPoint.XSectionRefPntID;

                            dbPoint.XSectionID = dbXSection.XSectionID;
                            dbPoint.UpdateToDB(dbConnection);
                        }
                    }
                    dbXSection.UpdateToDB(dbConnection);
                }
                else
                {
                    // No section at this distance yet: a new one is created with the first-record
                    // fields.
                    dbXSection = new DbXSection();
                    dbXSection.XSectionsID = xSectionsID;
                    dbXSection.CumulativeDist = cumulativeDist;
                    dbXSection.XSectChg = XmlHelper.GetAttrBool(xSectNode, "xSectChg");
                    dbXSection.ControlSect = XmlHelper.GetAttrBool(xSectNode, "controlSect");
                    dbXSection.XSectionName = XmlHelper.GetAttrString(xSectNode, "name", string.Empty);
                    dbXSection.DirectionAngle = XmlHelper.GetAttrAngle(xSectNode, "directionAngle", null);
                    dbXSection.Attributes = attributes;
                    // Starts with no target; set below only when targetPntID names a known
                    // reference point.
                    dbXSection.TargetPntID = null;

                    List<DbXSectionRefPnt> listTemp = null;
                    string targetPnt = XmlHelper.GetAttrString(xSectNode, "targetPntID");
                    if (!string.IsNullOrEmpty(targetPnt))
                    {
                        listTemp = DbXSectionRefPnt_SearchDbByName(listRefPnt, targetPnt);
                        if (listTemp != null && listTemp.Count > 0)
                        {
                            DbXSectionRefPnt dbPoint = listTemp[0];
                            dbXSection.TargetPntID = dbPoint.XSectionRefPntID;
                        }
                    }
                    if (dbXSection.XSectChg == true)
                    {
                        dbXSection.XSectChg2 = 1;
                    }
                    if (dbXSection.ControlSect == true)
                    {
                        dbXSection.ControlSect2 = 1;
                    }

                    // The reference point is updated after the section is stored, since it records
                    // the section's XSectionID.
                    dbXSection.AddToDB(dbConnection);

                    if (listTemp != null && listTemp.Count > 0)
                    {
                        DbXSectionRefPnt dbPoint = listTemp[0];
                        dbPoint.XSectionID = dbXSection.XSectionID;
                        dbPoint.UpdateToDB(dbConnection);
                    }
                }
                return dbXSection;
            }
            return null;
        }

        /// <summary>
        /// DbXSection search by cumulativedist
        /// </summary>
        private static DbXSection DbXSection_SearchDbByCumulativeDist(List<DbXSection> listXSection, int xSectionsID, Distance cumulativeDist)
        {
            // First section of the given set whose distance is within tolerance; null when the
            // list is null or nothing matches.
            if (listXSection != null)
            {
                return listXSection.Find(
                    delegate (DbXSection input)
                    {
                        return (CompareCumulativeDist(input.CumulativeDist, cumulativeDist) == 0 && input.XSectionsID == xSectionsID);
                    });
            }
            return null;
        }

        /// <summary>
        /// CumulativeDist search
        /// </summary>
        private static int CompareCumulativeDist(Distance input, Distance inputBase)
        {
            // Zero when inputBase lies in [input − 0.00001, input + 0.00001); otherwise 1 when
            // inputBase is larger and −1 when smaller. Example: input 100.0 with base 100.000005
            // gives 0, base 100.00002 gives 1, base 99.9 gives −1.
            if ((input - EquivalenceRangeOfCumulativeDist) <= inputBase && inputBase < input + EquivalenceRangeOfCumulativeDist)
            {
                return 0;
            }
            else if ((inputBase - input) > 0)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// DbXSectionRefPntsearch by pointname
        /// </summary>
        private static List<DbXSectionRefPnt> DbXSectionRefPnt_SearchDbByName(List<DbXSectionRefPnt> listRefPnt, string pointName)
        {
            // Exact name match, all matches returned; callers use the first.
            if (listRefPnt != null && !String.IsNullOrEmpty(pointName))
            {
                return listRefPnt.FindAll(
                    delegate(DbXSectionRefPnt input)
                    {
                        return (input.PointCtrl.PointName == pointName);
                    }
                );
            }
            return null;
        }

        /// <summary>
        /// Convert data of BuildFormTemplate
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="buildFormNode">target node</param>
        /// <param name="xSectionsID">DbXSections PK</param>
        private static DbBuildFormTemplate ConvertBuildFormTemplate(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode buildFormNode, int xSectionsID, uint schemaInfo, ref XSectionListData listData)
        {
            // A build form with no name gets no template and null is returned; ConvertBuildForm
            // then stores the build form with a null template.
            string key = XmlHelper.GetAttrString(buildFormNode, "name");
            if (!string.IsNullOrEmpty(key))
            {
                // The ComposedPnt children are the template's points, and the key built from them
                // decides whether an existing template of this set can be reused.
                XmlNodeList nodeList2 = SelectNodes("tsf:ComposedPnt", namespaceMgr, buildFormNode);

                if (nodeList2 != null)
                {
                    // Two build forms share a template when their name, series point codes and,
                    // for TS, type attributes concatenate to the same key.
                    key = GetDbBuildFormTemplateKeyName(namespaceMgr, buildFormNode, schemaInfo);

                    {
                        DbBuildFormTemplate buildTemplate = listData.DbBuildFormTemplate_Search(key);
                        if (buildTemplate != null)
                        {
                            // Reused template: no new rows, and its template points are already in
                            // the cache.
                            return buildTemplate;
                        }
                    }

                    // Add Data of BuildFormTemplate
                    DbBuildFormTemplate dbBuildFormTemp = new DbBuildFormTemplate();
                    dbBuildFormTemp.XSectionsID = xSectionsID;
                    dbBuildFormTemp.Name = XmlHelper.GetAttrString(buildFormNode, "name");
					// Stored before its points, which carry its TemplateID.
					dbBuildFormTemp.AddToDB(dbConnection);

                    List<DbTemplatePnt> list = ComvertTemplatePnt(dbConnection, dbBuildFormTemp, nodeList2);

                    // add listdata
                    listData.Add(key, dbBuildFormTemp, list);

                    // The new template and its points are now in the cache under the key, so a
                    // later build form with the same key reuses them.
                    return dbBuildFormTemp;
                }
            }
            return null;
        }

        /// <summary>
        /// Get key name of buildformtemplate
        /// </summary>
        /// <param name="namespaceMgr">xmlnamespace</param>
        /// <param name="buildFormNode">target node</param>
        /// <param name="schemaInfo">schema info</param>
        /// <returns>key name</returns>
        private static string GetDbBuildFormTemplateKeyName(XmlNamespaceManager namespaceMgr, XmlNode buildFormNode, uint schemaInfo)
        {
            // Builds the key by concatenating, without separators, the build form name and each
            // series point's code; TS adds each point's componentType, slopeType and dataType and
            // finally the build form's xSectType. Example: name A with codes C and L1 gives ACL1
            // in GT, and ACL1Fill in TS with xSectType Fill and no point attributes.
            if (buildFormNode != null)
            {
                SchemaType schemaType;
                uint version = 0;
                GetSchemaInfo(schemaInfo, out schemaType, out version);

                /* get buildform composedpnt list */
                string key = XmlHelper.GetAttrString(buildFormNode, "name");
                XmlNodeList composeList = SelectNodes("tsf:ComposedPnt", namespaceMgr, buildFormNode);
                if (composeList != null)
                {
                    foreach (XmlNode composeNode in composeList)
                    {
                        // Points with seriesPnt false (the default is true) are left out, matching
                        // ComvertTemplatePnt, which builds template points only from series
                        // points.
                        if (XmlHelper.GetAttrBool(composeNode, "seriesPnt", true) == true)
                        {
                            key += XmlHelper.GetAttrString(composeNode, "code");

                            if (schemaType == SchemaType.TSFormControlData)
                            {
                                /* get composedpnt attribute */
                                GetAttrStringAddString(composeNode, "componentType", ref key);
                                GetAttrStringAddString(composeNode, "slopeType", ref key);
                                GetAttrStringAddString(composeNode, "dataType", ref key);
                            }
                        }
                    }

                    // xSectType is appended once, after all points, so it ends the key.
                    if (schemaType == SchemaType.TSFormControlData)
                    {
                        GetAttrStringAddString(buildFormNode, "xSectType", ref key);
                    }
                    return key;
                }
            }
            // Empty for a null node.
            return string.Empty;
        }


        /// <summary>
        /// Get attribute of string and add to string
        /// </summary>
        /// <param name="node">XmlNode</param>
        /// <param name="input">attribute</param>
        /// <param name="key">string to add to</param>
        /// <returns>
        /// attribute read : true
        /// failure without add : false
        /// </returns>
        private static bool GetAttrStringAddString(XmlNode node, string input, ref string key)
        {
            // Appends the attribute only when present and non-empty; returns true whenever node
            // and name are given, whether or not anything was appended.
            if (node != null && !string.IsNullOrEmpty(input))
            {
                string nodeValue = XmlHelper.GetAttrString(node, input);
                if (!string.IsNullOrEmpty(nodeValue))
                {
                    key = key + nodeValue;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Convert data of BuildForm
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="buildFormNode">target node</param>
        /// <param name="xSection">current XSection data</param>
        /// <param name="template">current BuildFormTemplate data</param>
        /// <param name="listBuildFormAnalyzeData">analyzed data</param>
        private static DbBuildForm ConvertBuildForm(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode buildFormNode, DbXSection xSection
            , DbBuildFormTemplate template, DbXSectType xSectType, List<BuildFormAnalyzeData> listBuildFormAnalyzeData, uint schemaInfo)
        {
            // The build form points at its template, possibly null, and its section type, with ID
            // 0 when there is none; its flags come from the pre-pass results.
            if (dbConnection != null && xSection != null)
            {
                DbBuildForm dbBuildForm = new DbBuildForm();
                dbBuildForm.XSectionID = xSection.XSectionID;
                dbBuildForm.Template = template;
                dbBuildForm.XSectTypeID = xSectType == null ? 0 : xSectType.XSectTypeID;
                dbBuildForm.Attributes = SearchAttributes(namespaceMgr, buildFormNode, xSection, listBuildFormAnalyzeData, schemaInfo);
                dbBuildForm.AddToDB(dbConnection);

                return dbBuildForm;
            }
            return null;
        }

        /// <summary>
        /// Looks up the pre-computed flags for this build form: the analysis entry at the section's
        /// distance, then an item with the same template key, name and section-change flag. Returns
        /// 0 when nothing matches.
        /// </summary>
        private static int SearchAttributes(XmlNamespaceManager namespaceMgr, XmlNode buildFormNode, DbXSection xSection
            , List<BuildFormAnalyzeData> listBuildFormAnalyzeData, uint schemaInfo)
        {
            if (buildFormNode != null && xSection != null && listBuildFormAnalyzeData != null)
            {
                SchemaType schemaType;
                uint version = 0;

                GetSchemaInfo(schemaInfo, out schemaType, out version);

                string buildFormName = XmlHelper.GetAttrString(buildFormNode, "name");
                string key = GetDbBuildFormTemplateKeyName(namespaceMgr, buildFormNode, schemaInfo);

                BuildFormAnalyzeData data = SearchByCumulativeDist(listBuildFormAnalyzeData, xSection.CumulativeDist);
                if (data != null)
                {
                    List<BuildFormAnalyzeItem> listResult;
                    listResult = data.ListBuildForm.FindAll(
                        delegate (BuildFormAnalyzeItem input)
                        {
                            return (input.BuildFormKey == key && input.BuildFormName == buildFormName && input.XSectChg == xSection.XSectChg);
                        });

                    if (listResult != null && listResult.Count > 0)
                    {
                        // GT: at the first analysed distance the result is 0; at later distances
                        // an item flagged Begin on a section that is not a section change is
                        // reported as Change.
                        if (schemaType == SchemaType.GTFormControlData)
                        {
                            if (xSection.CumulativeDist != listBuildFormAnalyzeData[0].CumulativeDist)
                            {
                                if (((listResult[0].Attributes & BuildFormAttributesT.Begin) > 0) && (xSection.XSectChg == false))
                                {
                                    return BuildFormAttributesT.Change;
                                }

                                return listResult[0].Attributes;
                            }
                        }
                        else
                        {
                            // TS: the first matching item's flags as computed by the pre-pass.
                            return listResult[0].Attributes;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Section types are shared by name within the set: a name already in the cache is reused,
        /// otherwise a new type is stored. A missing xSectType gives the empty name, which is
        /// shared the same way.
        /// </summary>
        private static DbXSectType ConvertXSectType(DBConnection dbConnection, XmlNode buildFormNode, DbXSection xSection
            , List<DbXSectType> listXSectType)
        {
            if (dbConnection != null && buildFormNode != null && xSection != null && listXSectType != null )
            {
                DbXSectType dbXSectType = null;
                string key = XmlHelper.GetAttrString(buildFormNode, "xSectType", string.Empty);

                // Exact name comparison, so types differing only in case are stored separately.
                dbXSectType = DbXSectType_SearchByName(listXSectType, key);
                if (dbXSectType == null)
                {
                    dbXSectType = new DbXSectType();
                    dbXSectType.Name = key;
                    dbXSectType.XSectionsID = xSection.XSectionsID;

                    dbXSectType.AddToDB(dbConnection);
                }
                
                return dbXSectType;
            }
            return null;
        }

        /// <summary>
        /// DbXSectType search by name
        /// </summary>
        private static DbXSectType DbXSectType_SearchByName(List<DbXSectType> xSectTypelist, string xSectTypeName)
        {
            if (xSectTypelist != null && xSectTypeName != null)
            {
                return xSectTypelist.Find(
                    delegate(DbXSectType xsectT)
                    {
                        return (xsectT.Name == xSectTypeName);
                    }
                );
            }
            return null;
        }

        /// <summary>
        /// Convert data of TemplatePnt
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="template">current BuildFormTemplate Data</param>
        /// <param name="nodeList">compse point node list</param>
        private static List<DbTemplatePnt> ComvertTemplatePnt(DBConnection dbConnection, DbBuildFormTemplate template, XmlNodeList nodeList)
        {
            // Template points are numbered per side in document order: Center gets 0, each Left
            // point the next left number from 1, each Right point the next right number from 1.
            // Example: C, L, L, R gives Center 0, Left 1, Left 2, Right 1.
            if (dbConnection != null && template != null && nodeList != null)
            {
                List<DbTemplatePnt> dbTmpPnts = new List<DbTemplatePnt>();
                int leftNumber = 0;
                int rightNumber = 0;

				foreach (XmlNode composedPnt in nodeList)
                {
					// Non-series points get no template point and do not advance the side
					// counters.
					if( XmlHelper.GetAttrBool(composedPnt,"seriesPnt", true) == true)
					{
						DbTemplatePnt dbTmpPnt = new DbTemplatePnt();
						dbTmpPnt.CPCode = XmlHelper.GetAttrString(composedPnt, "code");
						dbTmpPnt.TemplateID = template.TemplateID;
						/* If data of location is illegal, throw error */
						LocationType locationType = XmlHelper.GetAttrLocationType(composedPnt, "location");
						switch (locationType)
						{
							case LocationType.Center:
								dbTmpPnt.LocationType = locationType;
								dbTmpPnt.LocationNumber = 0;
								break;

							case LocationType.Left:
								dbTmpPnt.LocationType = locationType;
								leftNumber = leftNumber + 1;
								dbTmpPnt.LocationNumber = leftNumber;
								break;

							case LocationType.Right:
								dbTmpPnt.LocationType = locationType;
								rightNumber = rightNumber + 1;
								dbTmpPnt.LocationNumber = rightNumber;
								break;

							// A location other than Center, Left or Right stops the conversion.
							default:
								// breaks
								throw (new XmlException("Illegal location."));
						}
						ComponentType componentType = XmlHelper.GetAttrComponentType(composedPnt, "componentType");
						// componentType is optional; Invalid leaves the template point's default.
						if (componentType != ComponentType.Invalid)
						{
							dbTmpPnt.ComponentType = componentType;
						}
						dbTmpPnts.Add(dbTmpPnt);
					}
				}
				// Written as one batch; null when the template has no series points.
				if (dbTmpPnts != null && dbTmpPnts.Count > 0)
				{
					DbTemplatePnt.AddToDB(dbConnection, dbTmpPnts);

					return dbTmpPnts;
				}
            }
            return null;
        }

        /// <summary>
        /// Convert data of Composedpnt
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="buildForm">current buildform instance</param>
        /// <param name="buildFormNode">target node</param>
        /// <param name="listTemplatePnt">List of current TemplatePnt</param>
        /// <param name="cumulativeDist">cumulativeDist</param>
        /// <param name="listCmpPntCtrl">ComposedPntControl list</param>
        /// <param name="schemaInfo">schema info</param>
        private static List<DbComposedPnt> ConvertComposedPnt(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, DbBuildForm buildForm
            , XmlNode buildFormNode, List<DbTemplatePnt> listTemplatePnt, Distance cumulativeDist, List<ComposedPntControl> listCmpPntCtrl, uint schemaInfo)
        {
            // The center is converted first because side points take their running offset and
            // height from it; without a center no points are stored.
            if (dbConnection != null && buildForm != null && buildFormNode != null && listTemplatePnt != null)
            {
                List<DbComposedPnt> dbCmpPnts = new List<DbComposedPnt>();

                DbComposedPnt dbCenterPnt = ConvertComposedPntCenter(dbConnection, namespaceMgr, buildForm, buildFormNode, listTemplatePnt, cumulativeDist, listCmpPntCtrl, schemaInfo);
                if (dbCenterPnt != null)
                {
                    dbCmpPnts.Add(dbCenterPnt);

                    // Get composedpnt from xml left
                    List<DbComposedPnt> dbleftPnts = ConvertComposedPntMain(dbConnection, namespaceMgr, buildForm, buildFormNode,dbCenterPnt, listTemplatePnt
                        , LocationType.Left, cumulativeDist , listCmpPntCtrl, schemaInfo);

                    // Get composedpnt from  xml right
                    List<DbComposedPnt> dbRightPnts = ConvertComposedPntMain(dbConnection, namespaceMgr, buildForm, buildFormNode,dbCenterPnt, listTemplatePnt
                        , LocationType.Right, cumulativeDist, listCmpPntCtrl, schemaInfo);
                    if (dbleftPnts != null)
                    {
                        dbCmpPnts.AddRange(dbleftPnts);
                    }
                    if (dbRightPnts != null)
                    {
                        dbCmpPnts.AddRange(dbRightPnts);
                    }
                    if (dbCmpPnts != null && dbCmpPnts.Count > 0)
                    {
                        // Center, left and right points are written in one batch, in that order.
                        DbComposedPnt.AddToDB(dbConnection, dbCmpPnts);

                        return dbCmpPnts;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Convert data of ComposedPnt Center
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="buildForm">current buildform instanc</param>
        /// <param name="buildFormNode">target node</param>
        /// <param name="listTemplatePnt">List of current TemplatePnt</param>
        /// <param name="cumulativeDist">cumulativeDist</param>
        /// <param name="listCmpPntCtrl">ComposedPntControl list</param>
        /// <param name="schemaInfo">schema info</param>
        private static DbComposedPnt ConvertComposedPntCenter(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, DbBuildForm buildForm
            , XmlNode buildFormNode, List<DbTemplatePnt> listTemplatePnt, Distance cumulativeDist, List<ComposedPntControl> listCmpPntCtrl, uint schemaInfo)
        {
            if (dbConnection != null && buildForm != null && buildFormNode != null)
            {
                // The center is the ComposedPnt whose location attribute is Center.
                XmlNode xmlComposedPnt = SelectSingleNode("tsf:ComposedPnt[@location = 'Center']", namespaceMgr, buildFormNode);
                bool seriesPnt = XmlHelper.GetAttrBool(xmlComposedPnt, "seriesPnt", true);
                DbComposedPnt composedPnt = new DbComposedPnt();
                composedPnt.BuildFormID = buildForm.BuildFormID;

                // A series center links to the template's center point; a non-series center gets
                // its own cross point record with inner number 0.
                if (seriesPnt == true)
                {
                    composedPnt.TemplatePnt = DbTemplatePnt_GetCenterTemplatePntFromDB(listTemplatePnt, buildForm.TemplateID);
                }
                else
                {
                    DbCrossPnt dbCrossPnt = new DbCrossPnt();
                    dbCrossPnt.LocationType = LocationType.Center;
                    dbCrossPnt.InnerPntNumber = 0;
                    dbCrossPnt.CPCode = XmlHelper.GetAttrString(xmlComposedPnt, "code");
                    dbCrossPnt.AddToDB(dbConnection);
                    composedPnt.CrossPnt = dbCrossPnt;
                }

                composedPnt.Existence = XmlHelper.GetAttrBool(xmlComposedPnt, "existence");
                // Defaults to Center; a valid dataType overrides it.
                composedPnt.SlopeType = SlopeType.Center;
                SlopeType slopeType = XmlHelper.GetAttrSlopeType(xmlComposedPnt, "dataType");
                if (slopeType != SlopeType.Invalid)
                {
                    composedPnt.SlopeType = slopeType;
                }
                // Inner text must be exactly two space-separated values, offset then height.
                // Example: "0.000 25.310" gives CLOffset 0 and H 25.31.
                string[] tmpSplit = xmlComposedPnt.InnerText.Split(' ');
                if (tmpSplit == null || tmpSplit.Length != 2)
                {
                    throw (new XmlException("ComposedPnt Illegal ComposedPnt Center"));
                }
                composedPnt.CLOffset = Distance.Parse(tmpSplit[0]);
                composedPnt.H = Distance.Parse(tmpSplit[1]);

                string cpName = XmlHelper.GetAttrString(xmlComposedPnt, "code");

                // In TS a point is controlled only when a control entry names it at this distance
                // and build form; in GT every point is controlled.
                if(GetSchemaType(schemaInfo) == SchemaType.TSFormControlData)
                {
                    if (ComposedPntControl_SearchByData(listCmpPntCtrl, cumulativeDist
                        , buildForm.Name, cpName) == true)
                    {
                        composedPnt.Controled = true;
                    }
                }
                else
                {
                    composedPnt.Controled = true;
                }

                return composedPnt;
            }
            return null;
        }

        /// <summary>
        /// Get center templatepnt
        /// </summary>
        /// <param name="listTemplatePnt">input data</param>
        /// <param name="templateID">template id</param>
        /// <returns>
        /// Get success : DbTemplatePnt
        /// failure     : null</returns>
        private static DbTemplatePnt DbTemplatePnt_GetCenterTemplatePntFromDB(List<DbTemplatePnt> listTemplatePnt, int templateID)
        {
            // First center point among the template's points in the cache.
            if (listTemplatePnt != null)
            {
                return listTemplatePnt.Find(
                    delegate(DbTemplatePnt input)
                    {
                        return (input.TemplateID == templateID && input.LocationType == LocationType.Center);
                    });
            }
            return null;
        }

        /// <summary>
        /// Convert data of ComposedPnt(left,right)
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="buildForm">current buildform instance</param>
        /// <param name="buildFormNode">target node</param>
        /// <param name="centerPnt">center point in DataBase</param>
        /// <param name="listTemplatePnt">TemplatePnt list in DataBase</param>
        /// <param name="locationType"> ComposedPnt location</param>
        /// <param name="cumulativeDist">cumulativeDist</param>
        /// <param name="listCmpPntCtrl">list ComposedPntControl</param>
        /// <param name="schemaInfo">schemaInfo</param>
        private static List<DbComposedPnt> ConvertComposedPntMain(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, DbBuildForm buildForm, XmlNode buildFormNode
            , DbComposedPnt centerPnt, List<DbTemplatePnt> listTemplatePnt, LocationType locationType, Distance cumulativeDist, List<ComposedPntControl> listCmpPntCtrl, uint schemaInfo)
        {
            // Side points are taken in document order for the requested side.
            if (dbConnection != null && buildForm != null && buildFormNode != null && centerPnt != null)
            {
                XmlNodeList nodeList2 = (locationType == LocationType.Left)
                    ? SelectNodes("tsf:ComposedPnt[@location = 'Left']", namespaceMgr, buildFormNode)
                    : SelectNodes("tsf:ComposedPnt[@location = 'Right']", namespaceMgr, buildFormNode);
                    
                if (nodeList2 != null)
                {
                    SchemaType schemaType = GetSchemaType(schemaInfo);
                    // The running offset and height start at the center's values and are passed by
                    // reference to SetCLOffsetAndHeight, so whatever it leaves in them carries
                    // over to the next point on this side.
                    Distance centerClOffset = centerPnt.CLOffset;
                    Distance centerH = centerPnt.H;
                    int locationNumber = 0;

                    List<DbComposedPnt> dbComposedPnts = new List<DbComposedPnt>();

                    foreach (XmlNode node3 in nodeList2)
                    {
                        DbComposedPnt dbCmpPnt = new DbComposedPnt();
                        dbCmpPnt.BuildFormID = buildForm.BuildFormID;

                        string cpName = XmlHelper.GetAttrString(node3, "code");
                        if (schemaType == SchemaType.TSFormControlData)
                        {
                            if (ComposedPntControl_SearchByData(listCmpPntCtrl, cumulativeDist
                                , buildForm.Name, cpName) == true)
                            {
                                dbCmpPnt.Controled = true;
                            }
                        }
                        else
                        {
                            dbCmpPnt.Controled = true;
                        }


                        dbCmpPnt.Existence = XmlHelper.GetAttrBool(node3, "existence");
                        ComponentType componentType = XmlHelper.GetAttrComponentType(node3, "componentType");
                        dbCmpPnt.ComponentType = componentType;

                        SetComposedPnt_SlopeType(node3, ref dbCmpPnt);

                        // A series point takes the next template point on this side by location
                        // number, following ComvertTemplatePnt's numbering.
                        if (XmlHelper.GetAttrBool(node3, "seriesPnt", true) == true)
                        {
                            ++locationNumber;
                            dbCmpPnt.TemplatePnt = DbTemplatePnt_SearchDbByLocation(listTemplatePnt, buildForm.TemplateID, locationType, locationNumber);
                        }
                        else
                        {
                            // A non-series point gets a cross point whose inner number is the
                            // count of series points before it on this side. Example: series,
                            // non-series, series gives template 1, cross inner 1, template 2.
                            DbCrossPnt dbCrossPnt = new DbCrossPnt();
                            dbCrossPnt.LocationType = locationType;
                            dbCrossPnt.InnerPntNumber = locationNumber;
                            if (componentType != ComponentType.Invalid)
                            {
                                dbCrossPnt.ComponentType = XmlHelper.GetAttrComponentType(node3, "componentType");
                            }
                            dbCrossPnt.CPCode = XmlHelper.GetAttrString(node3, "code");
                            dbCrossPnt.AddToDB(dbConnection);
                            dbCmpPnt.CrossPnt = dbCrossPnt;
                        }

						DBEngine.SetCLOffsetAndHeight(node3, dbCmpPnt, ref centerClOffset, ref centerH);

						dbComposedPnts.Add(dbCmpPnt);
					}
                    return dbComposedPnts;
				}
            }
            return null;
        }

        /// <summary>
        /// ComposedPntControl search
        /// </summary>
        private static bool ComposedPntControl_SearchByData(List<ComposedPntControl> list, Distance cumulativeDist
            , string buildFormName, string cpName)
        {
            // True when an entry matches build form name, code and distance within tolerance; a
            // null list means no point is controlled.
            return (list != null && list.Find(
                delegate(ComposedPntControl input)
                {
                    return (input.BuildFormName == buildFormName
                        && CompareCumulativeDist(input.CumulativeDist, cumulativeDist) == 0
                        && input.ComposedPntName == cpName);
                })
					!= null);
        }

        /// <summary>
        /// Cumulative TemplatePnt search
        /// </summary>
        private static DbTemplatePnt DbTemplatePnt_SearchDbByLocation(List<DbTemplatePnt> list, int templateID, LocationType locationType, int locationNumber)
        {
            // First template point of the template at that side and location number; null when the
            // side has fewer series points.
            if (list != null)
            {
                return list.Find(
                    delegate(DbTemplatePnt data)
                    {
                        return (data.TemplateID == templateID && data.LocationType == locationType
                            && data.LocationNumber == locationNumber);
                    });
            }
            return null;
        }

        /// <summary>
        /// Set SlopeType in ComposedPnt
        /// </summary>
        /// <param name="composedPntNode">target node</param>
        /// <param name="pnt">DbComposedPnt instance</param>
        private static bool SetComposedPnt_SlopeType(XmlNode composedPntNode, ref DbComposedPnt pnt)
        {
            // Chooses the slope type in three steps: slopeType if valid, otherwise a type derived
            // from componentType, and finally a valid dataType overrides both.
            if (composedPntNode != null && pnt != null)
            {
                SlopeType slopType = XmlHelper.GetAttrSlopeType(composedPntNode, "slopeType");
                ComponentType compType = XmlHelper.GetAttrComponentType(composedPntNode, "componentType");
                if (slopType != SlopeType.Invalid)
                {
                    pnt.SlopeType = slopType;
                }
                else if (compType != ComponentType.Invalid)
                {
                    switch (compType)
                    {
                        // Roadbed, berm and other components use PercentWidth.
                        case ComponentType.RoadbedFill:
                        case ComponentType.RoadbedCut:
                        case ComponentType.BermFill:
                        case ComponentType.BermCut:
                        case ComponentType.Other:
                        case ComponentType.Roadbed:
                        case ComponentType.Berm:
                            pnt.SlopeType = SlopeType.PercentWidth;
                            break;
                        // Slope components use RateHeight.
                        case ComponentType.SlopeFill:
                        case ComponentType.SlopeCut:
                        case ComponentType.Slope:
                            pnt.SlopeType = SlopeType.RateHeight;
                            break;
                        // Any other component type without a slopeType stops the conversion.
                        default:
                            throw (new XmlException("Illegal componentType."));
                    }
                }

                SlopeType dataType = XmlHelper.GetAttrSlopeType(composedPntNode, "dataType");
                if (dataType != SlopeType.Invalid)
                {
                    pnt.SlopeType = dataType;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Convert data of ExistingBuildForm
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="buildFormNode">target node</param>
        /// <param name="xSection">current XSection data from DataBase</param>
        private static bool ConvertExistingBuildForm(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode buildFormNode, DbXSection xSection)
        {
            if (dbConnection != null && buildFormNode != null && xSection != null)
            {
                // ExistingBuildForm nodes are stored with only a name under the section, then
                // their points; they get no template, type or attributes.
                DbExistingBuildForm dbExist = new DbExistingBuildForm();
                dbExist.XSectionID = xSection.XSectionID;
                dbExist.Name = XmlHelper.GetAttrString(buildFormNode, "name", string.Empty);
                dbExist.AddToDB(dbConnection);
                ConvertExistingComposedPnt(dbConnection, namespaceMgr, buildFormNode, dbExist.ExistingBuildFormID);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Convert data of ExistingComposedPnt
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="buildFormNode">target node</param>
        /// <param name="existingBuildFormID">target ExistingBuildForm ID from DbExistingBuildForm</param>
        private static List<DbExistingComposedPnt> ConvertExistingComposedPnt(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode buildFormNode, int existingBuildFormID)
        {
            if (dbConnection != null && buildFormNode != null)
            {
                XmlNodeList nodeList2 = SelectNodes("tsf:ExistingComposedPnt", namespaceMgr, buildFormNode);

                if (nodeList2 != null)
                {
                    List<DbExistingComposedPnt> dbList = new List<DbExistingComposedPnt>();

                    foreach (XmlNode node3 in nodeList2)
                    {
                        DbExistingComposedPnt dbCmpPnt = new DbExistingComposedPnt();
                        dbCmpPnt.ExistingBuildFormID = existingBuildFormID;
                        dbCmpPnt.Name = XmlHelper.GetAttrString(node3, "name", string.Empty);
                        // Each point's inner text must be exactly offset and height, as for the
                        // build form center.
                        string[] tmpSplit = node3.InnerText.Split(' ');
                        if (tmpSplit == null || tmpSplit.Length != 2)
                        {
                            throw (new XmlException("ExistingComposedPnt Insufficient data."));
                        }
                        dbCmpPnt.CLOffset = Distance.Parse(tmpSplit[0]);
                        dbCmpPnt.H = Distance.Parse(tmpSplit[1]);

                        dbList.Add(dbCmpPnt);
                    }

                    if (dbList != null && dbList.Count > 0)
                    {
                        DbExistingComposedPnt.AddToDB(dbConnection, dbList);
                            
                        return dbList;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Convert data of Pnt
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">XmlDocument</param>
        private static List<DbXSectionRefPnt> ConvertPnt(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc)
        {
            if (dbConnection != null && xmlDoc != null)
            {
                // Reference points are read from Pnt elements directly under the TSFormControlData
                // root.
                XmlNodeList nodeList1 = SelectNodes("/tsf:TSFormControlData/tsf:Pnt", namespaceMgr, xmlDoc);

                if (nodeList1 != null)
                {
                    List<DbXSectionRefPnt> listDbPnt = new List<DbXSectionRefPnt>();
                    foreach (XmlNode node2 in nodeList1)
                    {
                        DbXSectionRefPnt dbPnt = new DbXSectionRefPnt();
                        dbPnt.PointCtrl.PointName = XmlHelper.GetAttrString(node2, "pntName");
                        dbPnt.GroupName = XmlHelper.GetAttrString(node2, "group", string.Empty);
                        dbPnt.Note = XmlHelper.GetAttrString(node2, "desc", string.Empty);
                        dbPnt.MsrDate = XmlHelper.GetAttrDateTime(node2, "timeStamp");
                        // Inner text holds two or three coordinates; a missing or empty third
                        // gives an empty Z. Example: "10.0 20.0" stores 10.0 and 20.0 with an
                        // empty Z.
                        string[] coord = node2.InnerText.Split(' ');
                        if (coord == null || coord.Length < 2)
                        {
                            throw (new XmlException("XSectionRefPnt Insufficient coordinates."));
                        }
                        Distance z = coord.Length > 2 && !string.IsNullOrEmpty(coord[2]) ? Distance.Parse(coord[2]) : Distance.DataEmpty;
                        dbPnt.CoordValue = new Coordinate((double)Distance.Parse(coord[0]), (double)Distance.Parse(coord[1]), (double)z);
                        dbPnt.DataSource = DataSource.Design;
                        // Typed as cross-section reference points so ConvertXSection can link
                        // sections to them by name.
                        dbPnt.PointType = PointTypeT.XSectionRefPoint;
                        dbPnt.RecordedFunction = RecordedFunction.Other;
						listDbPnt.Add(dbPnt);
                    }

                    if (listDbPnt != null && listDbPnt.Count > 0)
                    {
                        DbXSectionRefPnt.AddToDB(dbConnection, listDbPnt);

                        return listDbPnt;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Convert data of FormCtrlTarget (TSFormControl-4.0 or MAFF-TSFormControl-1.0)
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xSectionsNode">target node</param>
        /// <param name="xSectionsID">Dbxsections id</param>
        /// <param name="listXSection">xsection list</param>
        /// <param name="listComposedPnt">composedpnt list</param>
        private static void ConvertFormCtrlTarget_V40(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode xSectionsNode, int xSectionsID
            , List<DbXSection> listXSection, List<DbComposedPnt> listComposedPnt)
        {
            if (dbConnection != null && xSectionsNode != null && listXSection != null)
            {
                // Build forms come from the database for the whole set, while sections and
                // composed points come from the cache.
                List<DbBuildForm> listBuild = DbBuildForm.GetBuildFormAllListFromDB(dbConnection, xSectionsID);

                XmlNodeList node1 = SelectNodes("tsf:FormCtrlTarget", namespaceMgr, xSectionsNode);
                if (node1 != null)
                {
                    foreach (XmlNode node in node1)
                    {
                        DbFormCtrlTarget tmp = new DbFormCtrlTarget();
                        tmp.XSectionsID = xSectionsID;
                        // BuildFormID starts as the Invalid marker; SetComposedPoint stores the
                        // target at its first matched point and replaces the marker then.
                        tmp.BuildFormID = (int)Common.BuildFormAttribute.Invalid;
                        // WorkType is fixed to RE_CutWork here; the 2.0 layout reads it from the
                        // file.
                        tmp.WorkType = FormCtrlWorkType.RE_CutWork;
                        tmp.ControlItem = XmlHelper.GetAttrFormCtrlItemType(node, "controlItem");
                        tmp.TargetPntType = XmlHelper.GetAttrFormCtrlPntType(node, "targetPntType");
                        tmp.TargetScope = XmlHelper.GetAttrString(node, "targetScope");
                        tmp.TargetRegio = XmlHelper.GetAttrString(node, "targetRegio");

                        ConvertFormCtrlTargetPnt_V40(dbConnection, namespaceMgr, node, tmp, listXSection, listBuild, listComposedPnt);
                    }
                }
            }
        }
        
        /// <summary>
        /// Convert data of FormCtrlTargetPnt (TSFormControl-4.0 or MAFF-TSFormControl-1.0)
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="formCtrlTargetNode">target node</param>
        /// <param name="formCtrlTarget">formctrltarget instance</param>
        /// <param name="xsecList">xsection instance list</param>
        /// <param name="bfList">buildform instance list</param>
        /// <param name="listComposedPnt">composedpnt list</param>
        private static bool ConvertFormCtrlTargetPnt_V40(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode formCtrlTargetNode
            , DbFormCtrlTarget formCtrlTarget, List<DbXSection> xsecList, List<DbBuildForm> bfList, List<DbComposedPnt> listComposedPnt)
        {
            if (dbConnection != null && formCtrlTargetNode != null && formCtrlTarget != null && xsecList != null && bfList != null && listComposedPnt != null)
            {
                XmlNodeList node1 = SelectNodes("tsf:FormCtrlTargetPnt", namespaceMgr, formCtrlTargetNode);
                if (node1 != null)
                {
                    foreach (XmlNode node in node1)
                    {
                        // Each target point names a section by distance and section-change flag, a
                        // build form by name, and a composed point by code.
                        Distance xsecCumulativeDist = XmlHelper.GetAttrDistance(node, "cumulativeDist");
                        string buildFormName = XmlHelper.GetAttrString(node, "buildFormName");
                        bool xsecChg = XmlHelper.GetAttrBool(node, "xSectChg");

                        // A section that cannot be found skips this point without error.
                        DbXSection xsec = DbXSection_SearchByCumulativeDist(xsecList, xsecChg, xsecCumulativeDist);
                        if (xsec != null)
                        {
                            List<DbBuildForm> buildFormList = DbBuildForm_SearchByName(bfList, buildFormName, xsec.XSectionID);
                            if (buildFormList != null)
                            {
                                SetComposedPoint(dbConnection, node, formCtrlTarget, buildFormList, listComposedPnt);
                            }
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Association of formctrltarget and composedpnt(TSFormControl-4.0 or MAFF-TSFormControl-1.0)
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="node">target node</param>
        /// <param name="formCtrlTarget">formctrltarget instance</param>
        /// <param name="list">buildform instance list</param>
        /// <param name="listComposedPnt">composedpnt list</param>
        private static bool SetComposedPoint(DBConnection dbConnection, XmlNode node, DbFormCtrlTarget formCtrlTarget
            , List<DbBuildForm> list, List<DbComposedPnt> listComposedPnt)
        {
            // Tries the named build forms in order and uses the first with a composed point of
            // that code; when xSectChg is set only build forms flagged XSectChg qualify.
            string code = XmlHelper.GetAttrString(node, "code");
            bool xsecChg = XmlHelper.GetAttrBool(node, "xSectChg");
            DbComposedPnt dbComposedPnt = null;
            foreach (DbBuildForm dbBuildForm in list)
            {
                // For each buldform
                // If the connection required section change is judged
                //      the case of  the composed point of the "XsectChgPnt" attribute is shot
                if (xsecChg == false || (dbBuildForm.Attributes & BuildFormAttributesT.XSectChg) != 0)
                {
                    dbComposedPnt = DbComposedPnt_SearchDbByCPCode(listComposedPnt, dbBuildForm.BuildFormID, code);
                    if (dbComposedPnt != null)
                    {
                        // The target is stored once, at the first matched point, with the matching
                        // build form.
                        if (formCtrlTarget.BuildFormID == (int)Common.BuildFormAttribute.Invalid)
                        {
                            DbFormCtrlTarget_AddToDB(dbConnection, dbBuildForm.BuildFormID, ref formCtrlTarget);
                        }

                        // Association of formctrltarget and composedpnt
                        ConvertFormCtrlTargetPnt(dbConnection, formCtrlTarget.FormCtrlTargetID, dbBuildForm.BuildFormID, dbComposedPnt.ComposedPntID);

                        // Marks the point controlled in the database when it was not already.
                        if (dbComposedPnt.Controled == false)
                        {
                            dbComposedPnt.Controled = true;
                            dbComposedPnt.UpdateToDB(dbConnection);
                        }

                        return true;
                    }
                }
            }

            // No qualifying build form had the code, including when the name matched no build
            // form: the conversion stops with XmlException naming the code.
            if (dbComposedPnt == null)
            {
                throw (new XmlException(string.Format("Illegal code {0}.", node.Attributes["code"].Value)));
            }
            return false;
        }

        /// <summary>
        /// Association of formctrltarget and composedpnt(TSFormControl-4.0 or MAFF-TSFormControl-1.0)
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="formCtrlTargetID">DbFormCtrlTarget PK</param>
        /// <param name="buildFormID">buildform id</param>
        /// <param name="composedPntID">composedpnt id</param>
        private static DbFormCtrlTargetPnt ConvertFormCtrlTargetPnt(DBConnection dbConnection, int formCtrlTargetID, int buildFormID, int composedPntID)
        {
            // One link row from target to composed point, stored right away.
            if (dbConnection != null)
            {
                DbFormCtrlTargetPnt dbPnt = new DbFormCtrlTargetPnt();
                dbPnt.FormCtrlTargetID = formCtrlTargetID;
                dbPnt.BuildFormID = buildFormID;
                dbPnt.ComposedPntID = composedPntID;
                dbPnt.AddToDB(dbConnection);
                return dbPnt;
            }
            return null;
        }

        /// <summary>
		/// Cumulative composedpnt search
        /// </summary>
        private static DbComposedPnt DbComposedPnt_SearchDbByCPCode(List<DbComposedPnt> list, int buildFormID, string cpCode)
        {
            // First point with that code in that build form.
            if (list != null)
            {
                return list.Find(
					delegate (DbComposedPnt data)
					{
						return (data.CPCode == cpCode && data.BuildFormID == buildFormID);
					});
            }
            return null;
        }

        /// <summary>
        /// Cumulative xsection distance search
        /// </summary>
        private static DbXSection DbXSection_SearchByCumulativeDist(List<DbXSection> listXSection, bool xSectChg, Distance cumulativeDist)
        {
            // Prefers a section whose section-change flag also matches; falls back to any section
            // at that distance.
            if (listXSection != null)
            {
                DbXSection dbXSection = listXSection.Find(
                    delegate (DbXSection x)
                    {
                        return (x.XSectChg == xSectChg && CompareCumulativeDist(x.CumulativeDist, cumulativeDist) == 0);
                    });

                if (dbXSection == null)
                {
                    dbXSection = listXSection.Find(
                    delegate (DbXSection x)
                    {
                        return (CompareCumulativeDist(x.CumulativeDist, cumulativeDist) == 0);
                    });
                }
                
                return dbXSection;
            }
            return null;
        }

        /// <summary>
        /// Cumulative buildform search
        /// </summary>
        private static List<DbBuildForm> DbBuildForm_SearchByName(List<DbBuildForm> list, string name, int xSectionID)
        {
            // All build forms with that name on the section; an empty list still reaches
            // SetComposedPoint, which then throws.
            if (list != null)
            {
                return list.FindAll(
					delegate (DbBuildForm data)
					{
						return (data.Name == name && data.XSectionID == xSectionID);
					});
            }
            return null;
        }

        /// <summary>
        /// Add FormCtrlTarget to DBATA
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="buildFormID">BuildForm ID</param>
        /// <param name="formCtrlTarget">formctrltarget instance</param>
        private static bool DbFormCtrlTarget_AddToDB(DBConnection dbConnection, int buildFormID, ref DbFormCtrlTarget formCtrlTarget)
        {
            if (dbConnection != null && formCtrlTarget != null)
            {
                // Invalid, Width and SlopeLength control items keep the concrete build form; other
                // items are stored with the ExistingOfTarget marker instead of a build form ID.
                if (formCtrlTarget.ControlItem == FormCtrlItemType.InvalidItem ||
                    formCtrlTarget.ControlItem == FormCtrlItemType.Width ||
                    formCtrlTarget.ControlItem == FormCtrlItemType.SlopeLength)
                {
                    formCtrlTarget.BuildFormID = buildFormID;
                }
                else
                {
                    formCtrlTarget.BuildFormID = (int)Common.BuildFormAttribute.ExistingOfTarget;
                }
                formCtrlTarget.AddToDB(dbConnection);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Convert data of FormCtrlTarget (TSFormControl-2.0.xsd)
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="buildFormNode">target node</param>
        /// <param name="buildForm">current buildform instance</param>
        /// <param name="list">composedpnt list in current buildform</param>
        private static void ConvertFormCtrlTarget_V20(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode buildFormNode, DbBuildForm buildForm, List<DbComposedPnt> list)
        {
            // In the 2.0 layout targets sit inside each build form and name their composed points
            // in inner text.
            XmlNodeList nodeList2 = SelectNodes("tsf:FormCtrlTarget", namespaceMgr, buildFormNode);
            if (nodeList2 != null)
            {
                List<DbFormCtrlTargetPnt> listDbFormCtrlTargetPnt = new List<DbFormCtrlTargetPnt>();

                foreach (XmlNode node3 in nodeList2)
                {
                    DbFormCtrlTarget dbFormCtrl = new DbFormCtrlTarget();
                    dbFormCtrl.XSectionsID = buildForm.XSectionsID;
                    dbFormCtrl.BuildFormID = buildForm.BuildFormID;
                    dbFormCtrl.WorkType = XmlHelper.GetAttrFormCtrlWorkType(node3, "workType");
                    dbFormCtrl.ControlItem = XmlHelper.GetAttrFormCtrlItemType(node3, "controlItem");
                    dbFormCtrl.TargetPntType = XmlHelper.GetAttrFormCtrlPntType(node3, "targetPntType");
                    dbFormCtrl.TargetScope = XmlHelper.GetAttrString(node3, "targetScope");
                    dbFormCtrl.TargetRegio = XmlHelper.GetAttrString(node3, "targetRegio");
                    
                    // Point IDs are resolved before the target is stored, so the stored row
                    // already holds them.
                    SetComposedPoint_V20(dbConnection, node3, buildForm.BuildFormID, list, ref dbFormCtrl);

                    dbFormCtrl.AddToDB(dbConnection);
					
					// The link rows need the target's ID, so they are built after the target is
					// stored and written in one batch after the loop.
					List<DbFormCtrlTargetPnt> temp = DbFormCtrlTargetPnt_AddList(dbFormCtrl, buildForm.BuildFormID);
					if (temp != null)
					{
						listDbFormCtrlTargetPnt.AddRange(temp);
					}

                }

                if (listDbFormCtrlTargetPnt != null && listDbFormCtrlTargetPnt.Count > 0)
                {
                    DbFormCtrlTargetPnt.AddToDB(dbConnection, listDbFormCtrlTargetPnt);
                }
            }
        }

        /// <summary>
        /// Association of formctrltarget and composedpnt(TSFormControl-2.0.xsd)
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="node">target node</param>
        /// <param name="buildFormID">buildform id</param>
        /// <param name="list">composedpnt list</param>
        /// <param name="target">formctrltarget instance</param>
        private static bool SetComposedPoint_V20(DBConnection dbConnection, XmlNode node, int buildFormID, List<DbComposedPnt> list, ref DbFormCtrlTarget target)
        {
            if (dbConnection != null && node != null && list != null && target != null)
            {
                // A single-point target needs one code in the inner text and other types need two.
                // Example: "P1 P2" for a pair.
                int dataCount = target.TargetPntType == FormCtrlPntType.TargetPnt ? 1 : 2;
                string[] tmpSplit = node.InnerText.Split(' ');
                if (tmpSplit.Length < dataCount || string.IsNullOrEmpty(tmpSplit[0]))
                {
                    throw (new XmlException("Insufficient data."));
                }

                DbComposedPnt dbCmpPnt = DbComposedPnt_SearchDbByCPCode(list, buildFormID, tmpSplit[0]);
                if (dbCmpPnt == null)
                {
                    throw (new XmlException(string.Format("Illegal data. Not found ComposedPnt {0}", tmpSplit[0])));
                }
                target.ComposedPntID1 = dbCmpPnt.ComposedPntID;
                if (dbCmpPnt.Controled == false)
                {
                    dbCmpPnt.Controled = true;
                    dbCmpPnt.UpdateToDB(dbConnection);
                }

                // A single-point target uses the same point at both ends, so
                // DbFormCtrlTargetPnt_AddList writes only one link for it.
                if (target.TargetPntType == FormCtrlPntType.TargetPnt)
                {
                    target.ComposedPntID2 = target.ComposedPntID1;
                }
                else
                {
                    DbComposedPnt dbCmpPnt2 = DbComposedPnt_SearchDbByCPCode(list, buildFormID, tmpSplit[1]);
                    if (dbCmpPnt2 == null)
                    {
                        throw (new XmlException(string.Format("Illegal data. Not found ComposedPnt {0}", tmpSplit[1])));
                    }
                    target.ComposedPntID2 = dbCmpPnt2.ComposedPntID;
                    if (dbCmpPnt2.Controled == false)
                    {
                        dbCmpPnt2.Controled = true;
                        dbCmpPnt2.UpdateToDB(dbConnection);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Association of formctrltarget and composedpnt(TSFormControl-2.0.xsd)
        /// </summary>
        /// <param name="formCtrlTarget">formctrltarget instance</param>
        /// <param name="buildFormID">buildForm id</param>
        private static List<DbFormCtrlTargetPnt> DbFormCtrlTargetPnt_AddList(DbFormCtrlTarget formCtrlTarget, int buildFormID)
        {
            // One link for ComposedPntID1 and a second only when ComposedPntID2 differs.
            List<DbFormCtrlTargetPnt> list = new List<DbFormCtrlTargetPnt>();
			if (formCtrlTarget != null && list != null)
			{
				DbFormCtrlTargetPnt dbPnt1 = new DbFormCtrlTargetPnt();
				dbPnt1.BuildFormID = buildFormID;
				dbPnt1.ComposedPntID = formCtrlTarget.ComposedPntID1;
				dbPnt1.FormCtrlTargetID = formCtrlTarget.FormCtrlTargetID;
				list.Add(dbPnt1);

				if (formCtrlTarget.ComposedPntID1 != formCtrlTarget.ComposedPntID2)
				{
					DbFormCtrlTargetPnt dbPnt2 = new DbFormCtrlTargetPnt();
					dbPnt2.BuildFormID = buildFormID;
					dbPnt2.ComposedPntID = formCtrlTarget.ComposedPntID2;
					dbPnt2.FormCtrlTargetID = formCtrlTarget.FormCtrlTargetID;
					list.Add(dbPnt2);
				}

				return list;
			}
			return null;
        }

        /// <summary>
        /// Convert data of FormCtrlTarget
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="buildForm">current buildform instance</param>
        /// <param name="list">current composedpnt list of buildform</param>
        private static bool ConvertFormCtrlTarget(DBConnection dbConnection, DbBuildForm buildForm, List<DbComposedPnt> list)
        {
            if (dbConnection != null && buildForm != null)
            {
                // The build form's points are filtered from the given list and sorted by position;
                // n points yield n − 1 targets, one per adjacent pair.
                List<DbComposedPnt> composedPntList = DbComposedPnt_GetComposedPntListFromDB(list, buildForm.BuildFormID);

                if (composedPntList != null)
                {
                    List<DbFormCtrlTarget> dbFormCtrlList = new List<DbFormCtrlTarget>();
                    for (int i = 0; i < composedPntList.Count - 1; i++)
                    {
                        List<DbFormCtrlTarget> tmpList = DbFormCtrlTarget_AddList(composedPntList, buildForm, i);

                        if (tmpList != null)
                        {
                            dbFormCtrlList.AddRange(tmpList);
                        }
                    }

                    if (dbFormCtrlList != null && dbFormCtrlList.Count > 0)
                    {
                        // Targets are stored first; their link rows read FormCtrlTargetID, so they
                        // are built afterwards.
                        DbFormCtrlTarget.AddToDB(dbConnection, dbFormCtrlList);
                    }

                    List<DbFormCtrlTargetPnt> listFormCtrlTargetPnt = new List<DbFormCtrlTargetPnt>();

                    foreach (DbFormCtrlTarget dbFormCtrl in dbFormCtrlList)
                    {
                        List<DbFormCtrlTargetPnt> tmpList = DbFormCtrlTargetPnt_AddList(dbFormCtrl, buildForm.BuildFormID);

                        if (tmpList != null)
                        {
                            listFormCtrlTargetPnt.AddRange(tmpList);
                        }
                    }
                    if (listFormCtrlTargetPnt != null && listFormCtrlTargetPnt.Count > 0)
                    {
                        DbFormCtrlTargetPnt.AddToDB(dbConnection, listFormCtrlTargetPnt);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get composedpnt list from database
        /// </summary>
        /// <param name="list">input data</param>
        /// <param name="buildFormID">buildform id</param>
        /// <returns>
        /// Get success : DbComposedPnt list
        /// failure     : null</returns>
        private static List<DbComposedPnt> DbComposedPnt_GetComposedPntListFromDB(List<DbComposedPnt> list, int buildFormID)
        {
            if (list != null)
            {
                // Filters the given list by build form and sorts it with CompareByPosition; the
                // database is not queried.
                List<DbComposedPnt> tmpList = list.FindAll(
                    delegate(DbComposedPnt input)
                    {
                        return (input.BuildFormID == buildFormID);
                    }
                );
                tmpList.Sort(DbComposedPnt.CompareByPosition);
                return tmpList;
            }
            return null;
        }

        /// <summary>
        /// Add FormCtrlTarget to dbdata
        /// </summary>
        private static List<DbFormCtrlTarget> DbFormCtrlTarget_AddList(List<DbComposedPnt> composedPntList, DbBuildForm buildForm, int index)
        {
            List<DbFormCtrlTarget> list = new List<DbFormCtrlTarget>();
            // For the pair at index and index + 1, ID1 is normally the first; when the first is a
            // Left point the two are swapped so ID1 is the point at index + 1.
            if (composedPntList != null && buildForm != null && 0 <= index && index < composedPntList.Count - 1)
            {
                int composedPntID1, composedPntID2;
                if (composedPntList[index].LocationType == LocationType.Left)
                {
                    composedPntID1 = composedPntList[index + 1].ComposedPntID;
                    composedPntID2 = composedPntList[index].ComposedPntID;
                }
                else
                {
                    composedPntID1 = composedPntList[index].ComposedPntID;
                    composedPntID2 = composedPntList[index + 1].ComposedPntID;
                }

                DbFormCtrlTarget dbFormCtrl = new DbFormCtrlTarget();
                dbFormCtrl.BuildFormID = buildForm.BuildFormID;
                dbFormCtrl.ComposedPntID1 = composedPntID1;
                dbFormCtrl.ComposedPntID2 = composedPntID2;
                dbFormCtrl.TargetPntType = FormCtrlPntType.InnerOuter;
                dbFormCtrl.XSectionsID = buildForm.XSectionsID;
                list.Add(dbFormCtrl);
                return list;
            }
            return null;
        }

        /// <summary>
        /// Analyze compesedpnt in Formctrltarget
        /// </summary>
        /// <param name="namespaceMgr">xml namespace</param>
        /// <param name="xSectionsNode">node</param>
        /// <param name="schemaVersion">schema version</param>
        private static List<ComposedPntControl> AnalyzeFormCtrlTargetPnt(
            XmlNamespaceManager namespaceMgr, XmlNode xSectionsNode, uint schemaVersion)
        {
            // Collects which composed points form-control targets name, before any point is
            // stored.
            if (xSectionsNode != null)
            {
                List<ComposedPntControl> list = new List<ComposedPntControl>();

                // version 2.0
                if(schemaVersion < 300)
                { 
                    // Below version 300, targets are nested per build form, and every
                    // space-separated code in a target's text becomes an entry at that section's
                    // distance.
                    XmlNodeList nodeList2 = SelectNodes("tsf:XSection", namespaceMgr, xSectionsNode);
                    foreach (XmlNode node3 in nodeList2)
                    {
                        Distance cumulativeDist = XmlHelper.GetAttrDistance(node3, "cumulativeDist");
                        
                        XmlNodeList buildFormList = SelectNodes("tsf:BuildForm", namespaceMgr, node3);
                        foreach (XmlNode buildFormNode in buildFormList)
                        {
                            string buildFormName = XmlHelper.GetAttrString(buildFormNode, "name");

                            XmlNodeList controlList = SelectNodes("tsf:FormCtrlTarget", namespaceMgr, buildFormNode);

                            foreach (XmlNode control in controlList)
                            {
                                int dataCount = XmlHelper.GetAttrFormCtrlPntType(control, "targetPntType") == FormCtrlPntType.TargetPnt ? 1 : 2;
                                string[] tmpSplit = control.InnerText.Split(' ');
                                // Same minimum code count as SetComposedPoint_V20.
                                if (tmpSplit.Length < dataCount || string.IsNullOrEmpty(tmpSplit[0]))
                                {
                                    throw (new XmlException("Insufficient data."));
                                }

                                for (int i = 0; i < tmpSplit.Length; i++)
                                {
                                    ComposedPntControl tmpCmp = new ComposedPntControl();
                                    tmpCmp.CumulativeDist = cumulativeDist;
                                    tmpCmp.BuildFormName = buildFormName;
                                    tmpCmp.ComposedPntName = tmpSplit[i];
                                    list.Add(tmpCmp);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Otherwise each FormCtrlTargetPnt carries its own distance, build form name
                    // and code.
                    XmlNodeList pntList = SelectNodes("tsf:FormCtrlTarget/tsf:FormCtrlTargetPnt", namespaceMgr, xSectionsNode);

                    if(pntList != null)
                    {
                        foreach(XmlNode node in pntList)
                        { 
                            ComposedPntControl tmpCmp = new ComposedPntControl();
                            tmpCmp.CumulativeDist = XmlHelper.GetAttrDistance(node, "cumulativeDist");
                            tmpCmp.BuildFormName = XmlHelper.GetAttrString(node, "buildFormName");
                            tmpCmp.ComposedPntName = XmlHelper.GetAttrString(node, "code");
                            list.Add(tmpCmp);
                        }
                    }
                }

                return list;
            }
            return null;

        }

        /// <summary>
        /// Analyze Buildform Attributes from XML
        /// </summary>
        /// <param name="namespaceMgr">xml namespace</param>
        /// <param name="xSectionsNode">node</param>
        /// <returns>data list</returns>
        private static List<BuildFormAnalyzeData> AnalyzeBuildFormAttributes(XmlNamespaceManager namespaceMgr, XmlNode xSectionsNode, uint schemaInfo)
        {
            // Computes Begin, End, Change and XSectChg flags per build form and distance: items
            // are grouped by template key, each key's runs of consecutive distances are analysed,
            // and the flagged copies are merged into one result list per distance.
            if (xSectionsNode != null)
            {
                List<BuildFormAnalyzeData> listData = new List<BuildFormAnalyzeData>();
                List<string> keys = new List<string>();

                // get data
                listData = GetBuildFormAnalyzeData(namespaceMgr, xSectionsNode, schemaInfo, ref keys);
                // keys now holds each template key once, in order of first appearance.
                if (listData != null)
                {
                    List<BuildFormAnalyzeData> listResultData = new List<BuildFormAnalyzeData>();
                    // set to result data
                    for(int i = 0; i < listData.Count; i++)
                    {
                        // The result gets one empty entry per distance, in the same order as the
                        // source.
                        BuildFormAnalyzeData tmp = new BuildFormAnalyzeData();
                        tmp.CumulativeDist = listData[i].CumulativeDist;
                        listResultData.Add(tmp);
                    }

                    // Each key is processed from the first distance; SearchByBuildFormKey returns
                    // one run per call and moves startIndex past it.
                    foreach(string key in keys)
                    {
                        int startIndex = 0;
                        // At most one call per distance, which is enough since each call uses up
                        // at least one entry.
                        for(int i = 0; i < listData.Count; i++)
                        { 
                            // search for buildformkey
                            List<BuildFormAnalyzeData> listSearchData = SearchByBuildFormKey(listData, key, ref startIndex);
                            // null means startIndex is past the last distance.
                            if (listSearchData == null)
                            {
                                break;
                            }

                            // Analyze data
                            AnalyzeAttributes(ref listSearchData);

                            // add to list
                            CopyToResultList(listSearchData, ref listResultData);
                            // startIndex is back at 0 only when the run reached the last distance,
                            // so the key is done. Example: a key present at distances 0, 1 and 3
                            // but not 2 gives runs [0, 1] and then [3].
                            if (startIndex == 0)
                            {
                                break;
                            }
                        }
                    }
                    return listResultData;
                }

            }
            return null;
        }

        /// <summary>
        /// get buildform analyze data from xml file
        /// </summary>
        /// <param name="namespaceMgr">xmlnamespace</param>
        /// <param name="xSectionsNode">node</param>
        /// <param name="schemaInfo">schemainfo</param>
        /// <param name="keys">template key list</param>
        /// <returns>result list buildfromanalyzedata</returns>
        private static List<BuildFormAnalyzeData> GetBuildFormAnalyzeData(XmlNamespaceManager namespaceMgr, XmlNode xSectionsNode, uint schemaInfo, ref List<string> keys)
        {
            if(xSectionsNode != null && keys != null)
            {
                List<BuildFormAnalyzeData> listData = new List<BuildFormAnalyzeData>();
                // Only XSection children are read; the result has one entry per distinct distance
                // within tolerance.
                XmlNodeList sectionCtrlNode = SelectNodes("tsf:XSection", namespaceMgr, xSectionsNode);
                foreach (XmlNode node in sectionCtrlNode)
                {
                    Distance cumulativeDist = XmlHelper.GetAttrDistance(node, "cumulativeDist");
                    bool xsectChg = XmlHelper.GetAttrBool(node, "xSectChg");

                    // resistor cumulative dist in listdata
                    if (SearchByCumulativeDist(listData, cumulativeDist) == null)
                    {
                        // First time this distance is seen: a new entry is opened for it.
                        BuildFormAnalyzeData data = new BuildFormAnalyzeData();
                        data.CumulativeDist = cumulativeDist;
                        listData.Add(data);
                    }

                    XmlNodeList listBuildFormNode = SelectNodes("tsf:BuildForm", namespaceMgr, node);
                    foreach (XmlNode buildFormNode in listBuildFormNode)
                    {
                        BuildFormAnalyzeItem item = GetBuildFormAnalyzeItem(namespaceMgr, buildFormNode, xsectChg, schemaInfo, ref keys);
                        if (item != null)
                        {
                            // Items go to the last entry in the list, which is this distance's
                            // entry when sections arrive in distance order.
                            int index = listData.Count - 1;
                            if (0 <= index && index < listData.Count)
                            {
                                listData[index].ListBuildForm.Add(item);
                            }
                        }
                    }
                }

                return listData;
            }
            return null;
        }
        /// <summary>
        /// search data in list by cumulative distance
        /// </summary>
        /// <param name="list">result data</param>
        /// <param name="cumulativeDist">dist dada</param>
        /// <returns>BuildFormAnalyzeData</returns>
        private static BuildFormAnalyzeData SearchByCumulativeDist(List<BuildFormAnalyzeData> list, Distance cumulativeDist)
        {
            if (list != null)
            {
                return list.Find(
                    delegate (BuildFormAnalyzeData input)
                    {
                        return (CompareCumulativeDist(input.CumulativeDist, cumulativeDist) == 0);
                    });
            }
            return null;
        }
        /// <summary>
        /// get BuildFormAnalyzeItem data from xml file
        /// cumulative distance is same XSection
        /// </summary>
        /// <param name="namespaceMgr">xml namespace</param>
        /// <param name="buildFormNode">target node</param>
        /// <param name="xSectChg">section change</param>
        /// <param name="schemaInfo">schladata</param>
        /// <param name="keys">keys data</param>
        /// <returns>BuildFormAnalyzeItem</returns>
        private static BuildFormAnalyzeItem GetBuildFormAnalyzeItem(XmlNamespaceManager namespaceMgr, XmlNode buildFormNode, bool xSectChg, uint schemaInfo, ref List<string> keys)
        {
            if (buildFormNode != null && keys != null)
            {
                // The item's section-change flag comes from the XSection, and its composed points
                // are built from the XML alone because nothing is stored yet.
                BuildFormAnalyzeItem item = new BuildFormAnalyzeItem();
                item.BuildFormName = XmlHelper.GetAttrString(buildFormNode, "name");
                item.BuildFormKey = GetDbBuildFormTemplateKeyName(namespaceMgr, buildFormNode, schemaInfo);
                item.XSectChg = xSectChg;

                // data of key name
                if(string.IsNullOrEmpty(keys.Find(
                    delegate(string input)
                    {
                        return (input == item.BuildFormKey);
                    })))
                {
                    // Keys are collected once each, in order of first appearance.
                    keys.Add(item.BuildFormKey);
                }

                List<DbComposedPnt> pntList = GetComposedPointList(namespaceMgr, buildFormNode);
                if (pntList != null)
                {
                    item.ListComposedPnt.AddRange(pntList);
                }
                return item;
            }
            return null;
        }

        /// <summary>
        /// Get ComposedPointList
        /// </summary>
        /// <param name="namespaceMgr">xml namespace</param>
        /// <param name="buildFormNode">node</param>
        /// <returns>DbComsedPnt list</returns>
        private static List<DbComposedPnt> GetComposedPointList(XmlNamespaceManager namespaceMgr, XmlNode buildFormNode)
        { 
			if (buildFormNode != null)
			{
				List<DbComposedPnt> dbCmpPnts = new List<DbComposedPnt>();

				// Builds in-memory composed points, center then sides, sorted by position so
				// AnalyzeAttributesChangeMain can compare them index by index.
				DbComposedPnt dbCenterPnt = ConvertComposedPntCenter(namespaceMgr, buildFormNode);
				if (dbCenterPnt != null)
				{
					dbCmpPnts.Add(dbCenterPnt);

					List<DbComposedPnt> dbleftPnts = ConvertComposedPntMain(namespaceMgr, buildFormNode, dbCenterPnt, LocationType.Left);

					List<DbComposedPnt> dbRightPnts = ConvertComposedPntMain(namespaceMgr, buildFormNode, dbCenterPnt, LocationType.Right);
					if (dbleftPnts != null)
					{
						dbCmpPnts.AddRange(dbleftPnts);
					}
					if (dbRightPnts != null)
					{
						dbCmpPnts.AddRange(dbRightPnts);
					}

					dbCmpPnts.Sort(DbComposedPnt.CompareByPosition);

					// result
					return dbCmpPnts;
				}
			}
			return null;
		}


        /// <summary>
        /// Get XmlNode of center pnt to DbComposedPnt
        /// </summary>
        /// <param name="namespaceMgr">xml namespace</param>
        /// <param name="buildFormNode">targetnode</param>
        /// <returns>DbComposedPnt</returns>
        private static DbComposedPnt ConvertComposedPntCenter(XmlNamespaceManager namespaceMgr, XmlNode buildFormNode)
        {
            if (buildFormNode != null)
            {
                // Same parsing as the storing overload but without database writes or control
                // lookup; the template point only carries the Center location.
                XmlNode xmlComposedPnt = SelectSingleNode("tsf:ComposedPnt[@location = 'Center']", namespaceMgr, buildFormNode);
                bool seriesPnt = XmlHelper.GetAttrBool(xmlComposedPnt, "seriesPnt", true);
                DbComposedPnt composedPnt = new DbComposedPnt();
                composedPnt.Existence = XmlHelper.GetAttrBool(xmlComposedPnt, "existence");
                composedPnt.SlopeType = SlopeType.Center;
                DbTemplatePnt template = new DbTemplatePnt();
                template.LocationType = LocationType.Center;
                composedPnt.TemplatePnt = template;

                SlopeType slopeType = XmlHelper.GetAttrSlopeType(xmlComposedPnt, "dataType");
                if (slopeType != SlopeType.Invalid)
                {
                    composedPnt.SlopeType = slopeType;
                }
                // Same two-value rule for the center's inner text as in the storing overload.
                string[] tmpSplit = xmlComposedPnt.InnerText.Split(' ');
                if (tmpSplit == null || tmpSplit.Length != 2)
                {
                    throw (new XmlException("ComposedPnt Illegal ComposedPnt Center"));
                }
                composedPnt.CLOffset = Distance.Parse(tmpSplit[0]);
                composedPnt.H = Distance.Parse(tmpSplit[1]);
                // data of code
                string cpName = XmlHelper.GetAttrString(xmlComposedPnt, "code");

                return composedPnt;
            }
            return null;
        }

        /// <summary>
        /// Get XmlNodeList (left,right) to DbComposedPnt list
        /// </summary>
        /// <param name="namespaceMgr">xml namespace</param>
        /// <param name="buildFormNode">targetnode</param>
        /// <param name="centerPnt">centerpnt</param>
        /// <param name="locationType">ComposedPnt location</param>
        /// <returns>DbComposedPnt list</returns>
        private static List<DbComposedPnt> ConvertComposedPntMain(XmlNamespaceManager namespaceMgr, XmlNode buildFormNode, DbComposedPnt centerPnt
            , LocationType locationType)
        {
            if (buildFormNode != null && centerPnt != null)
            {
                XmlNodeList nodeList2 = (locationType == LocationType.Left)
                    ? SelectNodes("tsf:ComposedPnt[@location = 'Left']", namespaceMgr, buildFormNode)
                    : SelectNodes("tsf:ComposedPnt[@location = 'Right']", namespaceMgr, buildFormNode);

                if (nodeList2 != null)
                {
                    // Running offset and height start at the center's values, as in the storing
                    // overload.
                    Distance centerClOffset = centerPnt.CLOffset;
                    Distance centerH = centerPnt.H;

                    List<DbComposedPnt> dbComposedPnts = new List<DbComposedPnt>();

                    foreach (XmlNode node3 in nodeList2)
                    {
                        DbComposedPnt dbCmpPnt = new DbComposedPnt();

                        string cpName = XmlHelper.GetAttrString(node3, "code");
                        dbCmpPnt.Existence = XmlHelper.GetAttrBool(node3, "existence");
                        dbCmpPnt.ComponentType = XmlHelper.GetAttrComponentType(node3, "componentType");
                        DbTemplatePnt template = new DbTemplatePnt();
                        template.LocationType = locationType;
                        dbCmpPnt.TemplatePnt = template;
                        SetComposedPnt_SlopeType(node3, ref dbCmpPnt);
                        DBEngine.SetCLOffsetAndHeight(node3, dbCmpPnt, ref centerClOffset, ref centerH);
                        // Non-series points are still passed to SetCLOffsetAndHeight before being
                        // left out of the result.
                        if (XmlHelper.GetAttrBool(node3, "seriesPnt", true) == true)
                        {
                            dbComposedPnts.Add(dbCmpPnt);
                        }
                    }

                    return dbComposedPnts;
                }
            }
            return null;
        }

        /// <summary>
        /// get buildformanalyzedata list by buildformkey
        /// </summary>
        /// <param name="listData">list</param>
        /// <param name="buildFormKey">keyname</param>
        /// <param name="startIndex">startindex</param>
        /// <returns>buildformanalyzedata list</returns>
        private static List<BuildFormAnalyzeData> SearchByBuildFormKey(List<BuildFormAnalyzeData> listData, string buildFormKey, ref int startIndex)
        {
            // Returns the longest run of consecutive entries from startIndex that contain the key,
            // with fresh item copies; null when startIndex is out of range.
            if (0 > startIndex || startIndex >= listData.Count)
            {
                return null;
            }

            List<BuildFormAnalyzeData> listResult = new List<BuildFormAnalyzeData>();

            for (int i = startIndex; i < listData.Count; i++)
            {
                BuildFormAnalyzeData data = listData[i];
                BuildFormAnalyzeData tmp = new BuildFormAnalyzeData();
                tmp.CumulativeDist = data.CumulativeDist;

                for (int j = 0; j < data.ListBuildForm.Count; j++)
                {
                    BuildFormAnalyzeItem item = data.ListBuildForm[j];
                    if (item.BuildFormKey == buildFormKey)
                    {
                        tmp.ListBuildForm.Add(new BuildFormAnalyzeItem(item));
                    }
                }

                // key not find
                if (tmp.ListBuildForm.Count > 0)
                {
                    listResult.Add(tmp);
                    // Set on each matching entry, so it stays 0 when the run ends at the last
                    // distance.
                    startIndex = 0;
                }
                else
                {
                    // Stops at the first distance without the key and points startIndex just past
                    // it; the run is empty when the entry at startIndex lacks the key.
                    startIndex = i;

                    ++startIndex;

                    break;
                }
            }

            return listResult;
        }

        /// <summary>
        /// Flags one key's run of distances: a single-entry run gets Begin and End, the first entry
        /// Begin, the last End, and each middle entry is compared with its neighbours.
        /// </summary>
        private static void AnalyzeAttributes(ref List<BuildFormAnalyzeData> listData)
        {
            if (listData != null)
            {
                for (int i = 0; i < listData.Count; i++)
                {
                    if ( 1 == listData.Count)
                    {
                        List<BuildFormAnalyzeItem> tmp = listData[i].ListBuildForm;
                        SetAttributes(BuildFormAttributesT.Begin | BuildFormAttributesT.End, ref tmp);
                        listData[i].ListBuildForm = tmp;
                    }
                    else if (i == 0)
                    {
                        List<BuildFormAnalyzeItem> tmp = listData[i].ListBuildForm;
                        SetAttributes(BuildFormAttributesT.Begin, ref tmp);
                        listData[i].ListBuildForm = tmp;
                    }
                    else if (i == listData.Count - 1)
                    {
                        List<BuildFormAnalyzeItem> tmp = listData[i].ListBuildForm;
                        SetAttributes(BuildFormAttributesT.End, ref tmp);
                        listData[i].ListBuildForm = tmp;
                    }
                    else if ((1 <= i) && (i < listData.Count - 1))
                    {
                        // Neighbours are the previous and next distances of the same run, so all
                        // three contain the key.
                        BuildFormAnalyzeData dataStart = listData[i - 1];
                        BuildFormAnalyzeData dataCurrent = listData[i];
                        BuildFormAnalyzeData dataEnd = listData[i + 1];

                        AnalyzeAttributesMain(dataStart, ref dataCurrent, dataEnd);

                        listData[i] = dataCurrent;
                    }
                }
            }
        }

        /// <summary>
        /// Section-change items in the middle of a run are flagged Begin, with XSectChg added by
        /// SetAttributes; other items are tested for End or Change.
        /// </summary>
        private static void AnalyzeAttributesMain(
            BuildFormAnalyzeData dataStart, ref BuildFormAnalyzeData dataCurrent, BuildFormAnalyzeData dataEnd)
        {
            if (dataStart != null && dataCurrent != null && dataEnd != null)
            {
                for (int i = 0; i < dataCurrent.ListBuildForm.Count; i++)
                {
                    if (dataCurrent.ListBuildForm[i].XSectChg == false)
                    {
                        AnalyzeAttributesChange(dataStart, ref dataCurrent, dataEnd, i);
                    }
                    else
                    {
                        AnalyzeAttributesBegin(BuildFormAttributesT.Begin, i, ref dataCurrent);
                    }
                }
            }
        }

        /// <summary>
        /// Items are paired by list position across the three distances. If the next distance's
        /// item is a section change, the current item gets End; otherwise its shape is tested
        /// against interpolation.
        /// </summary>
        private static void AnalyzeAttributesChange(
            BuildFormAnalyzeData dataStart, ref BuildFormAnalyzeData dataCurrent, BuildFormAnalyzeData dataEnd, int i)
        {
            List<DbComposedPnt> start = GetDbComposePntList(dataStart, i);
            List<DbComposedPnt> current = GetDbComposePntList(dataCurrent, i);
            List<DbComposedPnt> end = GetDbComposePntList(dataEnd, i);

            if (start != null && current != null && end != null)
            {
                if (dataCurrent.ListBuildForm[i].XSectChg == false
                    && dataEnd.ListBuildForm[i].XSectChg == true)
                {
                    List<BuildFormAnalyzeItem> tmp = dataCurrent.ListBuildForm;
                    SetAttributes(BuildFormAttributesT.End, ref tmp, i);
                    dataCurrent.ListBuildForm = tmp;
                    return;
                }

                AnalyzeAttributesChangeMain(dataStart, ref dataCurrent, dataEnd, i);
            }
            else
            {
                // When a neighbour lacks an item at this position, zero is ORed in, which leaves a
                // non-change item as it was.
                if (dataCurrent != null)
                {
                    AnalyzeAttributesBegin(0, i, ref dataCurrent);
                }
            }
        }

        /// <summary>
        /// Points are compared by index, which relies on GetComposedPointList having sorted each
        /// list by position.
        /// </summary>
        private static void AnalyzeAttributesChangeMain(
            BuildFormAnalyzeData dataStart, ref BuildFormAnalyzeData dataCurrent, BuildFormAnalyzeData dataEnd, int i)

        {
            List<DbComposedPnt> start = GetDbComposePntList(dataStart, i);
            List<DbComposedPnt> current = GetDbComposePntList(dataCurrent, i);
            List<DbComposedPnt> end = GetDbComposePntList(dataEnd, i);

            if (start != null && current != null && end != null)
            {
                for (int j = 0; j < current.Count; j++)
                {
                    DbComposedPnt cmpStart = GetDbComposedPnt(start, j);
                    DbComposedPnt cmpCum = GetDbComposedPnt(current, j);
                    DbComposedPnt cmpEnd = GetDbComposedPnt(end, j);

                    if (cmpStart != null && cmpCum != null && cmpEnd != null)
                    {
                        // coefficient is the current distance's fraction of the way from the start
                        // distance to the end distance.
                        double coefficient = (dataCurrent.CumulativeDist -
                        dataStart.CumulativeDist) /
                        (dataEnd.CumulativeDist - dataStart.CumulativeDist);

                        // Example: start at 100 with offset 5.0 and height 10.0, end at 200 with
                        // 7.0 and 12.0, current at 150: coefficient 0.5, expected 6.0 and 11.0; a
                        // current offset of 6.01 is off by more than 0.001 and flags Change.
                        Distance x = cmpStart.CLOffset + (cmpEnd.CLOffset - cmpStart.CLOffset) * (Distance)coefficient;
                        Distance z = cmpStart.H + (cmpEnd.H - cmpStart.H) * (Distance)coefficient;

                        if (Math.Abs((cmpCum.CLOffset - x)) > 0.001
                            || Math.Abs((cmpCum.H - z)) > 0.001)
                        {
                            List<BuildFormAnalyzeItem> tmp = dataCurrent.ListBuildForm;
                            SetAttributes(BuildFormAttributesT.Change, ref tmp, i);
                            dataCurrent.ListBuildForm = tmp;
                            // One differing point is enough to flag the item.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the given flags to the item at position i of the current entry.
        /// </summary>
        private static void AnalyzeAttributesBegin(
            int attributes, int i, ref BuildFormAnalyzeData dataCurrent)
        {
            List<BuildFormAnalyzeItem> tmp = dataCurrent.ListBuildForm;
            SetAttributes(attributes, ref tmp, i);
            dataCurrent.ListBuildForm = tmp;
        }
        /// <summary>
        /// ORs flags into one item and never clears any. A section-change item always also gets
        /// Begin and XSectChg. Example: End on a change item gives End | Begin | XSectChg.
        /// </summary>
        private static void SetAttributes(int attributes, ref List<BuildFormAnalyzeItem> list, int index)
        {
            if (list != null && 0 <= index && index < list.Count)
            {
                if (list[index].XSectChg == true)
                {
                    attributes = ((attributes & BuildFormAttributesT.Begin) > 0
                            ? attributes : attributes | BuildFormAttributesT.Begin);

                    list[index].Attributes = list[index].Attributes | attributes | BuildFormAttributesT.XSectChg;
                }
                else
                {
                    list[index].Attributes = list[index].Attributes | attributes;
                }
            }
        }
        /// <summary>
        /// set attributes to each buildform
        /// </summary>
        /// <param name="attributes">XSectionAttribute data</param>
        /// <param name="list">target</param>
        private static void SetAttributes(int attributes, ref List<BuildFormAnalyzeItem> list)
        {
            // Applies the same flags to every item of the list.
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    SetAttributes(attributes, ref list, i);
                }
            }
        }
        /// <summary>
        /// get composedpntlist from buildformanalyzedata index target
        /// </summary>
        /// <param name="input">target</param>
        /// <param name="index">index in buildform analyzedata list</param>
        /// <returns>composedpnt list</returns>
        private static List<DbComposedPnt> GetDbComposePntList(BuildFormAnalyzeData input, int index)
        {
            // null when the entry has no item at that position, which tells callers the neighbour
            // lacks this build form.
            if (input != null && 0 <= index && index < input.ListBuildForm.Count)
            {
                return input.ListBuildForm[index].ListComposedPnt;
            }
            return null;
        }
        /// <summary>
        /// get composedpnt target list index
        /// </summary>
        /// <param name="list">target</param>
        /// <param name="index">strat index</param>
        /// <returns>composedpnt</returns>
        private static DbComposedPnt GetDbComposedPnt(List<DbComposedPnt> list, int index)
        {
            // null for an index past the end, so lists of different length are compared only over
            // shared positions.
            if (list != null && 0 <= index && index < list.Count)
            {
                return list[index];
            }
            return null;
        }
        /// <summary>
        /// Copy to resultdata from source target
        /// </summary>
        /// <param name="listData">source target</param>
        /// <param name="listResult">resultdata</param>
        private static void CopyToResultList(List<BuildFormAnalyzeData> listData, ref List<BuildFormAnalyzeData> listResult)
        {
            // Appends each run entry's items to the result entry at the same distance within
            // tolerance, so items of all keys gather there.
            for(int i = 0; i < listResult.Count; i++)
            {
                for(int j = 0; j < listData.Count; j++)
                {
                    if (CompareCumulativeDist(listResult[i].CumulativeDist, listData[j].CumulativeDist) == 0)
                    {
                        listResult[i].ListBuildForm.AddRange(listData[j].ListBuildForm);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Convert Measurepnts
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">xmldocument</param>
        /// <param name="xPath">xpath</param>
        /// <param name="schemaInfo">schemainfo</param>
        /// <param name="surveySetsDictionaly">surveysets list</param>
        /// <param name="importMsrCoordiante">import coordinate</param>
		/// <returns>conversion succeeded or not</returns>
        public static bool ConvertMsrPnts(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, string xPath, uint schemaInfo
            , Dictionary<string, int> surveySetsDictionaly, bool importMsrCoordiante)
        {
            if (dbConnection != null && xmlDoc != null)
            {
                // The structure info is read once; DbStructureInfo_AddToDB may create or update it
                // as work names are met.
                XmlNodeList nodeList1 = SelectNodes(xPath, namespaceMgr, xmlDoc);
                DbStructureInfo structInfo = DbStructureInfo.SearchDB(dbConnection);

				foreach (XmlNode node in nodeList1)
				{
					// add
					string refAlign = XmlHelper.GetAttrString(node, "refAlign");
					// A MeasurePnts whose refAlign names no stored alignment is skipped.
					List<DbAlignment> alignmentList = DbAlignment.SearchDbByName(dbConnection, refAlign);

					if (alignmentList != null && alignmentList.Count > 0)
					{
						DbAlignment alignment = alignmentList[0];
                        // Get MeasurePnts Data from XML
                        DbFormControlMeasurePnts pnts = new DbFormControlMeasurePnts();
                        pnts.AlignmentID = alignment.AlignmentID;
                        pnts.Classification = XmlHelper.GetAttrString(node, "classification");
                        
                        // WorkName in XML
                        string tmpWorkName = XmlHelper.GetAttrString(node, "koujimei");
                        // koujimei, when present, sets the work name and updates the shared
                        // structure info.
                        if (!string.IsNullOrEmpty(tmpWorkName))
                        {
                            pnts.WorkName = tmpWorkName;

                            DbStructureInfo_AddToDB(dbConnection, ref structInfo, pnts.WorkName);
                        }

                        // Observer in XML
                        string tmpObserver = XmlHelper.GetAttrString(node, "sokuteisha");
                        if (!string.IsNullOrEmpty(tmpObserver))
                        {
                            pnts.Observer = tmpObserver;
                        }
                        // Observer in XML
                        tmpObserver = XmlHelper.GetAttrString(node, "operator");
                        // operator overrides sokuteisha when both are present.
                        if (!string.IsNullOrEmpty(tmpObserver))
                        {
                            pnts.Observer = tmpObserver;
                        }

                        pnts.Note = XmlHelper.GetAttrString(node, "desc");
                        pnts.AddToDB(dbConnection);

						// A failing measure-point conversion ends the whole call with false; rows
						// stored before it stay.
						if (ConvertMsrPnt(dbConnection, namespaceMgr, node, pnts, surveySetsDictionaly, importMsrCoordiante, schemaInfo) == false)
						{
							return false;
						}
					}
				}

				// True also when no MeasurePnts node resolved to an alignment.
				return true;

            }
            return false;
        }

        /// <summary>
        /// Creates the structure info with a fixed structure type string when none exists,
        /// otherwise rewrites the work name only when it differs; info is by reference so later
        /// calls see the created record.
        /// </summary>
        private static void DbStructureInfo_AddToDB(DBConnection dbConnection, ref DbStructureInfo info, string workName)
        {
            if (info == null)
            {
                info = new DbStructureInfo();
                info.WorkName = workName;
                info.StructureType = "道路土工";

                info.AddToDB(dbConnection);
            }
            else
            {
                if (info.WorkName != workName)
                {
                    info.WorkName = workName;
                    info.UpdateToDB(dbConnection);
                }
            }
        }

        /// <summary>
        /// Convert MeasurePnt
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="msrPntsNode">node for Measurepnts</param>
        /// <param name="parentMsrPnts">database Measureepnts</param>
        /// <param name="surveySetsDictionaly">surveyset list</param>
        /// <param name="importMsrCoordiante">is import coordinate</param>
        /// <param name="schemaInfo">schemainfo</param>
        private static bool ConvertMsrPnt(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode msrPntsNode, DbFormControlMeasurePnts parentMsrPnts
            , Dictionary<string, int> surveySetsDictionaly, bool importMsrCoordiante, uint schemaInfo)
        {
            if (dbConnection != null && msrPntsNode != null && parentMsrPnts != null && surveySetsDictionaly != null)
            {
                SchemaType schemaType;
                uint version = 0;
                GetSchemaInfo(schemaInfo, out schemaType, out version);

                // Get XSections data
                List<DbXSections> listSection = DbXSections.GetXSectionsListFromDB(dbConnection, parentMsrPnts.AlignmentID);
                // SearchDBAll loads sections, build forms, templates and composed points from the
                // database once, so per-point lookups run on lists.
                XSectionListData listData = SearchDBAll(dbConnection);

                // Measure points attach to the first cross-section set of the alignment; with
                // none, nothing is stored and true is returned.
                if (listSection.Count > 0)
                {
                    DbXSections dbXSection = listSection[0];
                    XmlNodeList nodeList2 = SelectNodes("tsf:MeasurePnt", namespaceMgr, msrPntsNode);
                    if (nodeList2 != null)
                    {
                        // Templates are narrowed to those of that set; stations are loaded once
                        // for the whole node.
                        List<DbBuildFormTemplate> templateList = DbBuildFormTemplate_GetBuildFormTemplateListFromDB(listData.ListDbBuildFormTemplate, dbXSection.XSectionsID);
                        List<DbStation> stList = DbStation.GetStationListFromDB(dbConnection);
                        foreach (XmlNode node3 in nodeList2)
                        {
                            DbFormControlMeasurePnt dbMsrPnt = new DbFormControlMeasurePnt();

                            /* get code */
                            dbMsrPnt.UserCode = XmlHelper.GetAttrString(node3, "targetPnt");

                            bool setData = false;
                            /* get buildformname */
                            string buildFormName =  XmlHelper.GetAttrString(node3, "buildFormName", string.Empty);
                            /* get controlsect */
                            Distance controlSect = XmlHelper.GetAttrDistance(node3, "controlSect");

                            /* The buildform required section change is judged */
                            if (controlSect.HasValue == false)
                            {
                                // Without controlSect the point only gets a template, chosen by
                                // build form name.
                                setData = SetFormControlMeasurePnt_UserXSection(buildFormName, templateList, ref dbMsrPnt);
                            }
                            else
                            {
                                // With controlSect the section, build form and target point are
                                // resolved; this path may refuse the point.
                                setData = SetFormControlMeasurePnt_ControlXSection(dbConnection, node3, parentMsrPnts, dbXSection, templateList, listData, schemaInfo, ref dbMsrPnt);
                            }

                            // Only accepted points are stored; the others are skipped without
                            // error.
                            if (setData == true)
                            {
                                // add dmsmeasurepnt
                                dbMsrPnt.FCMsrPntsID = parentMsrPnts.FCMsrPntsID;
                                dbMsrPnt.CumulativeDist = XmlHelper.GetAttrDistance(node3, "cumulativeDist");
                                dbMsrPnt.CLOffset = XmlHelper.GetAttrDistance(node3, "cLOffset");
                                dbMsrPnt.Note = XmlHelper.GetAttrString(node3, "desc");
                                int stID = SearchStationID(XmlHelper.GetAttrString(node3, "surveySets"), stList, surveySetsDictionaly);
                                // For TS versions above 300 an unknown survey set ends the whole
                                // conversion with false.
                                if (schemaType == SchemaType.TSFormControlData && version > 300)
                                {
                                    if (stID == 0)
                                    {
                                        return false;
                                    }
                                }

                                // add coordinate
                                DbCoordinate msrCoord = DbCoordinate_AddToDB(dbConnection, node3, importMsrCoordiante);
                                // The coordinate is stored first because both raw records refer to
                                // its point and coordinate IDs.
                                DbImpRawData impRaw = DbImpRawData_AddToDB(dbConnection, node3, msrCoord, stID);
                                DbGPSRawData gpsRaw = DbGPSData_AddToDB(dbConnection, node3, msrCoord, stID);
                                // With satellite data the point links the GPS record; otherwise it
                                // links the DbImpRawData record, which is stored in both cases.
                                if (gpsRaw != null)
                                {
                                    dbMsrPnt.ImpRawID = null;
                                    dbMsrPnt.GPSRawID = gpsRaw.GPSRawID;
                                }
                                else
                                {
                                    dbMsrPnt.ImpRawID = impRaw.ImpRawID;
                                    dbMsrPnt.GPSRawID = null;
                                }

                                dbMsrPnt.AddToDB(dbConnection);
                            }
                        }
                    }
                }

                return true;
            }
            return false;
        }


        /// <summary>
        /// Update TemplateID when form control classification is TSFormControlData
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="measurePntNode">node from file</param>
        /// <param name="parentMsrPnts">Data of measurepnts</param>
        /// <param name="xsections">Data of Xsection</param>
        /// <param name="templateList">Template data list</param>
        /// <param name="listData">data list</param>
        /// <param name="msrPnt">fcmeasurepnts</param>
		private static bool SetFormControlMeasurePnt_ControlXSection(
            DBConnection dbConnection, XmlNode measurePntNode, DbFormControlMeasurePnts parentMsrPnts, DbXSections xsections
            , List<DbBuildFormTemplate> templateList, XSectionListData listData, uint schemaInfo, ref DbFormControlMeasurePnt msrPnt)

        {
            // controlSect is a distance; the section is looked up in the database at that distance
            // within the set.
            string targetName = XmlHelper.GetAttrString(measurePntNode, "targetPnt");
            string buildFormName = XmlHelper.GetAttrString(measurePntNode, "buildFormName", string.Empty);
            Distance controlSect = XmlHelper.GetAttrDistance(measurePntNode, "controlSect");

            DbXSection xsection = DbXSection.SearchDbByCumulativeDist(dbConnection, xsections.XSectionsID, controlSect);
            if (xsection != null)
            {
                DbComposedPnt composedPnt = null;
                DbBuildForm buildForm = null;
                // found receives each qualifying build form checked, so after a miss it holds the
                // last one.
                composedPnt = SearchComposedPnt_BuildForm(dbConnection, measurePntNode
					, xsection.XSectionID, schemaInfo, listData, ref buildForm);
                /* Targetpoint has not been found, Final point that composes buildform template */
                if (composedPnt == null)
                {
                    // An unresolved target is accepted only for ExtraFormControl or Any
                    // classifications; otherwise false is returned and the point is not stored.
                    if (!(parentMsrPnts.Classification == "ExtraFormControl"
                        || parentMsrPnts.Classification == "Any"))
                    {
                        return false;
                    }

                    msrPnt.UserCode = targetName;
                    // TemplateID 0 means no template yet: it is chosen by build form name, and
                    // BuildFormID is set only when that build form uses the chosen template.
                    if (msrPnt.TemplateID == 0)
                    {
                        SetFormControlMeasurePnt_ControlXSection(buildFormName, templateList, buildForm, ref msrPnt);
                    }
                }
                /* buildform find */
                else
                {
                    /* get template ID from composedpnt */
                    msrPnt.TemplateID = composedPnt.TemplateID;

                    // A resolved point gives the template, target point and build form directly.
                    msrPnt.TargetPointID = composedPnt.ComposedPntID;
                    msrPnt.BuildFormID = composedPnt.BuildFormID;
                }

                // A distance with no section leaves these fields unset but still returns true.
                msrPnt.XSectionID = xsection.XSectionID;
            }

            return true;
        }

        /// <summary>
        /// composedpnt and buildform search
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="measurePntNode">xml node</param>
        /// <param name="xSectionID">PK of target measurepnt</param>
        private static DbComposedPnt SearchComposedPnt_BuildForm(DBConnection dbConnection, XmlNode measurePntNode
			, int xSectionID, uint schemaInfo, XSectionListData listData, ref DbBuildForm found)
        {
			SchemaType schemaType;
			uint version = 0;
			GetSchemaInfo(schemaInfo, out schemaType, out version);

			bool controlSect = XmlHelper.GetAttrBool(measurePntNode, "xSectChg");
			string buildFormName = XmlHelper.GetAttrString(measurePntNode, "buildFormName", string.Empty);
			string targetName = XmlHelper.GetAttrString(measurePntNode, "targetPnt");

			foreach (DbBuildForm build in DbBuildForm_GetBuildFormListFromDB(listData.ListBuildForm, xSectionID))
			{
                // Versions up to 300 try every build form on the section; later versions need the
                // name to match and, for a section-change point, the XSectChg flag.
                if (version <= 300 || (build.Name == buildFormName && (!controlSect || (build.Attributes & BuildFormAttributesT.XSectChg) != 0)))
                {
                    found = build;

                    DbComposedPnt composedPnt = DbComposedPnt_SearchDbByCPCode(listData.ListComposedPnt, build.BuildFormID, targetName);
                    if (composedPnt != null)
                    {
                        return composedPnt;
                    }
                }
			}
			return null;
		}

        /// <summary>
        /// update data all from Database
        /// </summary>
        /// <param name="dbConnection">database connect</param>
        /// <returns>
        /// XSectionListData</returns>
        private static XSectionListData SearchDBAll(DBConnection dbConnection)
        {
            if (dbConnection != null)
            {
                XSectionListData listData = new XSectionListData();

                // Fills a cache with sections, build forms, templates and composed points read
                // from the database for the measure-point lookups.
                List<DbXSection> listSection = DbXSection.SearchDB(dbConnection, null, false);
                listData.AddRange(listSection);

                List<DbBuildForm> listbuild = DbBuildForm.SearchDB(dbConnection, null);
                listData.AddRange(listbuild);

                List<DbBuildFormTemplate> listTemplate = DbBuildFormTemplate.SearchDB(dbConnection, null);
                listData.AddRange(listTemplate);

                List<DbComposedPnt> listCmp = DbComposedPnt.SearchDB(dbConnection, null);
                listData.AddRange(listCmp);


                return listData;
            }
            return null;
        }

        /// <summary>
        /// get buildformtemplate data list from database by xsectionid
        /// </summary>
        /// <param name="list">target list</param>
        /// <param name="xSectionsID">target id</param>
        /// <returns>
        /// buildformtemplate list</returns>
        private static List<DbBuildFormTemplate> DbBuildFormTemplate_GetBuildFormTemplateListFromDB(List<DbBuildFormTemplate> list, int xSectionsID)
        {
            // Templates of one XSections set.
            if (list != null)
            {
                return list.FindAll(
                    delegate(DbBuildFormTemplate input)
                    {
                        return (input.XSectionsID == xSectionsID);
                    });
            }
            return null;
        }

        /// <summary>
        /// get buildformlist from listdata
        /// </summary>
        /// <param name="list">list</param>
        /// <param name="xSectionID">tagert id</param>
        /// <returns>
        /// target list</returns>
        private static List<DbBuildForm> DbBuildForm_GetBuildFormListFromDB(List<DbBuildForm> list, int xSectionID)
        {
            // Build forms of one section.
            if (list != null)
            {
                return list.FindAll(
                    delegate(DbBuildForm input)
                    {
                        return (input.XSectionID == xSectionID);
                    });
            }
            return null;
        }

        /// <summary>
        /// Update TemplateID when form control classification is any or userdefine
        /// </summary>
        /// <param name="buildFormName">buildfromtemplate name</param>
        /// <param name="templateList">buildfromtemplate list</param>
        /// <param name="msrPnt">target fcmeasurepnts</param>
        private static bool SetFormControlMeasurePnt_UserXSection(string buildFormName, List<DbBuildFormTemplate> templateList, ref DbFormControlMeasurePnt msrPnt)
        {
            // With a build form name the template of that name is used when one exists; without a
            // name the first template of the set is used. Returns true in either case.
            if (!string.IsNullOrEmpty(buildFormName))
            {
                // select buildform template by name
                DbBuildFormTemplate template = templateList.Find(
                    delegate(DbBuildFormTemplate temp)
                    {
                        return (temp.Name == buildFormName);
                    });

                if (template != null)
                {
                msrPnt.TemplateID = template.TemplateID;
            }
            }
            else
            {
                msrPnt.TemplateID = templateList[0].TemplateID;
            }

            return true;
        }

        /// <summary>
        /// SetFormControlMeasurePnt(controlsection)
        /// </summary>
        /// <param name="buildFormName">buildfromtemplate name</param>
        /// <param name="templateList">buildfromtemplate list</param>
        /// <param name="buildForm">target buildform</param>
        /// <param name="msrPnt">target fcmeasurepnts</param>        
        private static bool SetFormControlMeasurePnt_ControlXSection(string buildFormName, List<DbBuildFormTemplate> templateList, DbBuildForm buildForm, ref DbFormControlMeasurePnt msrPnt)
        {
            // Same template choice as the user-section variant, plus BuildFormID when the given
            // build form uses that template.
            if (!string.IsNullOrEmpty(buildFormName))
            {
                // select buildform template by name
                DbBuildFormTemplate template = templateList.Find(
                    delegate(DbBuildFormTemplate temp)
                    {
                        return (temp.Name == buildFormName);
                    });

                if (template != null)
                {
                    msrPnt.TemplateID = template.TemplateID;

                if (buildForm != null && template.TemplateID == buildForm.TemplateID)
                {
                    msrPnt.BuildFormID = buildForm.BuildFormID;
                }
            }
            }
            else
            {
                msrPnt.TemplateID = templateList[0].TemplateID;
            }

            return true;
        }


        /// <summary>
        /// Find StationID from SurveySets
        /// </summary>
        /// <param name="surveySets">surveyset id</param>
        /// <param name="stList">Station List</param>
        /// <param name="surveySetsDictionaly">list DbStation PK became Key and StationID is Value</param>
        private static int SearchStationID(string surveySets, List<DbStation> stList, Dictionary<string, int> surveySetsDictionaly)
        {
            // Resolves a survey set name to a StationID through the dictionary, then confirms the
            // station is in the loaded list; 0 means not found.
            int result = 0;
			int stationId;
            if (surveySets != null && stList != null && surveySetsDictionaly.TryGetValue(surveySets, out stationId))
			{

				foreach (DbStation station in stList)
				{
					if (station.StationID == stationId)
					{
						result = station.StationID;
						break;
					}
				}
			}
            return result;
        }

        /// <summary>
        /// Convert DbCoordinate from Xml data
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="node">target node from file</param>
        /// <param name="importMsrCoordiante">is convert actual measurements cordinate</param>
        private static DbCoordinate DbCoordinate_AddToDB(DBConnection dbConnection, XmlNode node, bool importMsrCoordiante)
        {
            if (dbConnection != null && node != null)
            {
                // Inner text needs at least three values; the first three form the coordinate.
                string[] tmpSplit = node.InnerText.Split(' ');
                if (tmpSplit == null || tmpSplit.Length < 3)
                {
                    throw (new XmlException("MeasurePnt　Insufficient coordinates."));
                }
                DbCoordinate dbCoord = new DbCoordinate();
                dbCoord.PointCtrl.PointName = XmlHelper.GetAttrString(node, "pntName");
                dbCoord.CoordValue = new Coordinate((double)Distance.Parse(tmpSplit[0])
                    , (double)Distance.Parse(tmpSplit[1]), (double)Distance.Parse(tmpSplit[2]));

                // Without importing measured coordinates the point is also marked invisible.
                dbCoord.PointType = (importMsrCoordiante == true)
                    ? PointTypeT.MeasurePoint : (PointTypeT.MeasurePoint | PointTypeT.InvisiblePoint);
                dbCoord.DataSource = DataSource.Measure;
                dbCoord.RecordedFunction = RecordedFunction.FormControl;
                dbCoord.AddToDB(dbConnection);
                return dbCoord;
            }
            return null;
        }

        /// <summary>
        /// Convert DbImpRawData from Xml data
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="node">target node from file</param>
        /// <param name="msrCoord">cordinate data</param>
        /// <param name="stationID">station id</param>
        private static DbImpRawData DbImpRawData_AddToDB(DBConnection dbConnection, XmlNode node, DbCoordinate msrCoord, int stationID)
        {
            if (dbConnection != null && node != null && msrCoord != null)
            {
                // Links the raw record to the stored coordinate's point and coordinate IDs;
                // prismMethod gives the target type.
                DbImpRawData dbImpRaw = new DbImpRawData();
                dbImpRaw.PointID = msrCoord.PointCtrl.PointID;
                dbImpRaw.CoordID = msrCoord.CoordID;
                dbImpRaw.MsrDate = XmlHelper.GetAttrDateTime(node, "timeStamp");
                dbImpRaw.TargetType = XmlHelper.GetAttrTargetTypeNo(node, "prismMethod");
                dbImpRaw.StationID = stationID;
                dbImpRaw.AddToDB(dbConnection);
                return dbImpRaw;
            }
            return null;
        }

        /// <summary>
        /// Convert DbGPSRawData from Xml data
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="measurePntNode">target node from file</param>
        /// <param name="msrCoord">cordinate data</param>
        /// <param name="stationID">station id</param>
        private static DbGPSRawData DbGPSData_AddToDB(DBConnection dbConnection, XmlNode measurePntNode, DbCoordinate msrCoord, int stationID)
        {
            if (dbConnection != null && measurePntNode != null && msrCoord != null)
            {
                DbGPSRawData data = new DbGPSRawData();
                data.NumSatellite = XmlHelper.GetAttrInt(measurePntNode, "satNum");
                // rms is read only when the attribute is present.
                if (measurePntNode.Attributes["rms"] != null)
                {
                    data.RMS = (double)XmlHelper.GetAttrDistance(measurePntNode, "rms");
                }
                data.EpocNum = XmlHelper.GetAttrInt(measurePntNode, "epocNum");

                // A GPS record is stored only when satNum was given; null otherwise tells the
                // caller to link the DbImpRawData record.
                if (data.NumSatellite != null)
                {
                    data.PointID = msrCoord.PointCtrl.PointID;
                    data.CoordID = msrCoord.CoordID;
                    data.MsrDate = XmlHelper.GetAttrDateTime(measurePntNode, "timeStamp");
                    data.StationID = stationID;
                    data.AddToDB(dbConnection);
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// Convert Station
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="xmlDoc">xmldocument</param>
        /// <param name="xPath">xpath</param>
        /// <param name="surveySetsDictionary">survetsets dictionary</param>
        public static bool ConvertSurveySets(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, string xPath, ref Dictionary<string, int> surveySetsDictionary)
        {
            if (dbConnection != null && xmlDoc != null && surveySetsDictionary != null)
            {
                XmlNodeList nodeList1 = SelectNodes(xPath, namespaceMgr, xmlDoc);
                if (nodeList1 != null)
                {
                    // Each SurveySets node becomes one station: attributes first, then the
                    // position, which stores the station and registers its name, then reference
                    // points that need its ID.
                    foreach (XmlNode surveySetsNode in nodeList1)
                    {
                        DbStation station = new DbStation();
                        station.EquipmentType = XmlHelper.GetAttrEquipmentType(surveySetsNode, "equipmentType");
                        station.SetupWay = XmlHelper.GetAttrSetupWay(surveySetsNode, "setupType");
                        station.SetupDate = XmlHelper.GetAttrDateTime(surveySetsNode, "timeStamp");
                        station.Note = XmlHelper.GetAttrString(surveySetsNode, "desc");
                        ConvertSurveyPosition(dbConnection, surveySetsNode, ref station, ref surveySetsDictionary);
                        ConvertSurveyRefPnt(dbConnection, namespaceMgr, surveySetsNode, station);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Convert SurveyPosition
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="surveySetsNode">taget node</param>
        /// <param name="station">current station instance</param>
        /// <param name="surveySetsDictionary">current surveysets list</param>
        private static bool ConvertSurveyPosition(DBConnection dbConnection, XmlNode surveySetsNode, ref DbStation station, ref Dictionary<string, int> surveySetsDictionary)
        {
            if (dbConnection != null && surveySetsNode != null && station != null && surveySetsDictionary != null)
            {
                string name = XmlHelper.GetAttrString(surveySetsNode, "name");
                // Only the first child whose name contains SurveyPosition is used; the method
                // returns after it.
                foreach (XmlNode position in surveySetsNode.ChildNodes)
                {
                    if (position.Name.Contains("SurveyPosition"))
                    {
                        // For setups other than Resection, a named measure point supplies the
                        // station's coordinates and a new point name record.
                        if (station.SetupWay != Common.SetupWay.Resection)
                        {
                            string pointName = XmlHelper.GetAttrString(position, "pntName");
                            if (!string.IsNullOrEmpty(pointName))
                            {
                                List<DbCoordinate> coordList = DbCoordinate.SearchDbByNameAndType(dbConnection, pointName, PointTypeT.MeasurePoint);
                                if (coordList != null && coordList.Count > 0)
                                {
                                    DbCoordinate dbCoor = new DbCoordinate();
                                    dbCoor = coordList[0];
                                    station.Ni = dbCoor.CoordValue.N;
                                    station.Ei = dbCoor.CoordValue.E;
                                    station.Zi = dbCoor.CoordValue.Z;
                                    station.CoordID = dbCoor.CoordID;

                                    DbPointNameControl dbPoint = new DbPointNameControl();
                                    dbPoint.PointName = dbCoor.PointCtrl.PointName;
                                    dbPoint.AddToDB(dbConnection);
                                    station.StnPointID = dbPoint.PointID;
                                }
                            }
                        }

                        // setHeight defaults to 0.
                        station.Hi = XmlHelper.GetAttrDistance(position, "setHeight", 0);
                        // Coordinates in the inner text override any taken from the named point,
                        // and Z is reduced by Hi. Example: "100.0 200.0 15.0" with setHeight 1.5
                        // gives Zi 13.5.
                        if (position.InnerText.Length > 0)
                        {
                            string[] coord = position.InnerText.Split(' ');
                            if (coord == null || coord.Length < 3)
                            {
                                throw (new XmlException("SurveyPosition Insufficient coordinates."));
                            }
                            station.Ni = Distance.Parse(coord[0]);
                            station.Ei = Distance.Parse(coord[1]);
                            station.Zi = Distance.Parse(coord[2]);
                            station.Zi -= station.Hi;
                        }

                        station.AddToDB(dbConnection);
                        // Dictionary.Add throws on a repeated SurveySets name.
                        surveySetsDictionary.Add(name, station.StationID);

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Convert SurveyRefPnt
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="surveySetsNode">taget node</param>
        /// <param name="station">current station instance</param>
        private static bool ConvertSurveyRefPnt(DBConnection dbConnection, XmlNamespaceManager namespaceMgr, XmlNode surveySetsNode, DbStation station)
        {
            if (dbConnection != null && surveySetsNode != null && station != null)
            {
                XmlNodeList nodeList2 = SelectNodes("tsf:SurveyRefPnt", namespaceMgr, surveySetsNode);
                int i = 0;
                foreach (XmlNode node3 in nodeList2)
                {
                    DbStationRefPnt refPnt = new DbStationRefPnt();
                    refPnt.RefType = XmlHelper.GetAttrRefType(node3, "refType");
                    string targetName = XmlHelper.GetAttrString(node3, "pntName");
                    Distance targetHeight = XmlHelper.GetAttrDistance(node3, "targetHeight");
                    // The first SurveyRefPnt gets a DbBSRawData record, which also sets the
                    // station's BSInputAngle; every later one gets a DbTSRawData record.
                    if (i == 0)
                    {
                        DbBSRawData bs = DbBSRawData_AddToDB(dbConnection, targetName, targetHeight, ref station);
                        refPnt.BSRawID = bs.BSRawID;
                    }
                    else
                    {
                        DbTSRawData tsRaw = DbTSRawData_AddToDB(dbConnection, targetName, targetHeight, station.StationID);
                        refPnt.TSRawID = tsRaw.TSRawID;
                    }
                    refPnt.StationID = station.StationID;
                    refPnt.AddToDB(dbConnection);
                    ++i;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Convert DbBSRawData from Xml data
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="pntName">target point name</param>
        /// <param name="targetHeight">target height</param>
        /// <param name="station">mesurement target station</param>
        private static DbBSRawData DbBSRawData_AddToDB(DBConnection dbConnection, string pntName, Distance targetHeight, ref DbStation station)
        {
            if (dbConnection != null)
            {
                DbBSRawData data = new DbBSRawData();
                data.Ht = targetHeight;
                if (!string.IsNullOrEmpty(pntName))
                {
                    // When the name resolves to a measure point, the direction angle from the
                    // station to it is normalised and saved on the station.
                    List<DbCoordinate> coordList = DbCoordinate.SearchDbByNameAndType(dbConnection, pntName, PointTypeT.MeasurePoint);
                    if (coordList != null && coordList.Count > 0)
                    {
                        data.PointID = coordList[0].PointCtrl.PointID;
                        Angle bsInputAngle = Common.Calculation.BasicCalc2D.CalcDirAngByCoord(new Coordinate((double)station.Ni, (double)station.Ei, (double)station.Zi), coordList[0].CoordValue);
                        station.BSInputAngle = bsInputAngle.Normalization();
                        station.UpdateToDB(dbConnection);
                    }
                }

                data.StationID = station.StationID;
                // MsrDate is the conversion time in UTC, not a time from the file.
                data.MsrDate = DateTime.UtcNow;
                data.AddToDB(dbConnection);
                return data;
            }
            return null;
        }

        /// <summary>
        /// Convert DbTSRawData from Xml data
        /// </summary>
        /// <param name="dbConnection">database</param>
        /// <param name="pntName">target point name</param>
        /// <param name="targetHeight">target height</param>
        /// <param name="stationID">mesurement target stationID</param>
        private static DbTSRawData DbTSRawData_AddToDB(DBConnection dbConnection, string pntName, Distance targetHeight, int stationID)
        {
            if (dbConnection != null)
            {
                DbTSRawData data = new DbTSRawData();
                data.Ht = targetHeight;
                if (!string.IsNullOrEmpty(pntName))
                {
                    // The point link is set only when the name resolves to a stored measure point.
                    List<DbCoordinate> coordList = DbCoordinate.SearchDbByNameAndType(dbConnection, pntName, PointTypeT.MeasurePoint);
                    if (coordList != null && coordList.Count > 0)
                    {
                        data.PointID = coordList[0].PointCtrl.PointID;
                    }
                }

                data.StationID = stationID;
                data.MsrDate = DateTime.UtcNow;
                data.AddToDB(dbConnection);
                return data;
            }
            return null;
        }

        /// <summary>
        /// Is Measurepnts included in XML files
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        /// <param name="xPath">xPath</param>
        public static bool IsIncludeMeasurePnts(XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc, string xPath)
        {
            if (xmlDoc != null)
            {
                XmlNodeList nodeList = SelectNodes(xPath, namespaceMgr, xmlDoc);

                // False for an empty result, so a file without the element reports no measure
                // points.
                if (nodeList == null || nodeList.Count <= 0)
                {
                    return false;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// XmlNoteList get
        /// </summary>
        /// <param name="xPath">xpath</param>
        /// <param name="namespaceMgr">xml namespace</param>
        /// <param name="xmlDoc">XmlDocument</param>
		private static XmlNodeList SelectNodes(string xPath, XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc)
        {
            // Tries the XPath as written; when nothing matches, retries with every tsf: prefix
            // removed so files whose elements carry no namespace still match, while rgm: prefixes
            // stay. Example: "/tsf:TSFormControlData/tsf:FileInfo" becomes
            // "/TSFormControlData/FileInfo".
            XmlNodeList nodeList = xmlDoc.SelectNodes(xPath, namespaceMgr);

            if(nodeList == null || nodeList.Count == 0)
            {
                string xpath = RemoveTsfPrefix(xPath);
                nodeList = xmlDoc.SelectNodes(xpath, namespaceMgr);
            }

            return nodeList;
        }

        /// <summary>
        /// tsf replace
        /// </summary>
        /// <param name="xPath">xpath</param>
        private static string RemoveTsfPrefix(string xPath)
        {
            // Plain text replacement, so a tsf: inside a predicate is removed as well.
            return xPath.Replace("tsf:", "");
        }

        /// <summary>
        /// XmlNoteList get
        /// </summary>
        /// <param name="xPath">xmlpath</param>
        /// <param name="namespaceMgr">xml namespace</param>
        /// <param name="xmlNode">xmlnode</param>
        private static XmlNodeList SelectNodes(string xPath, XmlNamespaceManager namespaceMgr, XmlNode xmlNode)
        {
            // Same fallback, evaluated relative to a node.
            XmlNodeList nodeList2 = xmlNode.SelectNodes(xPath, namespaceMgr);

            if (nodeList2 == null || nodeList2.Count == 0)
            {
                string xpath = RemoveTsfPrefix(xPath);
                nodeList2 = xmlNode.SelectNodes(xpath, namespaceMgr);
            }

            return nodeList2;
        }

        /// <summary>
        /// XmlNode get
        /// </summary>
        /// <param name="xPath">xmlpath</param>
        /// <param name="namespaceMgr">xml namespace</param>
        /// <param name="xmlDoc">xmldocument</param>
        private static XmlNode SelectSingleNode(string xPath, XmlNamespaceManager namespaceMgr, XmlDocument xmlDoc)
        {
            // Single-node form of the same fallback; null when both tries fail.
            XmlNode node1 = xmlDoc.SelectSingleNode(xPath, namespaceMgr);

            if (node1 == null)
            {
                string xpath = RemoveTsfPrefix(xPath);
                node1 = xmlDoc.SelectSingleNode(xpath, namespaceMgr);
            }

            return node1;
        }

        /// <summary>
        /// XmlNode get
        /// </summary>
        /// <param name="xPath">xpath</param>
        /// <param name="namespaceMgr">xml namespace</param>
        /// <param name="xmlNode">xmlnode</param>
        private static XmlNode SelectSingleNode(string xPath, XmlNamespaceManager namespaceMgr, XmlNode xmlNode)
        {
            // Node-relative single-node form of the fallback.
            XmlNode node = xmlNode.SelectSingleNode(xPath, namespaceMgr);
            if (node == null)
            {
                string xpath = RemoveTsfPrefix(xPath);
                node = xmlNode.SelectSingleNode(xpath, namespaceMgr);
            }
            return node;
        }
    }

}

namespace ObveDex.Mobile.App.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObveDex.Mobile.App.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ListView_CoordinateValue
        {
            get
            {
                return ResourceManager.GetString("ListView_CoordinateValue", resourceCulture);
            }
        }

        internal static string ListView_Element
        {
            get
            {
                return ResourceManager.GetString("ListView_Element", resourceCulture);
            }
        }

        internal static string ListView_EmptyValue
        {
            get
            {
                return ResourceManager.GetString("ListView_EmptyValue", resourceCulture);
            }
        }

        internal static string ListView_ErrorValue
        {
            get
            {
                return ResourceManager.GetString("ListView_ErrorValue", resourceCulture);
            }
        }

        internal static string ListView_FrontBack
        {
            get
            {
                return ResourceManager.GetString("ListView_FrontBack", resourceCulture);
            }
        }

        internal static string ListView_LeftRight
        {
            get
            {
                return ResourceManager.GetString("ListView_LeftRight", resourceCulture);
            }
        }

        internal static string ListView_StakeoutPt
        {
            get
            {
                return ResourceManager.GetString("ListView_StakeoutPt", resourceCulture);
            }
        }

        internal static string ListView_UpDown
        {
            get
            {
                return ResourceManager.GetString("ListView_UpDown", resourceCulture);
            }
        }

        internal static string Measure_Message
        {
            get
            {
                return ResourceManager.GetString("Measure_Message", resourceCulture);
            }
        }

        internal static string QueMes_ClearStationSetup
        {
            get
            {
                return ResourceManager.GetString("QueMes_ClearStationSetup", resourceCulture);
            }
        }

        internal static string QueMes_ClearStnMsrCoordinate
        {
            get
            {
                return ResourceManager.GetString("QueMes_ClearStnMsrCoordinate", resourceCulture);
            }
        }

        internal static string QueMes_ClearSurvey
        {
            get
            {
                return ResourceManager.GetString("QueMes_ClearSurvey", resourceCulture);
            }
        }

        internal static string QueMes_RecordData
        {
            get
            {
                return ResourceManager.GetString("QueMes_RecordData", resourceCulture);
            }
        }

        internal static string WarMes_NotCoordData
        {
            get
            {
                return ResourceManager.GetString("WarMes_NotCoordData", resourceCulture);
            }
        }

        internal static string WarMes_SameInstCoord
        {
            get
            {
                return ResourceManager.GetString("WarMes_SameInstCoord", resourceCulture);
            }
        }

        internal static string WarMes_SelectPoint
        {
            get
            {
                return ResourceManager.GetString("WarMes_SelectPoint", resourceCulture);
            }
        }
    }
}

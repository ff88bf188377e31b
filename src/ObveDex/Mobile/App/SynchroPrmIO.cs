/*
 * Holds the synchronization settings in fifteen properties and moves them between memory and the
 * registry through RegistryMgr. The constructor calls Clear, so a new instance starts with the
 * values of the nested DefaultValue class. Read replaces every property with what
 * RegistryMgr.GetValue returns for a path and entry name, passing the matching default as the
 * third argument, and Write stores every property back under the same paths and names. General
 * settings sit under Settings\Service, TCC account values under its TCC subkey and Connect account
 * values under its Connect subkey. Booleans travel as 0 or 1 through BoolToInt and IntToBool, and
 * enums travel as their integer values.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// “¯Šúƒpƒ‰ƒƒ^ƒAƒNƒZƒXƒNƒ‰ƒX
    /// </summary>
    public class SynchroPrmIO
    {
        /// <summary>
        /// This is the path for the service-wide entries: the service type, the conflict mode, the
        /// extension flags and lists, and the three root paths.
        /// </summary>
        private readonly string ServiceReg = @"Settings\Service";
        private readonly string ServiceEnt = "Service";

        /// <summary>
        /// TCC account entries live one level below the service path, so their names cannot collide
        /// with the service-wide entries.
        /// </summary>
        private readonly string ServiceTCCReg = @"Settings\Service\TCC";
        private readonly string TCCDeviceIDEnt = "DeviceID";
        private readonly string TCCOrganizationEnt = "Organization";
        /// <summary>
        /// Both password entries are named "Password", which works only because this one sits under
        /// the TCC path and the Connect one under the Connect path.
        /// </summary>
        private readonly string TCCPasswordEnt = "Password";
        private readonly string TCCWorkGroupEnt = "WorkGroup";

        private readonly string ServiceConnectReg = @"Settings\Service\Connect";
        private readonly string ConnectUserNameEnt = "UserName";
        private readonly string ConnectPasswordEnt = "Password";

        /// <summary>
        /// This entry name lacks the Ent suffix but is used the same way, in Read and Write, under
        /// the service path.
        /// </summary>
        private readonly string ConflictResolution = "ConflictResolution";
        private readonly string IsExtensionAdoptEnt = "IsExtensionAdopt";
        private readonly string IsExtensionExclusionEnt = "IsExtensionExclusion";
        private readonly string ExtensionAdoptEnt = "ExtensionAdopt";
        private readonly string ExtensionExclusionEnt = "ExtensionExclusion";
        /// <summary>
        /// The entry is named PathRootLocalDevice while the property it fills is PathRootLocal;
        /// Read and Write both use this name, so the value round-trips.
        /// </summary>
        private readonly string PathRootLocalDeviceEnt = "PathRootLocalDevice";
        private readonly string PathRootTCCEnt = "PathRootTCC";
        private readonly string PathRootConnectEnt = "PathRootConnect";

        /// <summary>
        /// Ý’è’lƒfƒtƒHƒ‹ƒg’l
        /// </summary>
        private static class DefaultValue
        {
            /// <summary>
            /// “¯Šúæ
            /// </summary>
            public static ServiceType Service = ServiceType.TCC;

            /// <summary>
            /// TCCƒfƒoƒCƒXID
            /// </summary>
            public static string TCCDeviceID = string.Empty;

            /// <summary>
            /// ŠÇ—ŽÒƒ[ƒU[–¼
            /// </summary>
            public static string TCCOrganization = string.Empty;

            /// <summary>
            /// ŠÇ—ŽÒƒpƒXƒ[ƒh
            /// </summary>
            public static string TCCPassword = string.Empty;

            /// <summary>
            /// ¬‘g–¼
            /// </summary>
            public static string TCCWorkGroup = string.Empty;

            /// <summary>
            /// Connectƒ†[ƒU[–¼
            /// </summary>
            public static string ConnectUserName = string.Empty;

            /// <summary>
            /// Connectƒpƒ[ƒh
            /// </summary>
            public static string ConnectPassword = string.Empty;

            /// <summary>
            /// ‹““®Ž–‘OƒtƒQ[ƒg‰ð•ú
            /// </summary>
            public static GARTEBEX.DataExchange.FileManager.ConflictResolution ConflictResolution = GARTEBEX.DataExchange.FileManager.ConflictResolution.Datestamp;

            /// <summary>
            /// Šg’£Žqæ‚èž‚Ý
            /// </summary>
            public static bool IsExtensionAdopt = true;

            /// <summary>
            /// Šg’£ŽqœŠO
            /// </summary>
            public static bool IsExtensionExclusion = false;

            /// <summary>
            /// “¯Šúæ‚èž‚ÝŠg’£ŽqDefault
            /// </summary>
            public static string ExtensionAdopt = "csv,xml,";

            /// <summary>
            /// “¯ŠúœŠOŠg’£ŽqDefault
            /// </summary>
            public static string ExtensionExclusion = string.Empty;

            /// <summary>
            /// À‘Ì‚ÌRootƒpƒXDefault
            /// </summary>
            public static string PathRootLocalDevice = @"\Brimeto SCS900 Data";

            /// <summary>
            /// PC‚ÌRootƒpƒXDefault
            /// </summary>
            public static string PathRootLocalPC = @"C:\Brimeto Synchronizer Data\PC\Brimeto SCS900 Data";

            /// <summary>
            /// TCC‚ÌRootƒpƒXDefault
            /// </summary>
            public static string PathRootTCC = @"BrimetoSynchronizerData";

            /// <summary>
            /// Connect‚ÌRootƒpƒXDefault
            /// </summary>
            public static string PathRootConnect = @"Brimeto Synchronizer Data";

        }

        /// <summary>
        /// ƒT[ƒrƒXƒ^ƒCƒv
        /// </summary>
        public enum ServiceType
        {
            /// <summary>
            /// TCC
            /// </summary>
            TCC,

            /// <summary>
            /// Connect
            /// </summary>
            Connect,

            /// <summary>
            /// À‘Ì
            /// </summary>
            Device
        }

        /// <summary>
        /// “¯Šúƒpƒ‰ƒƒ^ƒŒƒWƒXƒgƒŠ’è‹`
        /// </summary>
        public SynchroPrmIO()
        {
            // Because Clear runs here, every property holds its DefaultValue before any Read, and
            // calling Write on a fresh instance stores the defaults.
            Clear();
        }

        #region ƒvƒƒpƒeƒB

        /// <summary>
        /// “¯Šúæ
        /// </summary>
        public ServiceType Service { set; get; }

        /// <summary>
        /// TCCƒfƒoƒCƒXID
        /// </summary>
        public string TCCDeviceID { set; get; }

        /// <summary>
        /// ŠÇ—ŽÒ–¼
        /// </summary>
        public string TCCOrganization { set; get; }

        /// <summary>
        /// ŠÇ—ŽÒPassword
        /// </summary>
        public string TCCPassword { set; get; }

        /// <summary>
        /// ¬‘gƒ[ƒNƒXƒy[ƒXID
        /// </summary>
        public string TCCWorkGroup { set; get; }

        /// <summary>
        /// Connectƒ†[ƒU[–¼
        /// </summary>
        public string ConnectUserName { set; get; }

        /// <summary>
        /// Connectƒpƒ[ƒh
        /// </summary>
        public string ConnectPassword { set; get; }

        /// <summary>
        /// ”’lF1
        /// E•¶Žš—ñF’lF‹““®Ž–‘OƒtƒQ[ƒg‰ð••ûŽ®UTICKS,DATE,MANUAL,SKIP
        /// E“à•”“o˜^’lF2
        /// UTICKSF1,DATESTAMPF2,MANUALF3,SKIPF4,
        /// </summary>
        public GARTEBEX.DataExchange.FileManager.ConflictResolution Conflict { set; get; }

        /// <summary>
        /// Šg’£Žqæ‚èž‚Ý
        /// </summary>
        public bool IsExtensionAdopt { set; get; }

        /// <summary>
        /// Šg’£ŽqœŠO
        /// </summary>
        public bool IsExtensionExclusion { set; get; }

        /// <summary>
        /// “¯Šúæ‚èž‚ÝŠg’£Žq
        /// </summary>
        public string ExtensionAdopt { set; get; }

        /// <summary>
        /// “¯ŠúœŠOŠg’£Žq
        /// </summary>
        public string ExtensionExclusion { set; get; }

        /// <summary>
        /// À‘Ì‚ÌRootƒpƒX
        /// </summary>
        public string PathRootLocal { set; get; }

        /// <summary>
        /// TCC‚ÌRootƒpƒX
        /// </summary>
        public string PathRootTCC { set; get; }

        /// <summary>
        /// Connect‚ÌRootƒpƒX
        /// </summary>
        public string PathRootConnect { set; get; }

        #endregion ƒvƒƒpƒeƒB

        #region Œöƒƒ\ƒbƒhi“Ç‚Ýo‚µ•¶hˆ—j

        /// <summary>
        /// “¯Šúƒpƒ‰ƒƒ^“Ç‚Ýo‚µ
        /// </summary>
        public void Read()
        {
            // The stored integer is cast to ServiceType without a range check: 0 gives TCC, 1
            // Connect, 2 Device, and a stored 5 gives an undefined ServiceType value rather than
            // an error.
            this.Service = (ServiceType)RegistryMgr.GetValue(this.ServiceReg, this.ServiceEnt, (int)DefaultValue.Service);
            // Conflict is read as an integer and cast to the ConflictResolution enum in the same
            // unchecked way; the default passed is that enum's Datestamp value as an int.
            this.Conflict = (GARTEBEX.DataExchange.FileManager.ConflictResolution)RegistryMgr.GetValue(this.ServiceReg, ConflictResolution, (int)DefaultValue.ConflictResolution);

            int iTemp;
            // The boolean default goes in through BoolToInt and the result comes out through
            // IntToBool, so any nonzero stored value reads as true. For example, a stored 2
            // becomes true, and the next Write stores it as 1.
            iTemp = (int)RegistryMgr.GetValue(this.ServiceReg, this.IsExtensionAdoptEnt, SynchroPrmIO.BoolToInt(DefaultValue.IsExtensionAdopt));
            this.IsExtensionAdopt = SynchroPrmIO.IntToBool(iTemp);
            iTemp = (int)RegistryMgr.GetValue(this.ServiceReg, this.IsExtensionExclusionEnt, SynchroPrmIO.BoolToInt(DefaultValue.IsExtensionExclusion));
            this.IsExtensionExclusion = SynchroPrmIO.IntToBool(iTemp);

            // The extension lists are kept as single strings; the default for the adopt list is
            // "csv,xml," exactly as written, trailing comma included.
            this.ExtensionAdopt = (string)RegistryMgr.GetValue(this.ServiceReg, this.ExtensionAdoptEnt, DefaultValue.ExtensionAdopt);
            this.ExtensionExclusion = (string)RegistryMgr.GetValue(this.ServiceReg, this.ExtensionExclusionEnt, DefaultValue.ExtensionExclusion);

            // The local root path is read from the PathRootLocalDevice entry, and its default is
            // DefaultValue.PathRootLocalDevice.
            this.PathRootLocal = (string)RegistryMgr.GetValue(this.ServiceReg, this.PathRootLocalDeviceEnt, DefaultValue.PathRootLocalDevice);
            this.PathRootTCC = (string)RegistryMgr.GetValue(this.ServiceReg, this.PathRootTCCEnt, DefaultValue.PathRootTCC);
            this.PathRootConnect = (string)RegistryMgr.GetValue(this.ServiceReg, this.PathRootConnectEnt, DefaultValue.PathRootConnect);

            // The four TCC values come from the TCC subkey, each with an empty-string default.
            this.TCCDeviceID = (string)RegistryMgr.GetValue(this.ServiceTCCReg, this.TCCDeviceIDEnt, DefaultValue.TCCDeviceID);
            this.TCCOrganization = (string)RegistryMgr.GetValue(this.ServiceTCCReg, this.TCCOrganizationEnt, DefaultValue.TCCOrganization);
            this.TCCPassword = (string)RegistryMgr.GetValue(this.ServiceTCCReg, this.TCCPasswordEnt, DefaultValue.TCCPassword);
            this.TCCWorkGroup = (string)RegistryMgr.GetValue(this.ServiceTCCReg, this.TCCWorkGroupEnt, DefaultValue.TCCWorkGroup);

            // The Connect user name and password come from the Connect subkey, also with
            // empty-string defaults.
            this.ConnectUserName = (string)RegistryMgr.GetValue(this.ServiceConnectReg, this.ConnectUserNameEnt, DefaultValue.ConnectUserName);
            this.ConnectPassword = (string)RegistryMgr.GetValue(this.ServiceConnectReg, this.ConnectPasswordEnt, DefaultValue.ConnectPassword);
        }

        /// <summary>
        /// “¯Šúƒpƒ‰ƒƒ^ƒtƒ@ƒCƒ‹‚Ö‘‚«ž‚Ý
        /// </summary>
        public void Write()
        {
            // Each SetValue call is separate, with no rollback here: if one throws, the calls
            // before it have already run and the rest are skipped.
            RegistryMgr.SetValue(this.ServiceReg, this.ServiceEnt, (int)this.Service);
            RegistryMgr.SetValue(this.ServiceReg, this.ConflictResolution, (int)this.Conflict);

            // Booleans are stored as 1 or 0, which IntToBool in Read turns back into the same
            // values.
            RegistryMgr.SetValue(this.ServiceReg, this.IsExtensionAdoptEnt, SynchroPrmIO.BoolToInt(this.IsExtensionAdopt));
            RegistryMgr.SetValue(this.ServiceReg, this.IsExtensionExclusionEnt, SynchroPrmIO.BoolToInt(this.IsExtensionExclusion));

            RegistryMgr.SetValue(this.ServiceReg, this.ExtensionAdoptEnt, this.ExtensionAdopt);
            RegistryMgr.SetValue(this.ServiceReg, this.ExtensionExclusionEnt, this.ExtensionExclusion);

            // PathRootLocal goes to the PathRootLocalDevice entry, the same name Read takes it
            // from.
            RegistryMgr.SetValue(this.ServiceReg, this.PathRootLocalDeviceEnt, this.PathRootLocal);
            RegistryMgr.SetValue(this.ServiceReg, this.PathRootTCCEnt, this.PathRootTCC);
            RegistryMgr.SetValue(this.ServiceReg, this.PathRootConnectEnt, this.PathRootConnect);

            // TCC values go to the TCC subkey and Connect values to the Connect subkey, mirroring
            // Read path for path.
            RegistryMgr.SetValue(this.ServiceTCCReg, this.TCCDeviceIDEnt, this.TCCDeviceID);
            RegistryMgr.SetValue(this.ServiceTCCReg, this.TCCOrganizationEnt, this.TCCOrganization);
            RegistryMgr.SetValue(this.ServiceTCCReg, this.TCCPasswordEnt, this.TCCPassword);
            RegistryMgr.SetValue(this.ServiceTCCReg, this.TCCWorkGroupEnt, this.TCCWorkGroup);

            RegistryMgr.SetValue(this.ServiceConnectReg, this.ConnectUserNameEnt, this.ConnectUserName);
            RegistryMgr.SetValue(this.ServiceConnectReg, this.ConnectPasswordEnt, this.ConnectPassword);
        }

        /// <summary>
        /// “¯Šúƒpƒ‰ƒƒ^‰Šú’l‚ÌÝ’è
        /// </summary>
        public void Clear()
        {
            // DefaultValue's fields are mutable statics reachable only inside this class; Clear,
            // the constructor through Clear, and Read all take their defaults from them.
            this.Service = SynchroPrmIO.DefaultValue.Service;
            this.TCCDeviceID = SynchroPrmIO.DefaultValue.TCCDeviceID;
            this.TCCOrganization = SynchroPrmIO.DefaultValue.TCCOrganization;
            this.TCCPassword = SynchroPrmIO.DefaultValue.TCCPassword;
            this.TCCWorkGroup = SynchroPrmIO.DefaultValue.TCCWorkGroup;
            this.ConnectUserName = SynchroPrmIO.DefaultValue.ConnectUserName;
            this.ConnectPassword = SynchroPrmIO.DefaultValue.ConnectPassword;
            this.Conflict = SynchroPrmIO.DefaultValue.ConflictResolution;
            this.IsExtensionAdopt = SynchroPrmIO.DefaultValue.IsExtensionAdopt;
            this.IsExtensionExclusion = SynchroPrmIO.DefaultValue.IsExtensionExclusion;
            this.ExtensionAdopt = SynchroPrmIO.DefaultValue.ExtensionAdopt;
            this.ExtensionExclusion = SynchroPrmIO.DefaultValue.ExtensionExclusion;
            // PathRootLocal is reset to the PathRootLocalDevice default, the same value Read falls
            // back to.
            this.PathRootLocal = SynchroPrmIO.DefaultValue.PathRootLocalDevice;
            this.PathRootTCC = SynchroPrmIO.DefaultValue.PathRootTCC;
            this.PathRootConnect = SynchroPrmIO.DefaultValue.PathRootConnect;
        }

        #endregion Œöƒƒ\ƒbƒhi“Ç‚Ýo‚µ•¶hˆ—j

        /// <summary>
        /// intŒ^‚ðboolŒ^‚É•ÏŠ·
        /// </summary>
        /// <param name="input"></param>
        /// <returns>—áFintŒ^: 0ˆÈŠOboolŒ^: true, intŒ^: 0boolŒ^: false</returns>
        internal static bool IntToBool(int input)
        {
            // Only zero maps to false; every other value, negatives included, maps to true, so -1
            // gives true.
            if (input == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// boolŒ^‚ðintŒ^‚É•ÏŠ·
        /// </summary>
        /// <param name="input"></param>
        /// <returns>—áFintŒ^:1, boolŒ^: true, intŒ^:0, boolŒ^: false</returns>
        internal static int BoolToInt(bool input)
        {
            // True gives 1 and false gives 0, so bool to int to bool returns the original, while
            // int to bool to int turns every nonzero value into 1.
            if (input == true)
            {
                return 1;
            }

            return 0;
        }
    }
}

namespace ObveDex.Mobile.App.Properties
{
    [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.CompilerGenerated()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObveDex.Mobile.App.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string BP {
            get {
                return ResourceManager.GetString("BP", resourceCulture);
            }
        }

        internal static string EP {
            get {
                return ResourceManager.GetString("EP", resourceCulture);
            }
        }

        internal static string ExplainJobCreateFormControl {
            get {
                return ResourceManager.GetString("ExplainJobCreateFormControl", resourceCulture);
            }
        }

        internal static string ExplainJobCreateNormal {
            get {
                return ResourceManager.GetString("ExplainJobCreateNormal", resourceCulture);
            }
        }

        internal static string FileDialog_Filter {
            get {
                return ResourceManager.GetString("FileDialog_Filter", resourceCulture);
            }
        }

        internal static string FileDialog_Filter_Job {
            get {
                return ResourceManager.GetString("FileDialog_Filter_Job", resourceCulture);
            }
        }

        internal static string Job {
            get {
                return ResourceManager.GetString("Job", resourceCulture);
            }
        }

        internal static string JobCopyToHeaderFormat {
            get {
                return ResourceManager.GetString("JobCopyToHeaderFormat", resourceCulture);
            }
        }

        internal static string JobNameTitle {
            get {
                return ResourceManager.GetString("JobNameTitle", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap JobBellerioLogo {
            get {
                object obj = ResourceManager.GetObject("JobBellerioLogo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap JobOemLogo {
            get {
                object obj = ResourceManager.GetObject("JobOemLogo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap JobOemLogoPC {
            get {
                object obj = ResourceManager.GetObject("JobOemLogoPC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string JobPackageBasic {
            get {
                return ResourceManager.GetString("JobPackageBasic", resourceCulture);
            }
        }

        internal static string JobPackageBasicFormctrl {
            get {
                return ResourceManager.GetString("JobPackageBasicFormctrl", resourceCulture);
            }
        }

        internal static string JobPackageBasicFormctrlTsuikai {
            get {
                return ResourceManager.GetString("JobPackageBasicFormctrlTsuikai", resourceCulture);
            }
        }

        internal static string JobPackageBasicFormctrlV4 {
            get {
                return ResourceManager.GetString("JobPackageBasicFormctrlV4", resourceCulture);
            }
        }

        internal static string JobPackageBasicFormctrlV4Tsuikai {
            get {
                return ResourceManager.GetString("JobPackageBasicFormctrlV4Tsuikai", resourceCulture);
            }
        }

        internal static string JobPackageFormctrl {
            get {
                return ResourceManager.GetString("JobPackageFormctrl", resourceCulture);
            }
        }

        internal static string JobPackageTsuikai {
            get {
                return ResourceManager.GetString("JobPackageTsuikai", resourceCulture);
            }
        }

        internal static string JobTypeDekigata {
            get {
                return ResourceManager.GetString("JobTypeDekigata", resourceCulture);
            }
        }

        internal static string JobTypeNormal {
            get {
                return ResourceManager.GetString("JobTypeNormal", resourceCulture);
            }
        }

        internal static string JobTypeTitle {
            get {
                return ResourceManager.GetString("JobTypeTitle", resourceCulture);
            }
        }

        internal static string LabelCumulativeDist {
            get {
                return ResourceManager.GetString("LabelCumulativeDist", resourceCulture);
            }
        }

        internal static string LabelNO_AddDist {
            get {
                return ResourceManager.GetString("LabelNO_AddDist", resourceCulture);
            }
        }

        internal static string LabelSK_2digit {
            get {
                return ResourceManager.GetString("LabelSK_2digit", resourceCulture);
            }
        }

        internal static string LabelSP {
            get {
                return ResourceManager.GetString("LabelSP", resourceCulture);
            }
        }

        internal static string ListView_Column_Column {
            get {
                return ResourceManager.GetString("ListView_Column_Column", resourceCulture);
            }
        }

        internal static string ListView_Column_Results {
            get {
                return ResourceManager.GetString("ListView_Column_Results", resourceCulture);
            }
        }

        internal static string MessageAlreadyJobChange {
            get {
                return ResourceManager.GetString("MessageAlreadyJobChange", resourceCulture);
            }
        }

        internal static string MessageAlreadyJobCopy {
            get {
                return ResourceManager.GetString("MessageAlreadyJobCopy", resourceCulture);
            }
        }

        internal static string MessageAlreadyJobExist {
            get {
                return ResourceManager.GetString("MessageAlreadyJobExist", resourceCulture);
            }
        }

        internal static string MessageAlreadyJobFile {
            get {
                return ResourceManager.GetString("MessageAlreadyJobFile", resourceCulture);
            }
        }

        internal static string MessageAlreadyJobNameExist {
            get {
                return ResourceManager.GetString("MessageAlreadyJobNameExist", resourceCulture);
            }
        }

        internal static string MessageConfirmDeleteSelectedJob {
            get {
                return ResourceManager.GetString("MessageConfirmDeleteSelectedJob", resourceCulture);
            }
        }

        internal static string MessageConfirmImportMsrPntCoord {
            get {
                return ResourceManager.GetString("MessageConfirmImportMsrPntCoord", resourceCulture);
            }
        }

        internal static string MessageConvJobFile {
            get {
                return ResourceManager.GetString("MessageConvJobFile", resourceCulture);
            }
        }

        internal static string MessageCopyFinish {
            get {
                return ResourceManager.GetString("MessageCopyFinish", resourceCulture);
            }
        }

        internal static string MessageCreateNewJob {
            get {
                return ResourceManager.GetString("MessageCreateNewJob", resourceCulture);
            }
        }

        internal static string MessageDeleteConfirmFormat {
            get {
                return ResourceManager.GetString("MessageDeleteConfirmFormat", resourceCulture);
            }
        }

        internal static string MessageDesignDataAlignmentMismatch {
            get {
                return ResourceManager.GetString("MessageDesignDataAlignmentMismatch", resourceCulture);
            }
        }

        internal static string MessageDesignDataDifferentRoad {
            get {
                return ResourceManager.GetString("MessageDesignDataDifferentRoad", resourceCulture);
            }
        }

        internal static string MessageDesignDataHorizontalEndTooShort {
            get {
                return ResourceManager.GetString("MessageDesignDataHorizontalEndTooShort", resourceCulture);
            }
        }

        internal static string MessageDesignDataHorizontalMismatch {
            get {
                return ResourceManager.GetString("MessageDesignDataHorizontalMismatch", resourceCulture);
            }
        }

        internal static string MessageDesignDataHorizontalStartTooShort {
            get {
                return ResourceManager.GetString("MessageDesignDataHorizontalStartTooShort", resourceCulture);
            }
        }

        internal static string MessageDesignDataTypeMissmatch {
            get {
                return ResourceManager.GetString("MessageDesignDataTypeMissmatch", resourceCulture);
            }
        }

        internal static string MessageDesignDataVerticalMismatch {
            get {
                return ResourceManager.GetString("MessageDesignDataVerticalMismatch", resourceCulture);
            }
        }

        internal static string MessageDesignDataXSectionMisMatch {
            get {
                return ResourceManager.GetString("MessageDesignDataXSectionMisMatch", resourceCulture);
            }
        }

        internal static string MessageFailChangeJobName {
            get {
                return ResourceManager.GetString("MessageFailChangeJobName", resourceCulture);
            }
        }

        internal static string MessageFailCopyJob {
            get {
                return ResourceManager.GetString("MessageFailCopyJob", resourceCulture);
            }
        }

        internal static string MessageFailCreateJob {
            get {
                return ResourceManager.GetString("MessageFailCreateJob", resourceCulture);
            }
        }

        internal static string MessageFailDelete {
            get {
                return ResourceManager.GetString("MessageFailDelete", resourceCulture);
            }
        }

        internal static string MessageFailOldJobData {
            get {
                return ResourceManager.GetString("MessageFailOldJobData", resourceCulture);
            }
        }

        internal static string MessageFailReadFile {
            get {
                return ResourceManager.GetString("MessageFailReadFile", resourceCulture);
            }
        }

        internal static string MessageFailReadJobFiles {
            get {
                return ResourceManager.GetString("MessageFailReadJobFiles", resourceCulture);
            }
        }

        internal static string MessageFailSaveFile {
            get {
                return ResourceManager.GetString("MessageFailSaveFile", resourceCulture);
            }
        }

        internal static string MessageInputJobName {
            get {
                return ResourceManager.GetString("MessageInputJobName", resourceCulture);
            }
        }

        internal static string MessageLogRepair {
            get {
                return ResourceManager.GetString("MessageLogRepair", resourceCulture);
            }
        }

        internal static string MessageLowDiskFreeSpace {
            get {
                return ResourceManager.GetString("MessageLowDiskFreeSpace", resourceCulture);
            }
        }

        internal static string MessageNoDiskFreeSpace {
            get {
                return ResourceManager.GetString("MessageNoDiskFreeSpace", resourceCulture);
            }
        }

        internal static string MessageNoInputCopyJob {
            get {
                return ResourceManager.GetString("MessageNoInputCopyJob", resourceCulture);
            }
        }

        internal static string MessageNoInputRestoreJob {
            get {
                return ResourceManager.GetString("MessageNoInputRestoreJob", resourceCulture);
            }
        }

        internal static string MessageNoJobDirectory {
            get {
                return ResourceManager.GetString("MessageNoJobDirectory", resourceCulture);
            }
        }

        internal static string MessageNoJobFile {
            get {
                return ResourceManager.GetString("MessageNoJobFile", resourceCulture);
            }
        }

        internal static string MessageNoJobFileName {
            get {
                return ResourceManager.GetString("MessageNoJobFileName", resourceCulture);
            }
        }

        internal static string MessageNoSelectJob {
            get {
                return ResourceManager.GetString("MessageNoSelectJob", resourceCulture);
            }
        }

        internal static string MessageNoSelectJobFile {
            get {
                return ResourceManager.GetString("MessageNoSelectJobFile", resourceCulture);
            }
        }

        internal static string MessageNotConnectUSB {
            get {
                return ResourceManager.GetString("MessageNotConnectUSB", resourceCulture);
            }
        }

        internal static string MessageNotPermitChangeNameOfSelectJob {
            get {
                return ResourceManager.GetString("MessageNotPermitChangeNameOfSelectJob", resourceCulture);
            }
        }

        internal static string MessageNotPermitRestoreOfSelectJob {
            get {
                return ResourceManager.GetString("MessageNotPermitRestoreOfSelectJob", resourceCulture);
            }
        }

        internal static string MessageNotPermitSameFile {
            get {
                return ResourceManager.GetString("MessageNotPermitSameFile", resourceCulture);
            }
        }

        internal static string MessageNotPermitSameName {
            get {
                return ResourceManager.GetString("MessageNotPermitSameName", resourceCulture);
            }
        }

        internal static string MessageNotPermitSelectJob {
            get {
                return ResourceManager.GetString("MessageNotPermitSelectJob", resourceCulture);
            }
        }

        internal static string MessageNotTsFormControlJOB {
            get {
                return ResourceManager.GetString("MessageNotTsFormControlJOB", resourceCulture);
            }
        }

        internal static string MessageNotWriteAccessPermission {
            get {
                return ResourceManager.GetString("MessageNotWriteAccessPermission", resourceCulture);
            }
        }

        internal static string MessageNoXmlFile {
            get {
                return ResourceManager.GetString("MessageNoXmlFile", resourceCulture);
            }
        }

        internal static string MessageSelectDeleteJob {
            get {
                return ResourceManager.GetString("MessageSelectDeleteJob", resourceCulture);
            }
        }

        internal static string MessageSelectJob {
            get {
                return ResourceManager.GetString("MessageSelectJob", resourceCulture);
            }
        }

        internal static string OFF {
            get {
                return ResourceManager.GetString("OFF", resourceCulture);
            }
        }

        internal static string ON {
            get {
                return ResourceManager.GetString("ON", resourceCulture);
            }
        }

        internal static string Plus {
            get {
                return ResourceManager.GetString("Plus", resourceCulture);
            }
        }

        internal static string QueMes_ClearRecentJob {
            get {
                return ResourceManager.GetString("QueMes_ClearRecentJob", resourceCulture);
            }
        }

        internal static string QueMes_Overwrite {
            get {
                return ResourceManager.GetString("QueMes_Overwrite", resourceCulture);
            }
        }

        internal static string QueMes_ScaleCorrOtherOne {
            get {
                return ResourceManager.GetString("QueMes_ScaleCorrOtherOne", resourceCulture);
            }
        }

        internal static string QueMes_SetControlJob {
            get {
                return ResourceManager.GetString("QueMes_SetControlJob", resourceCulture);
            }
        }

        internal static string QueMes_StopControlJob {
            get {
                return ResourceManager.GetString("QueMes_StopControlJob", resourceCulture);
            }
        }

        internal static string SelectJob_BC {
            get {
                return ResourceManager.GetString("SelectJob_BC", resourceCulture);
            }
        }

        internal static string SelectJob_DBVer {
            get {
                return ResourceManager.GetString("SelectJob_DBVer", resourceCulture);
            }
        }

        internal static string SelectJob_EC {
            get {
                return ResourceManager.GetString("SelectJob_EC", resourceCulture);
            }
        }

        internal static string SelectJob_IP {
            get {
                return ResourceManager.GetString("SelectJob_IP", resourceCulture);
            }
        }

        internal static string SelectJob_KA {
            get {
                return ResourceManager.GetString("SelectJob_KA", resourceCulture);
            }
        }

        internal static string SelectJob_KE {
            get {
                return ResourceManager.GetString("SelectJob_KE", resourceCulture);
            }
        }

        internal static string SelectJob_NO {
            get {
                return ResourceManager.GetString("SelectJob_NO", resourceCulture);
            }
        }

        internal static string SelectJob_SchemaVersion {
            get {
                return ResourceManager.GetString("SelectJob_SchemaVersion", resourceCulture);
            }
        }

        internal static string SelectJob_SP {
            get {
                return ResourceManager.GetString("SelectJob_SP", resourceCulture);
            }
        }

        internal static string SelectJob_Title {
            get {
                return ResourceManager.GetString("SelectJob_Title", resourceCulture);
            }
        }

        internal static string SelectJobAzimuthNorth {
            get {
                return ResourceManager.GetString("SelectJobAzimuthNorth", resourceCulture);
            }
        }

        internal static string SelectJobAzimuthSouth {
            get {
                return ResourceManager.GetString("SelectJobAzimuthSouth", resourceCulture);
            }
        }

        internal static string SelectJobAzimuthZero {
            get {
                return ResourceManager.GetString("SelectJobAzimuthZero", resourceCulture);
            }
        }

        internal static string SelectJobCorrection {
            get {
                return ResourceManager.GetString("SelectJobCorrection", resourceCulture);
            }
        }

        internal static string SelectJobCRCorrection {
            get {
                return ResourceManager.GetString("SelectJobCRCorrection", resourceCulture);
            }
        }

        internal static string SelectJobCreationTime {
            get {
                return ResourceManager.GetString("SelectJobCreationTime", resourceCulture);
            }
        }

        internal static string SelectJobLastWriteTime {
            get {
                return ResourceManager.GetString("SelectJobLastWriteTime", resourceCulture);
            }
        }

        internal static string SelectJobMapScale {
            get {
                return ResourceManager.GetString("SelectJobMapScale", resourceCulture);
            }
        }

        internal static string SelectJobPtNameMethod {
            get {
                return ResourceManager.GetString("SelectJobPtNameMethod", resourceCulture);
            }
        }

        internal static string WarMes_CanNOTImportSchemaVer4 {
            get {
                return ResourceManager.GetString("WarMes_CanNOTImportSchemaVer4", resourceCulture);
            }
        }

        internal static string WarMes_DifferCurrentAndControl {
            get {
                return ResourceManager.GetString("WarMes_DifferCurrentAndControl", resourceCulture);
            }
        }

        internal static string WarMes_ExceptionDesignData {
            get {
                return ResourceManager.GetString("WarMes_ExceptionDesignData", resourceCulture);
            }
        }

        internal static string WarMes_InvalidStringInput {
            get {
                return ResourceManager.GetString("WarMes_InvalidStringInput", resourceCulture);
            }
        }

        internal static string WarMes_MissingXmlItem {
            get {
                return ResourceManager.GetString("WarMes_MissingXmlItem", resourceCulture);
            }
        }

        internal static string WarMes_ScaleCorrFailCalc {
            get {
                return ResourceManager.GetString("WarMes_ScaleCorrFailCalc", resourceCulture);
            }
        }

        internal static string WarMes_ScaleCorrOverRange {
            get {
                return ResourceManager.GetString("WarMes_ScaleCorrOverRange", resourceCulture);
            }
        }

        internal static string WarMes_SDCardMemoryNotInsert {
            get {
                return ResourceManager.GetString("WarMes_SDCardMemoryNotInsert", resourceCulture);
            }
        }

        internal static string WarMes_USBMemoryNotInsert {
            get {
                return ResourceManager.GetString("WarMes_USBMemoryNotInsert", resourceCulture);
            }
        }

        internal static string WarMesNotPermitSelectControlJob {
            get {
                return ResourceManager.GetString("WarMesNotPermitSelectControlJob", resourceCulture);
            }
        }

        internal static string WarMesNotPermitSetControlOfSelectJob {
            get {
                return ResourceManager.GetString("WarMesNotPermitSetControlOfSelectJob", resourceCulture);
            }
        }
    }
}

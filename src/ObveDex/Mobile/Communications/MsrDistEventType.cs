namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// Members take implicit values 0 to 8, so inserting or reordering renumbers them.
    /// </summary>
    public enum MsrDistEventType
    {
        StartAccMsr,
        StartNormalMsr,
        StartFastMsr,
        StartTrackingMsr,
        GetDistData,
        GetAveDist,
        StopMsr,
        ResetMsr,
        /// <summary>信号強度の変化 (SensorDataForm, EdmSignalChanged)</summary>
        GetSignalData
    };
}

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// Members take implicit values 0 to 7, so inserting or reordering renumbers them.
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
        ResetMsr
    };
}

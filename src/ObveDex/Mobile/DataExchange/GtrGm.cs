namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// 道路線形(GtrGm)要素
    /// GTFormControlData のデシリアライズ用の型（取込みは XmlConvHelper が行うため、要素の中身は参照しない）
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.lormedor.example/GTFormControl-1.0")]
    public class GtrGm
    {
    }
}

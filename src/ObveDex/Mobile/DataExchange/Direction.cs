using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace ObveDex.Mobile.DataExchange
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.lormedor.jp/GTFormControl-1.0")]
    public enum Direction
    {
        /// <remarks/>
        cw,
        /// <remarks/>
        ccw,
    }


}

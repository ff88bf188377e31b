#pragma warning disable 1591

namespace ObveDex.Mobile.DataExchange {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.lormedor.jp/GTFormControl-1.0")]
    public enum PVIPVIType {
        
        /// <remarks/>
        始点,
        
        /// <remarks/>
        中間点,
        
        /// <remarks/>
        終点,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.lormedor.jp/GTFormControl-1.0")]
    public enum ComposedPntComponentType {
        
        /// <remarks/>
        Percent,
        
        /// <remarks/>
        Rate,

        /// <remarks/>
        Elevation,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.lormedor.jp/GTFormControl-1.0")]
    public enum ComposedPntLocation {
        
        /// <remarks/>
        Center,
        
        /// <remarks/>
        Left,
        
        /// <remarks/>
        Right,
    }
}

#pragma warning restore 1591

namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TaxTableTaxTableEntry {
        
        public string TaxType;
        
        public string Description;
        
        [System.Xml.Serialization.XmlElementAttribute("TaxCodeDetails")]
        public TaxTableTaxTableEntryTaxCodeDetails[] TaxCodeDetails;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TaxTableTaxTableEntryTaxCodeDetails {
        
        public string TaxCode;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime EffectiveDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EffectiveDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ExpirationDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpirationDateSpecified;
        
        public string Description;
        
        [System.Xml.Serialization.XmlElementAttribute("TaxPercentage")]
        public string Item;
        
        public decimal BaseRate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaseRateSpecified;
        
        public TaxTableTaxTableEntryTaxCodeDetailsCountry Country;
        
        public string Region;
    }
}

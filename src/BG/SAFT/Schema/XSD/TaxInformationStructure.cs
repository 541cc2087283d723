namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TaxInformationStructure {
        
        public string TaxType;
        
        public string TaxCode;
        
        public decimal TaxPercentage;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxPercentageSpecified;
        
        public decimal TaxBase;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxBaseSpecified;
        
        public string TaxBaseDescription;
        
        public AmountStructure TaxAmount;
        
        public string TaxExemptionReason;
        
        public string TaxDeclarationPeriod;
    }
}

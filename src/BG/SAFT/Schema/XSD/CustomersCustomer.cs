namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CustomersCustomer {
        
        public CompanyStructure CompanyStructure;
        
        public string CustomerID;
        
        public CustomersCustomerSelfBillingIndicator SelfBillingIndicator;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SelfBillingIndicatorSpecified;
        
        public string AccountID;
        
        [System.Xml.Serialization.XmlElementAttribute("OpeningCreditBalance", typeof(decimal))]
        [System.Xml.Serialization.XmlElementAttribute("OpeningDebitBalance", typeof(decimal))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public decimal Item;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType3 ItemElementName;
        
        [System.Xml.Serialization.XmlElementAttribute("ClosingCreditBalance", typeof(decimal))]
        [System.Xml.Serialization.XmlElementAttribute("ClosingDebitBalance", typeof(decimal))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Item1ElementName")]
        public decimal Item1;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Item1ChoiceType1 Item1ElementName;
    }
}

namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BankAccountStructure {
        
        [System.Xml.Serialization.XmlElementAttribute("AccountName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("AccountNumber", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("IBANNumber", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("SortCode", typeof(SortCodeStructure))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items;
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName;
    }
}

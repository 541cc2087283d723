namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ContactInformationStructure {
        
        public PersonNameStructure ContactPerson;
        
        [System.Xml.Serialization.XmlElementAttribute("Telephone")]
        public string[] Telephone;
        
        public string Fax;
        
        [System.Xml.Serialization.XmlElementAttribute("Email")]
        public string[] Email;
        
        [System.Xml.Serialization.XmlElementAttribute("Website")]
        public string[] Website;
    }
}

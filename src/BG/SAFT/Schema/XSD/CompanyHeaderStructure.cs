namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CompanyHeaderStructure {
        
        public string RegistrationNumber;
        
        public string Name;
        
        [System.Xml.Serialization.XmlElementAttribute("Address")]
        public AddressStructure[] Address;
        
        [System.Xml.Serialization.XmlElementAttribute("Contact")]
        public ContactInformationStructure[] Contact;
        
        [System.Xml.Serialization.XmlElementAttribute("TaxRegistration")]
        public TaxIDStructure[] TaxRegistration;
        
        [System.Xml.Serialization.XmlElementAttribute("BankAccount")]
        public BankAccountStructure[] BankAccount;
    }
}

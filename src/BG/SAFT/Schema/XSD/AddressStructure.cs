namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddressStructure {
        
        public string StreetName;
        
        public string Number;
        
        public string AdditionalAddressDetail;
        
        public string Building;
        
        public string City;
        
        public string PostalCode;
        
        public string Region;
        
        public string Country;
        
        public AddressStructureAddressType AddressType;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AddressTypeSpecified;
    }
}

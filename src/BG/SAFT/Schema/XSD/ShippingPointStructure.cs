namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ShippingPointStructure {
        
        public string DeliveryID;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DeliveryDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeliveryDateSpecified;
        
        public string WarehouseID;
        
        public string LocationID;
        
        public string UCR;
        
        public AddressStructure Address;
    }
}

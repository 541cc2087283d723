namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IsNullable=false)]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MasterFilesOnDemand {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("UOMTableEntry", IsNullable=false)]
        public UOMTableUOMTableEntry[] UOMTable;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("MovementTypeTableEntry", IsNullable=false)]
        public MovementTypeTableMovementTypeTableEntry[] MovementTypeTable;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Product", IsNullable=false)]
        public ProductsProduct[] Products;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PhysicalStockEntry", IsNullable=false)]
        public PhysicalStockPhysicalStockEntry[] PhysicalStock;
    }
}

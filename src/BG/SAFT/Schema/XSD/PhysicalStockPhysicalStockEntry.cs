namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalStockPhysicalStockEntry {
        
        public string WarehouseID;
        
        public string LocationID;
        
        public string ProductCode;
        
        public string StockAccountNo;
        
        public string ProductType;
        
        public string ProductStatus;
        
        public string StockAccountCommodityCode;
        
        public string OwnerID;
        
        public string UOMPhysicalStock;
        
        public decimal UOMToUOMBaseConversionFactor;
        
        public decimal UnitPriceBegin;
        
        public decimal UnitPriceEnd;
        
        public decimal OpeningStockQuantity;
        
        public decimal OpeningStockValue;
        
        public decimal ClosingStockQuantity;
        
        public decimal ClosingStockValue;
        
        public PhysicalStockPhysicalStockEntryStockCharacteristics StockCharacteristics;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PhysicalStockPhysicalStockEntryStockCharacteristics {
        
        [System.Xml.Serialization.XmlElementAttribute("StockCharacteristic")]
        public string[] StockCharacteristic;
        
        [System.Xml.Serialization.XmlElementAttribute("StockCharacteristicValue")]
        public string[] StockCharacteristicValue;
    }
}

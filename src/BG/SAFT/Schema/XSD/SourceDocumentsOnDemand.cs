namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IsNullable=false)]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SourceDocumentsOnDemand {
        
        public MovementOfGoods MovementOfGoods;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IsNullable=false)]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MovementOfGoods {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumberOfMovementLines;
        
        public decimal TotalQuantityReceived;
        
        public decimal TotalQuantityIssued;
        
        [System.Xml.Serialization.XmlElementAttribute("StockMovement")]
        public MovementOfGoodsStockMovement[] StockMovement;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MovementOfGoodsStockMovement {
        
        public string MovementReference;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime MovementDate;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime MovementPostingDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MovementPostingDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime MovementPostingTime;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MovementPostingTimeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TaxPointDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxPointDateSpecified;
        
        public string MovementType;
        
        public string SourceID;
        
        public string SystemID;
        
        public MovementOfGoodsStockMovementDocumentReference DocumentReference;
        
        [System.Xml.Serialization.XmlElementAttribute("StockMovementLine")]
        public MovementOfGoodsStockMovementStockMovementLine[] StockMovementLine;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MovementOfGoodsStockMovementDocumentReference {
        
        public string DocumentType;
        
        public string DocumentNumber;
        
        public string DocumentLine;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MovementOfGoodsStockMovementStockMovementLine {
        
        public string LineNumber;
        
        public string AccountID;
        
        public string TransactionID;
        
        public string CustomerID;
        
        public string SupplierID;
        
        public ShippingPointStructure ShipTo;
        
        public ShippingPointStructure ShipFrom;
        
        public string ProductCode;
        
        public string StockAccountNo;
        
        public decimal Quantity;
        
        public string UnitOfMeasure;
        
        public decimal UOMToUOMPhysicalStockConversionFactor;
        
        public decimal BookValue;
        
        public string MovementSubType;
        
        public string MovementComments;
        
        [System.Xml.Serialization.XmlElementAttribute("TaxInformation")]
        public TaxInformationStructure[] TaxInformation;
    }
}

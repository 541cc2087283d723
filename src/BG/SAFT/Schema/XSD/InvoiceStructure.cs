namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InvoiceStructure {
        
        public string InvoiceNo;
        
        [System.Xml.Serialization.XmlElementAttribute("CustomerInfo", typeof(InvoiceStructureCustomerInfo))]
        [System.Xml.Serialization.XmlElementAttribute("SupplierInfo", typeof(InvoiceStructureSupplierInfo))]
        public object Item;
        
        public string AccountID;
        
        public string BranchStoreNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Period;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string PeriodYear;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime InvoiceDate;
        
        public string InvoiceType;
        
        public ShippingPointStructure ShipTo;
        
        public ShippingPointStructure ShipFrom;
        
        public string PaymentTerms;
        
        public InvoiceStructureSelfBillingIndicator SelfBillingIndicator;
        
        public string SourceID;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime GLPostingDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GLPostingDateSpecified;
        
        public string BatchID;
        
        public string SystemID;
        
        public string TransactionID;
        
        public string ReceiptNumbers;
        
        [System.Xml.Serialization.XmlElementAttribute("InvoiceLine")]
        public InvoiceStructureInvoiceLine[] InvoiceLine;
        
        public InvoiceStructureInvoiceSettlement InvoiceSettlement;
        
        public InvoiceStructureInvoiceDocumentTotals InvoiceDocumentTotals;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InvoiceStructureCustomerInfo {
        
        public string CustomerID;
        
        public string Name;
        
        public AddressStructure BillingAddress;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InvoiceStructureSupplierInfo {
        
        public string SupplierID;
        
        public string Name;
        
        public AddressStructure BillingAddress;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InvoiceStructureInvoiceLine {
        
        public string LineNumber;
        
        public string AccountID;
        
        [System.Xml.Serialization.XmlElementAttribute("Analysis")]
        public AnalysisStructure[] Analysis;
        
        [System.Xml.Serialization.XmlElementAttribute("OrderReferences")]
        public InvoiceStructureInvoiceLineOrderReferences[] OrderReferences;
        
        public ShippingPointStructure ShipTo;
        
        public ShippingPointStructure ShipFrom;
        
        public string GoodsServicesID;
        
        public string ProductCode;
        
        public string ProductDescription;
        
        public InvoiceStructureInvoiceLineDelivery Delivery;
        
        public decimal Quantity;
        
        public string InvoiceUOM;
        
        public decimal UOMToUOMBaseConversionFactor;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UOMToUOMBaseConversionFactorSpecified;
        
        public decimal UnitPrice;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TaxPointDate;
        
        public InvoiceStructureInvoiceLineReferences References;
        
        public string Description;
        
        public AmountStructure InvoiceLineAmount;
        
        public InvoiceStructureInvoiceLineDebitCreditIndicator DebitCreditIndicator;
        
        public AmountStructure ShippingCostsAmount;
        
        [System.Xml.Serialization.XmlElementAttribute("TaxInformation")]
        public TaxInformationStructure[] TaxInformation;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InvoiceStructureInvoiceLineOrderReferences {
        
        public string OriginatingON;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime OrderDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderDateSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InvoiceStructureInvoiceLineDelivery {
        
        [System.Xml.Serialization.XmlElementAttribute("DeliveryDate", typeof(System.DateTime), DataType="date")]
        [System.Xml.Serialization.XmlElementAttribute("DeliveryPeriod", typeof(InvoiceStructureInvoiceLineDeliveryDeliveryPeriod))]
        [System.Xml.Serialization.XmlElementAttribute("MovementReference", typeof(string))]
        public object[] Items;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InvoiceStructureInvoiceLineDeliveryDeliveryPeriod {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime FromDate;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ToDate;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InvoiceStructureInvoiceLineReferences {
        
        public InvoiceStructureInvoiceLineReferencesCreditNote CreditNote;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InvoiceStructureInvoiceLineReferencesCreditNote {
        
        public string Reference;
        
        public string Reason;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InvoiceStructureInvoiceSettlement {
        
        public string SettlementDiscount;
        
        public AmountStructure SettlementAmount;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime SettlementDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SettlementDateSpecified;
        
        public string PaymentMechanism;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InvoiceStructureInvoiceDocumentTotals {
        
        [System.Xml.Serialization.XmlElementAttribute("TaxInformationTotals")]
        public TaxInformationStructure[] TaxInformationTotals;
        
        public decimal ShippingCostsAmountTotal;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingCostsAmountTotalSpecified;
        
        public decimal NetTotal;
        
        public decimal GrossTotal;
    }
}

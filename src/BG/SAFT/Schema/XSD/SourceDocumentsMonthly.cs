namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IsNullable=false)]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SourceDocumentsMonthly {
        
        public SalesInvoices SalesInvoices;
        
        public Payments Payments;
        
        public PurchaseInvoices PurchaseInvoices;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IsNullable=false)]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SalesInvoices {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumberOfEntries;
        
        public decimal TotalDebit;
        
        public decimal TotalCredit;
        
        [System.Xml.Serialization.XmlElementAttribute("Invoice")]
        public InvoiceStructure[] Invoice;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IsNullable=false)]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Payments {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumberOfEntries;
        
        public decimal TotalDebit;
        
        public decimal TotalCredit;
        
        [System.Xml.Serialization.XmlElementAttribute("Payment")]
        public PaymentsPayment[] Payment;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PaymentsPayment {
        
        public string PaymentRefNo;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Period;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string PeriodYear;
        
        public string TransactionID;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TransactionDate;
        
        public string PaymentMethod;
        
        public string Description;
        
        public string BatchID;
        
        public string SystemID;
        
        public string SourceID;
        
        [System.Xml.Serialization.XmlElementAttribute("PaymentLine")]
        public PaymentsPaymentPaymentLine[] PaymentLine;
        
        public PaymentsPaymentPaymentSettlement PaymentSettlement;
        
        public PaymentsPaymentPaymentDocumentTotals PaymentDocumentTotals;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PaymentsPaymentPaymentLine {
        
        public string LineNumber;
        
        public string SourceDocumentID;
        
        public string AccountID;
        
        [System.Xml.Serialization.XmlElementAttribute("Analysis")]
        public AnalysisStructure[] Analysis;
        
        public string CustomerID;
        
        public string SupplierID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string idel;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TaxPointDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxPointDateSpecified;
        
        public string Description;
        
        public PaymentsPaymentPaymentLineDebitCreditIndicator DebitCreditIndicator;
        
        public AmountStructure PaymentLineAmount;
        
        [System.Xml.Serialization.XmlElementAttribute("TaxInformation")]
        public TaxInformationStructure[] TaxInformation;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PaymentsPaymentPaymentSettlement {
        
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
    public class PaymentsPaymentPaymentDocumentTotals {
        
        [System.Xml.Serialization.XmlElementAttribute("TaxInformationTotals")]
        public TaxInformationStructure[] TaxInformationTotals;
        
        public decimal NetTotal;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetTotalSpecified;
        
        public decimal GrossTotal;
    }
}

namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IsNullable=false)]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GeneralLedgerEntries {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumberOfEntries;
        
        public decimal TotalDebit;
        
        public decimal TotalCredit;
        
        [System.Xml.Serialization.XmlElementAttribute("Journal")]
        public GeneralLedgerEntriesJournal[] Journal;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GeneralLedgerEntriesJournal {
        
        public string JournalID;
        
        public string Description;
        
        public string Type;
        
        [System.Xml.Serialization.XmlElementAttribute("Transaction")]
        public GeneralLedgerEntriesJournalTransaction[] Transaction;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GeneralLedgerEntriesJournalTransaction {
        
        public string TransactionID;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string Period;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string PeriodYear;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TransactionDate;
        
        public string SourceID;
        
        public string TransactionType;
        
        public string Description;
        
        public string BatchID;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime SystemEntryDate;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime GLPostingDate;
        
        public string CustomerID;
        
        public string SupplierID;
        
        public string SystemID;
        
        [System.Xml.Serialization.XmlElementAttribute("TransactionLine")]
        public GeneralLedgerEntriesJournalTransactionTransactionLine[] TransactionLine;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GeneralLedgerEntriesJournalTransactionTransactionLine {
        
        public string RecordID;
        
        public string AccountID;
        
        public string TaxpayerAccountID;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ValueDate;
        
        public string SourceDocumentID;
        
        public string CustomerID;
        
        public string SupplierID;
        
        public string Description;
        
        [System.Xml.Serialization.XmlElementAttribute("CreditAmount", typeof(AmountStructure))]
        [System.Xml.Serialization.XmlElementAttribute("DebitAmount", typeof(AmountStructure))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public AmountStructure Item;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType5 ItemElementName;
        
        [System.Xml.Serialization.XmlElementAttribute("TaxInformation")]
        public TaxInformationStructure[] TaxInformation;
        
        [System.Xml.Serialization.XmlElementAttribute("Analysis")]
        public AnalysisStructure[] Analysis;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string idel;
    }
}

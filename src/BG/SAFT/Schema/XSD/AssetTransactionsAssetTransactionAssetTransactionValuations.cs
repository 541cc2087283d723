namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AssetTransactionsAssetTransactionAssetTransactionValuations {
        
        public AssetTransactionsAssetTransactionAssetTransactionValuationsAssetTransactionValuation AssetTransactionValuation;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AssetTransactionsAssetTransactionAssetTransactionValuationsAssetTransactionValuation {
        
        public string AssetValuationType;
        
        public decimal AcquisitionAndProductionCostsOnTransaction;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AcquisitionAndProductionCostsOnTransactionSpecified;
        
        public decimal BookValueOnTransaction;
        
        public decimal AssetTransactionAmount;
    }
}

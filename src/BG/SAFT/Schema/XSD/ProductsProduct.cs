namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProductsProduct {
        
        public string ProductCode;
        
        public string GoodsServicesID;
        
        public string ProductGroup;
        
        public string Description;
        
        public string ProductCommodityCode;
        
        public string ProductNumberCode;
        
        public string ValuationMethod;
        
        public string UOMBase;
        
        public string UOMStandard;
        
        public decimal UOMToUOMBaseConversionFactor;
        
        [System.Xml.Serialization.XmlElementAttribute("Tax")]
        public ProductsProductTax[] Tax;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProductsProductTax {
        
        public string TaxType;
        
        public string TaxCode;
    }
}

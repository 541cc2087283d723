namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class OwnershipStructure {
        
        public OwnershipStructureIsPartOfGroup IsPartOfGroup;
        
        [System.Xml.Serialization.XmlElementAttribute("BeneficialOwnerNameCyrillicBG")]
        public string[] BeneficialOwnerNameCyrillicBG;
        
        [System.Xml.Serialization.XmlElementAttribute("BeneficialOwnerEGN")]
        public string[] BeneficialOwnerEGN;
        
        [System.Xml.Serialization.XmlElementAttribute("BeneficialOwnerNameLatinForeign")]
        public string[] BeneficialOwnerNameLatinForeign;
        
        [System.Xml.Serialization.XmlElementAttribute("BeneficialCountryForeign")]
        public string[] BeneficialCountryForeign;
        
        [System.Xml.Serialization.XmlElementAttribute("BeneficialCountryForeignCode")]
        public string[] BeneficialCountryForeignCode;
        
        [System.Xml.Serialization.XmlElementAttribute("UltimateOwnerNameCyrillicBG")]
        public string[] UltimateOwnerNameCyrillicBG;
        
        [System.Xml.Serialization.XmlElementAttribute("UltimateOwnerUICBG")]
        public string[] UltimateOwnerUICBG;
        
        [System.Xml.Serialization.XmlElementAttribute("UltimateOwnerNameCyrillicForeign")]
        public string[] UltimateOwnerNameCyrillicForeign;
        
        [System.Xml.Serialization.XmlElementAttribute("UltimateOwnerNameLatinForeign")]
        public string[] UltimateOwnerNameLatinForeign;
        
        [System.Xml.Serialization.XmlElementAttribute("CountryForeign")]
        public string[] CountryForeign;
    }
}

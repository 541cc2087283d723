namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PersonNameStructure {
        
        public string Title;
        
        public string FirstName;
        
        public string Initials;
        
        public string LastNamePrefix;
        
        public string LastName;
        
        public string BirthName;
        
        public string Salutation;
        
        [System.Xml.Serialization.XmlElementAttribute("OtherTitles")]
        public string[] OtherTitles;
    }
}

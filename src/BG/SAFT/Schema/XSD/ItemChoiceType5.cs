namespace BG.SAFT.Schema.XSD
{
    /// <summary>
    ///Type of ItemChoiceType5.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IncludeInSchema=false)]
    public enum ItemChoiceType5
    {
        
        /// <summary>CreditAmount</summary>
        CreditAmount,
        
        /// <summary>DebitAmount</summary>
        DebitAmount,
    }
}

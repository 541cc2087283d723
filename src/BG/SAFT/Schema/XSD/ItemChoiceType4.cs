namespace BG.SAFT.Schema.XSD
{
    /// <summary>
    ///Type of ItemChoiceType4.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IncludeInSchema=false)]
    public enum ItemChoiceType4
    {
        
        /// <summary>OpeningCreditBalance</summary>
        OpeningCreditBalance,
        
        /// <summary>OpeningDebitBalance</summary>
        OpeningDebitBalance,
    }
}

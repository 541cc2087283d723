namespace BG.SAFT.Schema.XSD
{
    /// <summary>
    ///Type of Item1ChoiceType1.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IncludeInSchema=false)]
    public enum Item1ChoiceType1
    {
        
        /// <summary>Closing credit balance</summary>
        ClosingCreditBalance,
        
        /// <summary>Closing debit balance</summary>
        ClosingDebitBalance,
    }
}

namespace BG.SAFT.Schema.XSD
{
    /// <summary>
    ///Type of ItemsChoiceType.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IncludeInSchema=false)]
    public enum ItemsChoiceType
    {
        
        /// <summary>AccountName</summary>
        AccountName,
        
        /// <summary>AccountNumber</summary>
        AccountNumber,
        
        /// <summary>IBANNumber</summary>
        IBANNumber,
        
        /// <summary>SortCode</summary>
        SortCode,
    }
}

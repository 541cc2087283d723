namespace BG.SAFT.Schema.XSD
{
    /// <summary>Country code</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    public enum CountryRegionCode
    {
        
        /// <summary>България</summary>
        BG,
    }
}

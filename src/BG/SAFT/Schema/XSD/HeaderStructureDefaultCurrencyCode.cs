namespace BG.SAFT.Schema.XSD
{
    /// <summary>Основна валута за счетоводното отчитане</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    public enum HeaderStructureDefaultCurrencyCode
    {
        
        /// <summary>Евро</summary>
        EUR,
    }
}

namespace BG.SAFT.Schema.XSD
{
    /// <summary>Invoice line debit credit indicator</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    public enum InvoiceStructureInvoiceLineDebitCreditIndicator
    {
        
        /// <summary>Дебит</summary>
        D,
        
        /// <summary>Кредит</summary>
        C,
    }
}

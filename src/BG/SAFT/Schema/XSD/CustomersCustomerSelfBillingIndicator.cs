/*
 * Yes or no self-billing flag for a customer. The XML text is the member name N or Y, and an unset
 * field holds N.
 */
namespace BG.SAFT.Schema.XSD
{

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    public enum CustomersCustomerSelfBillingIndicator
    {
        
        /// <summary>Не</summary>
        N,
        
        /// <summary>Да</summary>
        Y,
    }
}

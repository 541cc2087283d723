/*
 * Account type of a general ledger account, serialized as the member name text. Active is 0 and is
 * the default, and Bifunctional is 2.
 */
namespace BG.SAFT.Schema.XSD
{

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    public enum GeneralLedgerAccountsAccountAccountType
    {
        
        /// <summary>Aктивна</summary>
        Active,
        
        /// <summary>Пасивна</summary>
        Passive,
        
        /// <summary>Aктивно-пасивна</summary>
        Bifunctional,
    }
}

/*
 * Values for the tax accounting basis in the audit file header. XmlSerializer writes and reads
 * each member name, such as BANK, as the element text.
 */
namespace BG.SAFT.Schema.XSD
{

    /// <summary>
    /// A field of this type that is never set holds A, the zero value.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    public enum AuditFileHeaderTaxAccountingBasis
    {
        
        /// <summary>Стопанска дейност</summary>
        A,
        
        /// <summary>Персонална дейност</summary>
        P,
        
        /// <summary>За Банки</summary>
        BANK,
        
        /// <summary>За Застрахователи</summary>
        INSURANCE,
    }
}

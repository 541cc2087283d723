namespace BG.SAFT.Schema.XSD
{
    /// <summary>Address type</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    public enum AddressStructureAddressType
    {
        
        /// <summary>Постоянен</summary>
        StreetAddress,
        
        /// <summary>Пощенски адрес</summary>
        PostalAddress,
        
        /// <summary>Данни от документ за плащане</summary>
        BillingAddress,
        
        /// <summary>За доставка</summary>
        ShipToAddress,
        
        /// <summary>За товаро-разтоварна операция</summary>
        ShipFromAddress,
    }
}

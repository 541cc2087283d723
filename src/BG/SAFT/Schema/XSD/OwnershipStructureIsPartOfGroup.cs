namespace BG.SAFT.Schema.XSD
{
    /// <summary>
    /// Group membership. XmlEnum makes the serializer write the codes "1" to "5" rather than the
    /// member names. No member is zero, so an unset field holds default(0), which has no XML name,
    /// and serialization throws.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    public enum OwnershipStructureIsPartOfGroup
    {
        
        /// <summary>Търговец е част от група лица, съгласно счетоводния закон</summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1 = 1,
        
        /// <summary>Търговец е част от група предприятия, съгласно Образеца</summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2 = 2,
        
        /// <summary>Търговец е част от група по чл. 174, ал. 10 от ЗКПО</summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3 = 3,
        
        /// <summary>Търговец е свързано лице, съгласно ЗКПО</summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4 = 4,
        
        /// <summary>Търговец е част от група лица, съгласно счетоводния закон и е част от група предприятия, съгласно Образеца</summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5 = 5,
    }
}

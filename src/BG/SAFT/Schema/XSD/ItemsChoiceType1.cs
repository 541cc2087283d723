namespace BG.SAFT.Schema.XSD
{
    /// <summary>
    ///Type of ItemsChoiceType1.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IncludeInSchema=false)]
    public enum ItemsChoiceType1
    {
        
        /// <summary>Period</summary>
        Period,
        
        /// <summary>PeriodCount</summary>
        PeriodCount,
        
        /// <summary>PeriodEnd</summary>
        PeriodEnd,
        
        /// <summary>PeriodEndYear</summary>
        PeriodEndYear,
        
        /// <summary>PeriodStart</summary>
        PeriodStart,
        
        /// <summary>PeriodStartYear</summary>
        PeriodStartYear,
        
        /// <summary>SelectionEndDate</summary>
        SelectionEndDate,
        
        /// <summary>SelectionStartDate</summary>
        SelectionStartDate,
    }
}

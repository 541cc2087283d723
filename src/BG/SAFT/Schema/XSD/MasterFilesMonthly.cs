namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IsNullable=false)]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MasterFilesMonthly {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Account", IsNullable=false)]
        public GeneralLedgerAccountsAccount[] GeneralLedgerAccounts;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Customer", IsNullable=false)]
        public CustomersCustomer[] Customers;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Supplier", IsNullable=false)]
        public SuppliersSupplier[] Suppliers;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("TaxTableEntry", IsNullable=false)]
        public TaxTableTaxTableEntry[] TaxTable;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("UOMTableEntry", IsNullable=false)]
        public UOMTableUOMTableEntry[] UOMTable;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Product", IsNullable=false)]
        public ProductsProduct[] Products;
    }
}

using System;
using System.IO;
using System.Xml.Serialization;

namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AuditFileHeader {
        
        public string AuditFileVersion;
        
        public string AuditFileCountry;
        
        public string AuditFileRegion;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime AuditFileDateCreated;
        
        public string SoftwareCompanyName;
        
        public string SoftwareID;
        
        public string SoftwareVersion;
        
        public CompanyHeaderStructure Company;
        
        public OwnershipStructure Ownership;
        
        public HeaderStructureDefaultCurrencyCode DefaultCurrencyCode;
        
        public SelectionCriteriaStructure SelectionCriteria;
        
        public string HeaderComment;
        
        public AuditFileHeaderTaxAccountingBasis TaxAccountingBasis;
        
        public string TaxEntity;
        
        public override string ToString() {
            string XMLString = "";
            using(StringWriter sw = new ZalteNor.Utf8StringWriter()) {
                XmlSerializer xs = new XmlSerializer(this.GetType());
                xs.Serialize(sw, this);
                XMLString = sw.ToString();
            }
            return XMLString;
        }
    }
}

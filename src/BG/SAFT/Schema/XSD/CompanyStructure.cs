using System;
using System.IO;
using System.Xml.Serialization;

namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CompanyStructure {
        
        public string RegistrationNumber;
        
        [System.Xml.Serialization.XmlElementAttribute("Name", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("NameLatin", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName;
        
        [System.Xml.Serialization.XmlElementAttribute("Address")]
        public AddressStructure[] Address;
        
        [System.Xml.Serialization.XmlElementAttribute("Contact")]
        public ContactInformationStructure[] Contact;
        
        [System.Xml.Serialization.XmlElementAttribute("TaxRegistration")]
        public TaxIDStructure[] TaxRegistration;
        
        [System.Xml.Serialization.XmlElementAttribute("BankAccount")]
        public BankAccountStructure[] BankAccount;
        
        public CompanyStructureRelatedParty RelatedParty;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime RelatedPartyStartDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RelatedPartyStartDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime RelatedPartyEndDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RelatedPartyEndDateSpecified;
        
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

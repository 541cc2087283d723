using System;
using System.IO;
using System.Xml.Serialization;

namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IsNullable=false)]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AuditFile {
        
        public AuditFileHeader Header;
        
        [System.Xml.Serialization.XmlElementAttribute("MasterFilesMonthly", typeof(MasterFilesMonthly))]
        [System.Xml.Serialization.XmlElementAttribute("MasterFilesAnnual", typeof(MasterFilesAnnual))]
        [System.Xml.Serialization.XmlElementAttribute("MasterFilesOnDemand", typeof(MasterFilesOnDemand))]
        [System.Xml.Serialization.XmlElementAttribute("GeneralLedgerEntries", typeof(GeneralLedgerEntries))]
        [System.Xml.Serialization.XmlElementAttribute("SourceDocumentsMonthly", typeof(SourceDocumentsMonthly))]
        [System.Xml.Serialization.XmlElementAttribute("SourceDocumentsAnnual", typeof(SourceDocumentsAnnual))]
        [System.Xml.Serialization.XmlElementAttribute("SourceDocumentsOnDemand", typeof(SourceDocumentsOnDemand))]
        [System.Xml.Serialization.XmlElementAttribute("CorrespondingAccountsReport", typeof(CorrespondingAccountsReport))]
        public object[] Items;
        
        public bool Save(string path) {
            try {
                using(StreamWriter sw = new StreamWriter(path, false, new System.Text.UTF8Encoding(false))) {
                    XmlSerializer xs = new XmlSerializer(this.GetType());
                    xs.Serialize(sw, this);
                }
                return true;
            }
            catch(Exception ex) {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Запис на файл", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }        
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

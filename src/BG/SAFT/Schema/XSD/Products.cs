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
    public class Products {
        
        [System.Xml.Serialization.XmlElementAttribute("Product")]
        public ProductsProduct[] Product;
        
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

/*
 * Turns XML elements into SAF-T schema objects through one shared deserialize helper. loadXml
 * reads a whole document and reports failure in a message box, while the two element loaders stay
 * silent. Every loader can return null, so callers must check for it.
 */
using BG.SAFT.Schema.XSD;
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ZalteNor
{
    /// <summary>
    /// Reads SAF-T XML into the schema classes with XmlSerializer. The source label names the file
    /// (or cache) in the message shown when it can't be read.
    /// </summary>
    public class XmlToAF
    {
        private readonly string source = "";

        public XmlToAF()
        {
        }

        public XmlToAF(string source)
        {
            this.source = source;
        }

        public AuditFile loadXml(XDocument xdoc)
        {
            try
            {
                return (AuditFile)deserialize(typeof(AuditFile), xdoc.Root);
            }
            catch (Exception ex)
            {
                // XmlSerializer usually wraps the real parse error in an
                // InvalidOperationException, so the inner message is shown when present; source is
                // empty if the parameterless constructor was used.
                MessageBox.Show("Файлът не може да бъде прочетен: " + source + Environment.NewLine +
                    (ex.InnerException ?? ex).Message, "Зареждане на файл", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        public AuditFileHeader loadXmlHeaderElements(XElement element)
        {
            // Only InvalidOperationException is caught here; any other exception reaches the
            // caller.
            try { return (AuditFileHeader)deserialize(typeof(AuditFileHeader), element); }
            catch (InvalidOperationException) { return null; }
        }

        public CompanyStructure loadXmlCompanyStructure(XElement element)
        {
            try { return (CompanyStructure)deserialize(typeof(CompanyStructure), element); }
            catch (InvalidOperationException) { return null; }
        }

        private static object deserialize(Type type, XElement element)
        {
            using (XmlReader reader = element.CreateReader())
                return new XmlSerializer(type).Deserialize(reader);
        }
    }
}

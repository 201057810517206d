/*
 * Holds documentation either as plain text or as an XML element; each constructor sets one and
 * leaves the other null.
 */
using System;
using System.Xml;

namespace FENLEVIA.Common.WCF
{
    public class WsdlDocumentationAttribute : Attribute
    {
        public WsdlDocumentationAttribute(string text)
        {
            Text = text;
        }

        public WsdlDocumentationAttribute(XmlElement wsdlDocElement)
        {
            WsdlDocElement = wsdlDocElement;
        }

        public XmlElement WsdlDocElement { get; set; }

        public string Text { get; set; }
    }
}

/*
 * Converts objects to and from XML text with XmlSerializer. Text is written into a StringWriter or
 * StringBuilder and read back from a StringReader. The public generic ToXml overloads pass
 * typeof(T) to the protected ToXML methods, and the three-argument ToXML forwards to the
 * four-argument one with the declaration kept. Generic FromXml hands its work to
 * XmlBase<T>.Deserialize. The type-based FromXml calls the serializer directly and lets its
 * exceptions reach the caller.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Soltera.Utilities.Xml
{
    class XMLHelper
    {
        /// <summary>
        /// Protected, so instances exist only through derived classes; every other member is
        /// static.
        /// </summary>
        protected XMLHelper()
        {
        }

        public static object FromXml(string xml, Type type)
        {
            object obj = null;
            XmlSerializer ser = new XmlSerializer(type);
            StringReader reader = new StringReader(xml);
            obj = ser.Deserialize(reader);
            return obj;
        }

        /// <summary>
        /// Any exception during serialization leaves result null, so callers get null instead of an
        /// exception; the finally block disposes the writer either way.
        /// </summary>
        protected static string ToXML(object obj, Type type)
        {
            string result = null;
            StringWriter writer = null;
            XmlSerializer ser = null;
            try
            {
                ser = new XmlSerializer(type);
                writer = new StringWriter();
                ser.Serialize(writer, obj);
                result = writer.ToString();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (writer != null)
                {
                    writer.Dispose();
                }
            }
            return result;
        }

        protected static string ToXML(object obj, Type type, bool indent)
        {
            return ToXML(obj, type, indent, false);
        }

        /// <summary>
        /// indent adds line breaks and nesting; omitXmlDeclaration drops the leading XML
        /// declaration. As with the two-type overload, any failure returns null.
        /// </summary>
        protected static string ToXML(object obj, Type type, bool indent, bool omitXmlDeclaration)
        {
            string result = null;
            StringBuilder strBuilder = null;
            XmlWriter writer = null;
            XmlSerializer ser = null;

            try
            {
                strBuilder = new StringBuilder();

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = indent;
                settings.OmitXmlDeclaration = omitXmlDeclaration;

                writer = XmlWriter.Create(strBuilder, settings);
                ser = new XmlSerializer(type);
                ser.Serialize(writer, obj);
                result = strBuilder.ToString();
            }
            catch (Exception)
            {
            }
            return result;
        }

        public static T FromXml<T>(string xml)
        {
            // Unlike FromXml(string, Type), null or empty xml throws ArgumentNullException, and
            // parse failures arrive wrapped in InvalidOperationException.
            return XmlBase<T>.Deserialize(xml);
        }

        /// <summary>
        /// Unlike the indent overloads, serializer exceptions propagate to the caller instead of
        /// becoming a null result.
        /// </summary>
        public static string ToXml<T>(T obj)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            using (var sw = new StringWriter())
            {
                ser.Serialize(sw, obj);
                sw.Flush();
                return sw.ToString();
            }
        }

        public static string ToXml<T>(T obj, bool indent)
        {
            return ToXML(obj, typeof(T), indent);
        }

        public static string ToXml<T>(T obj, bool indent, bool omitXmlDeclaration)
        {
            return ToXML(obj, typeof(T), indent, omitXmlDeclaration);
        }
    }
}

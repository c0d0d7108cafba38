using System;
using System.IO;
using System.Xml.Serialization;

namespace Soltera.Utilities.Xml
{
    /// <summary>
    /// This class provide functionality to serialize and deserialize a class
    /// to and from XML
    /// </summary>
	[Serializable]
    public abstract class XmlBase<T>
    {
        /// <summary>
        /// Contructor for the XMLBase class
        /// </summary>
        public XmlBase()
        {
        }

        /// <summary>
        /// Creates a XML Serialized string using the serialization attributes on
        /// the class.
        /// </summary>
        public string Serialize()
        {
            // The runtime type is used so subclass members are serialized, not just those of the
            // declared base.
            string retVal = "";

            var ser = new XmlSerializer(GetType());
            using (var sw = new StringWriter())
            {
                ser.Serialize(sw, this);
                // Flush is harmless for a StringWriter; the text is read before the writer is
                // disposed.
                sw.Flush();
                retVal = sw.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// Creates a new object instance based on the serialization attributes on the
        /// object.
        /// </summary>
        public static T Deserialize(string xml)
        {
            // Empty text is rejected with ArgumentNullException as well, since an empty string
            // cannot hold an XML root.
            if(string.IsNullOrEmpty(xml))
                throw new ArgumentNullException("xml");

            var ser = new XmlSerializer(typeof(T));
            
            using(var sr = new StringReader(xml))
            {
                try
                {
                    // Parsing errors are wrapped so callers get one exception type with the cause
                    // inside.
                    return (T) ser.Deserialize(sr);
                }
                catch(Exception ex)
                {
                    throw new InvalidOperationException("Failed to create object from xml string", ex);
                }
            }
        }
    }
}

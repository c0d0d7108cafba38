using System;

namespace Soltera.Utilities.Csv
{
    /// <summary>
    /// Marks a field of an object to be ingnored during the
    /// serialization  or deserialization in CSV. Attached by 
    /// the developer of to the custom csv serializable/deserializable POCO
    /// </summary>
    public class CsvIgnoreAttribute : System.Attribute
    {
        /// <summary>
        /// Carries no data. Its presence on a property is the whole signal, as on
        /// Transaction.TransactionID.
        /// </summary>
        public CsvIgnoreAttribute() { }
    }
}

using System;
using System.Linq;
using Soltera.Web.Client;

namespace Soltera.Data
{
    /// <summary>
    /// Soltera enumeration object base class.
    /// Implementation will be in the respective files that require 
    /// such values to be enumerated. 
    /// </summary>
    public abstract class SolteraEnumeration
    {
        /// <summary>
        /// Each subclass names the field its value is sent under.
        /// </summary>
        protected abstract String Key { get; }

        /// <summary>
        /// Returns the Soltera enumeration's value from the specifeid 
        /// enumeration class
        /// </summary>
        public String Value
        {
            get { return value; }
        }

        /// <summary>
        /// Sets the value of the extended base class by invocking this constructor. Used
        /// internally.
        /// </summary>
        /// <param name="value"></param>
        protected SolteraEnumeration(String value) { this.value = value; }

        /// <summary>
        /// Returns Soltera enumeration value for logging to the 
        /// feeble human minds out there
        /// </summary>
        /// <returns>Soltera enumeration value</returns>
        public override string ToString()
        {
            return value;
        }

        /// <summary>
        /// Returns the appropriate query string for use with
        /// Soltera gateway or Soltera Report API
        /// </summary>
        /// <returns></returns>
        public virtual String ToQueryString()
        {
            // Produces key=value with no URL encoding. For example, ActionType.GET_TRANSACTION_ID
            // gives "action=GET_TRANSACTION_ID".
            return Key + "=" + value;
        }

        /// <summary>
        /// Set once by the constructor and never changed, so instances can be shared as static
        /// values.
        /// </summary>
        private String value;
    }
}

using Soltera.Web.Client;

namespace Soltera.Data
{
    /// <summary>
    /// Base class of all the values in transaction or report API framework
    /// </summary>
    /// <typeparam name="T">Base class supported by the different value specific
    /// implementation</typeparam>
    public abstract class SolteraValue<T>
    {
        protected T t;

        /// <summary>
        /// Returns true if the value equals not set entity defined
        /// in the extension class</summary>
        public abstract bool IsNull();

        public SolteraValue(T t) { this.t = t; }

        public override string ToString()
        {
            // An unset value prints as the text "null", so check IsNull before sending ToString().
            return IsNull() ? "null" : System.Convert.ToString(t, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Internal parameterized real data value
        /// </summary>
        public T Value { get { return t; } }

        public static bool IsNull(SolteraValue<T> value)
        {
            // Treats a null reference and an unset value alike, so callers need one check instead
            // of two.
            if (value == null || value.IsNull())
                return true;
            return false;
        }
    }
}

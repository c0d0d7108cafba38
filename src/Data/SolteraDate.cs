using System;

namespace Soltera.Data
{
    /// <summary>
    /// Base class for the DateTime value cutn
    /// </summary>
    public class SolteraDate : SolteraValue<DateTime>
    {
        /// <summary>
        /// DateTime.MinValue, which equals default(DateTime), marks an unset date, so it cannot be
        /// used as a real one.
        /// </summary>
        private static DateTime NOT_SET = DateTime.MinValue;

        public SolteraDate(DateTime dt) : base (dt) { }
        
        /// <summary>
        /// Returns true if the value equals say NOT_SET
        /// </summary>
        public override bool IsNull()
        {
            return t.Equals(NOT_SET);
        }
    }
}

using System;

namespace Soltera.Data
{
    public class SolteraInteger : SolteraValue<Int32>
    {
        /// <summary>
        /// int.MinValue marks an unset integer, so that value cannot be sent as a real one.
        /// </summary>
        private const int NOT_SET = Int32.MinValue;
 
        public SolteraInteger(int i) : base(i) { }

        /// <summary>
        /// Returns true if the value equlas int.MinValue
        /// </summary>
        public override bool IsNull()
        {
            return t.Equals(NOT_SET);
        }
    }
}

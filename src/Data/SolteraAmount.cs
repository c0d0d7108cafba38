using System;

namespace Soltera.Data
{
    /// <summary>
    /// Represents possible non null value for amount field
    /// </summary>
    public class SolteraAmount : SolteraValue<double>
    {
        /// <summary>
        /// double.MinValue marks an unset amount, so that value can never be sent as a real amount.
        /// </summary>
        const double AMOUNT_NOT_SET = Double.MinValue;

        public SolteraAmount(double d) : base(d) { }

        /// <summary>
        /// Returns true if the value equals double.MinValue
        /// </summary>
        public override bool IsNull()
        {
            return t.Equals(AMOUNT_NOT_SET);
        }
    }
}

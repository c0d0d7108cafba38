/*
 * Wraps a Boolean; IsNull always returns false, so no value counts as unset.
 */
using System;

namespace Soltera.Data
{
    public class SolteraBoolean : SolteraValue<Boolean>
    {
        public SolteraBoolean(Boolean value) : base(value) { }

        public override bool IsNull()
        {
            return false;
        }
    }
}

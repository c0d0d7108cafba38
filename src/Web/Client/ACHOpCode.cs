/*
 * Defines the fixed ACH operation codes "01", "02", "03", "S" and "R" as single shared instances
 * and converts a raw string back to the matching instance; Key ties them to the ach_opcode request
 * field.
 */
using System;
using System.Linq;

namespace Soltera.Web.Client
{
	public class ACHOpCode : Soltera.Data.SolteraEnumeration
	{
		public static ACHOpCode ZeroOne;
		public static ACHOpCode ZeroTwo;
		public static ACHOpCode ZeroThree;
		public static ACHOpCode S;
		public static ACHOpCode R;

		static ACHOpCode()
		{
			ZeroOne = new ACHOpCode("01");
			ZeroTwo = new ACHOpCode("02");
			ZeroThree = new ACHOpCode("03");
			S = new ACHOpCode("S");
			R = new ACHOpCode("R");
		}


		protected override string Key { get { return Soltera.Web.Client.Request.ACH_OPCODE; } }


		private ACHOpCode(string value)
			: base(value)
		{
		}


		/// <summary>
		/// Compares with ordinal, case-sensitive Equals, so "s" or " 01" return null, as do null
		/// and empty input.
		/// </summary>
		public static ACHOpCode Lookup(string value)
		{
			ACHOpCode opCode = null;
			if (!String.IsNullOrEmpty(value))
			{
				if (ZeroOne.Value.Equals(value))
				{
					opCode = ZeroOne;
				}
				else if (ZeroTwo.Value.Equals(value))
				{
					opCode = ZeroTwo;
				}
				else if (ZeroThree.Value.Equals(value))
				{
					opCode = ZeroThree;
				}
				else if (S.Value.Equals(value))
				{
					opCode = S;
				}
				else if (R.Value.Equals(value))
				{
					opCode = R;
				}
			}
			return opCode;
		}
	}
}

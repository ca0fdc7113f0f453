// Stand-in for Boo's runtime (Boo.Lang), which is not served: only the coercion that compiled Boo adapters call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Null Or A Value Of The Type Passes; Else Convert.ChangeType, Which Throws Where There Is No Conversion
		public static object Coerce(object pValue, Type pToType)
		{
			if (pValue == null || pToType.IsInstanceOfType(pValue))
				return pValue;
			return Convert.ChangeType(pValue, pToType);
		}
	}
}

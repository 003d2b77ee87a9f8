/*
 * Converts a number of seconds held as decimal text into whole milliseconds; the section readers
 * use it when an attribute lacks its _ms form.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Linq;

namespace JalleRio.ZendeNia.Lib.Job.Setting
{
    public class JobSupport
	{
		public static int GetMsFromDecimal(string pDecimalAsString, int pDefaultValue)
		{
			if (string.IsNullOrEmpty(pDecimalAsString))
			{
				return pDefaultValue;
			}
			decimal result = default(decimal);
			if (!decimal.TryParse(pDecimalAsString, System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out result))
			{
				if (pDecimalAsString.Contains("."))
				{
					pDecimalAsString = pDecimalAsString.Replace(".", ",");
				}
				else if (pDecimalAsString.Contains(","))
				{
					pDecimalAsString = pDecimalAsString.Replace(",", ".");
				}
				// If the swapped text also fails, result stays 0, so text that cannot be parsed
				// yields 0 rather than the default. For example "0,85" becomes "0.85", which gives
				// 850.
				decimal.TryParse(pDecimalAsString, System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out result);
			}
			return Convert.ToInt32(result * 1000m);
		}
    }
}

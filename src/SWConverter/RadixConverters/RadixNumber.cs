/*
 * Converts digit strings between bases 2 to 36 and shifts single digits cyclically, both through
 * one 0-9A-Z table; lower-case input is accepted.
 */
using System;

namespace SWCoreSharp.SWConverter.RadixConverters
{
	/// <summary>
	/// 进制数转换，数字依次为 0-9、A-Z（至多三十六进制）
	/// </summary>
	public static class RadixNumber
	{
		private const string Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		/// <summary>
		/// 将 fromRadix 进制的数字串转为 toRadix 进制（大写）
		/// </summary>
		public static string Convert(string value, int fromRadix, int toRadix)
		{
			long number = 0;
			foreach (char digit in value)
			{
				// checked makes a value past long.MaxValue throw OverflowException; for example
				// "FF" from base 16 gives 15*16+15 = 255.
				number = checked(number * fromRadix + ToValue(digit, fromRadix));
			}

			string result = string.Empty;
			do
			{
				// do-while emits at least one digit, so zero and an empty input both give "0".
				result = Digits[(int)(number % toRadix)] + result;
				number /= toRadix;
			} while (number > 0);
			return result;
		}

		/// <summary>
		/// 数字减去 n，在 radix 进制内循环
		/// </summary>
		public static char Sub(char digit, int n, int radix)
		{
			// Adding radix before the second modulo keeps the index non-negative: Sub('1', 3, 10)
			// gives (1-3)%10 = -2, then (-2+10)%10 = 8, so '8'.
			return Digits[((ToValue(digit, radix) - n) % radix + radix) % radix];
		}

		private static int ToValue(char digit, int radix)
		{
			// A character outside the table, or a digit at or above radix such as 'A' in base 10,
			// throws FormatException.
			int value = Digits.IndexOf(char.ToUpperInvariant(digit));
			if (value < 0 || value >= radix)
				throw new FormatException(digit.ToString());
			return value;
		}
	}
}

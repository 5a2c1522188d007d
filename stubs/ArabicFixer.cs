// Stand-in for the Arabic text plug-in: no package here shapes Arabic, so it only reverses the
// text into the order that a left-to-right label needs.
using System;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			var chars = str.ToCharArray();
			Array.Reverse(chars);
			return new string(chars);
		}
	}
}

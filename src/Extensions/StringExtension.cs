namespace elbeRo.Extensions
{
	public static class StringExtension
	{
		/// <summary>
		/// Replaces all occurences of key with value; an empty key leaves the string as it is.
		/// </summary>
		public static string Substitute(this string text, string key, string value)
		{
			if (string.IsNullOrEmpty(key))
			{
				return text;
			}

			return text.Replace(key, value);
		}
	}
}

// Stand-in for the framework's device language (kairo.unity.util.Language), read from the
// current UI culture.
namespace kairo.unity.util
{
	public static class Language
	{
		public static string GetLanguageCode()
		{
			return System.Globalization.CultureInfo.CurrentUICulture.Name;
		}
	}
}

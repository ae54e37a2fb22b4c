// Stand-in for the maker's Obrotro.Console.CommonControls library, LocalizationHelpers part: the
// program only imports this namespace; the one helper here formats a text in the UI culture.
using System.Globalization;

namespace Obrotro.Console.CommonControls.LocalizationHelpers
{
    internal static class LocalizedText
    {
        public static string Format(string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentUICulture, format ?? string.Empty, args);
        }
    }
}

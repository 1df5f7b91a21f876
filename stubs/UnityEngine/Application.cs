// Stand-in for UnityEngine.Application: the version and the system language, read from the
// current culture.
using System.Globalization;

namespace UnityEngine
{
    public static class Application
    {
        public static string version
        {
            // Fixed "1.0", unlike Unity, which gives the project's version.
            get { return "1.0"; }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                switch (culture.TwoLetterISOLanguageName)
                {
                    case "zh":
                        string n = culture.Name;
                        bool traditional = n.Contains("Hant") || n.EndsWith("TW") || n.EndsWith("HK") || n.EndsWith("MO");
                        return traditional ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    case "en":
                        return SystemLanguage.English;
                    case "fr":
                        return SystemLanguage.French;
                    case "de":
                        return SystemLanguage.German;
                    case "ja":
                        return SystemLanguage.Japanese;
                    // Other languages give Unknown here; Unity names many more.
                    default:
                        return SystemLanguage.Unknown;
                }
            }
        }
    }
}

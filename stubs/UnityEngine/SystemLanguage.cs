// Stand-in for UnityEngine.SystemLanguage: the languages the game maps, and Unknown for the rest.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        English,
        French,
        German,
        Japanese,
        Unknown
    }
}

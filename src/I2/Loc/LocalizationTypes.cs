/*
 * Localization types: translation flags, a translation request record, spreadsheet update modes,
 * term asset kinds, and tags for a binary JSON format.
 */
namespace I2.Loc
{
    /// <summary>
    /// 1 and 2 occupy separate bits and 255 sets all eight, so values can be combined and tested
    /// bitwise.
    /// </summary>
    public enum TranslationFlag : byte
    {
        AutoTranslated_Normal = 1,
        AutoTranslated_Touch = 2,
        AutoTranslated_All = 255,
    }

    /// <summary>
    /// A struct, so assignment copies its fields, but the two string arrays are still shared
    /// between copies.
    /// </summary>
    public struct TranslationRequest
    {
        public string Term;
        public string Text;
        public string LanguageCode;
        public string[] TargetLanguagesCode;
        public string[] Results;
    }

    public enum eSpreadsheetUpdateMode
    {
        None,
        Replace,
        Merge,
        AddNewTerms,
    }

    public enum eTermType
    {
        Text,
        Font,
        Texture,
        AudioClip,
        GameObject,
        Sprite,
        Material,
        UIAtlas,
        UIFont,
        Object,
    }
}

namespace I2.Loc.SimpleJSON
{
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }
}

/*
 * Picks the PDF font family from the current UI language: the Chinese font for zh-Hant, the Korean
 * font for ko-KR, and Arial otherwise.
 */
using Localization;

namespace FaceRecognition.Client.Report.Export
{
    static class LocalizationPdfFontNameResolver
    {
        private const string DefaultFontName = "Arial";
        private const string ChineseFontName = "Noto Sans TC Light";
        private const string KoreanFontName = "Noto Sans KR Light";

        public static string GetFontName()
        {
            var currentLanguage = LocalizationManager.Instance.CurrentLanguage;

            if (currentLanguage.Name.Equals("zh-Hant"))
            {
                return ChineseFontName;
            }
            if (currentLanguage.Name.Equals("ko-KR"))
            {
                return KoreanFontName;
            }
            return DefaultFontName;
        }
    }
}

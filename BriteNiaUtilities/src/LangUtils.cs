/*
 * Fixed lookups for language identifiers: one remaps an identifier, one picks a display name for a
 * culture, and one turns an identifier into a culture code. Unlisted inputs pass through
 * unchanged, get the native name, or yield an empty string.
 */
using System.Globalization;

namespace BriteNia.Utilities
{
	public static class LangUtils
	{
        /// <summary>
        /// It converts the LCID of Spanish (Mexico) (2058) into the LCID of Spanish (United States) (21514).
        /// </summary>
        /// <param name="wLangId">the language identifier</param>
        /// <returns></returns>
        public static ushort GetRightLangId(ushort wLangId)
        {
            if (wLangId == 2058)
                return 21514;
            else
                return wLangId;
        }

        /// <summary>
		/// It will return the a string which can be used as the new name for the language.
        /// Exceptionally, it will return a correct name for the Arabic language, since it 
		/// cannot render correct such right to left language. 	
		/// </summary>
		/// <param name="cultureInfo">the language specified as a CultureInfo class.</param>
		/// <returns></returns>
		public static string GetRightLanguageName(CultureInfo cultureInfo)
		{
			//Rendering the native name of an Arabic language fails.
			if(cultureInfo.LCID == 1025)
				return "عربية";

			// Every culture other than LCID 1025 uses CultureInfo.NativeName.
			return cultureInfo.NativeName;
		}

        /// <summary>
        /// Both Spanish identifiers used by GetRightLangId map to es-US, so an identifier gives the
        /// same code before and after remapping. 16393 gives en-IN, and anything else gives an
        /// empty string.
        /// </summary>
        public static string GetLanguageCode(ushort wLangId)
        {
            if (wLangId == 2058)
                return "es-US";
            else if (wLangId == 21514)
                return "es-US";
            else if (wLangId == 16393)
                return "en-IN";
            return "";

        }

	}
}

// Stand-in for the I2 Localization plugin's term look-up: the terms ship in the game's resources
// as a JSON object (Resources/Localization.json, term -> text of the current language).
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static Dictionary<string, string> s_terms;

		/// <summary>The term's text, or null when the term is unknown.</summary>
		public static string GetTermTranslation(string term)
		{
			if (s_terms == null)
			{
				TextAsset asset = Resources.Load<TextAsset>("Localization");
				s_terms = asset != null ? JsonSerializer.Deserialize<Dictionary<string, string>>(asset.text) : new Dictionary<string, string>();
			}
			string text;
			return term != null && s_terms.TryGetValue(term, out text) ? text : null;
		}
	}
}

using UnityEngine;

namespace Lean
{
    /// <summary>This component allows you to load a language file from your project in the form of a TextAsset.</summary>
    [AddComponentMenu("Lean/Localization Loader")]
    public class LeanLocalizationLoader : MonoBehaviour
    {
        /// <summary>The language this asset file represents.
        /// For example, en-GB.ini could use the name "English".</summary>
        [LeanLanguageName]
        public string SourceLanguage;

        /// <summary>This asset contains the translations.</summary>
        public TextAsset Source;

        protected virtual void Start()
        {
            LoadFromSource();
        }

        /// <summary>Load the translations from the asset.</summary>
        [ContextMenu("Load From Source")]
        public void LoadFromSource()
        {
            // Nothing loads unless both an asset and a language name are set.
            if (Source != null && string.IsNullOrEmpty(SourceLanguage) == false)
            {
                var localization = LeanLocalization.GetInstance();

                // Split the text into lines
                var lines = Source.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);

                // Loop through each line and look for a = character
                foreach (var line in lines)
                {
                    // Only the first '=' splits the line, so a text may itself contain '='. Lines
                    // without one are skipped.
                    var index = line.IndexOf('=');

                    if (index != -1)
                    {
                        // Get the left and right parts by the = character
                        var name = line.Substring(0, index).Trim();
                        // For example, "Play = Oyna // menu" gives the name "Play" and the text
                        // "Oyna".
                        var text = line.Substring(index + 1).Trim();

                        // Strip comment from text
                        var comment = text.IndexOf("//");

                        // Everything from the first "//" onward is dropped, so a text cannot
                        // contain "//".
                        if (comment != -1)
                        {
                            text = text.Substring(0, comment).Trim();
                        }

                        // Add the translation to the localization with the specified language
                        var translation = localization.AddTranslation(SourceLanguage, name);

                        // Save the translated text in the translation
                        translation.Text = text;
                    }
                }

                // Texts on screen are refreshed only when the loaded language is the one in use.
                if (localization.CurrentLanguage == SourceLanguage)
                {
                    LeanLocalization.UpdateTranslations();
                }
            }
        }
    }
}

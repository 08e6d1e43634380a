using System.Collections.Generic;
using UnityEngine;

namespace Lean
{
    /// <summary>This class holds the phrase name and translations.</summary>
    [System.Serializable]
    public class LeanPhrase
    {
        public string Name;

        public List<LeanTranslation> Translations = new List<LeanTranslation>();

        public LeanTranslation FindTranslation(string language)
        {
            // Returns null when no translation has this language. The first match wins.
            return Translations.Find(t => t.Language == language);
        }

        /// <summary>
        /// Never adds a second entry for the same language. An existing translation is returned for
        /// reuse.
        /// </summary>
        public LeanTranslation AddTranslation(string language)
        {
            var translation = FindTranslation(language);

            if (translation == null)
            {
                translation = new LeanTranslation();
                translation.Language = language;
                Translations.Add(translation);
            }

            return translation;
        }
    }

    /// <summary>This attribute allows you to select a phrase from a dropdown.</summary>
    public class LeanPhraseNameAttribute : PropertyAttribute
    {
    }
}

using UnityEngine;
using UnityEngine.UI;

namespace Lean
{
    /// <summary>This component will set the specified Text.text based on the current language.</summary>
    [ExecuteInEditMode]
    [RequireComponent(typeof(Text))]
    [AddComponentMenu("Lean/Localized Text")]
    public class LeanLocalizedText : LeanLocalizedBehaviour
    {
        /// <summary>If the current language doesn't have a translation for this phrase, should the Text be overridden by the FallbackText?</summary>
        public bool AllowFallback;

        /// <summary>If the specified phrase doesn't have a translation for the current langauge, this text will be set.</summary>
        [Multiline]
        public string FallbackText;

        /// <summary>
        /// With no translation and fallback off, the Text keeps its current string.
        /// </summary>
        public override void UpdateTranslation(LeanTranslation translation)
        {
            var text = GetComponent<Text>();

            if (translation != null)
            {
                // Only the translation's Text is used here, and its Object is ignored.
                text.text = translation.Text;
            }
            else if (AllowFallback == true)
            {
                text.text = FallbackText;
            }
        }
    }
}

using UnityEngine;
using UnityEngine.UI;

namespace Lean
{
    /// <summary>This component will set the specified Image sprite based on the current language.</summary>
    [ExecuteInEditMode]
    [RequireComponent(typeof(Image))]
    [AddComponentMenu("Lean/Localized Image")]
    public class LeanLocalizedImage : LeanLocalizedBehaviour
    {
        /// <summary>If the current language doesn't have a translation for this phrase, should the sprite be overridden by the FallbackSprite?</summary>
        public bool AllowFallback;

        /// <summary>If the specified phrase doesn't have a translation for the current langauge, this Sprite will be set.</summary>
        public Sprite FallbackSprite;

        /// <summary>
        /// With no translation and fallback off, the current sprite is left unchanged.
        /// </summary>
        public override void UpdateTranslation(LeanTranslation translation)
        {
            var image = GetComponent<Image>();

            if (translation != null)
            {
                // A translation whose Object is not a Sprite sets the sprite to null.
                image.sprite = translation.Object as Sprite;
            }
            else if (AllowFallback == true)
            {
                image.sprite = FallbackSprite;
            }
        }
    }
}

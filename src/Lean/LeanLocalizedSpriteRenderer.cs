using UnityEngine;

namespace Lean
{
    /// <summary>This component will set the specified SpriteRenderer sprite based on the current language.</summary>
    [ExecuteInEditMode]
    [RequireComponent(typeof(SpriteRenderer))]
    [AddComponentMenu("Lean/Localized Sprite Renderer")]
    public class LeanLocalizedSpriteRenderer : LeanLocalizedBehaviour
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
            var spriteRenderer = GetComponent<SpriteRenderer>();

            if (translation != null)
            {
                // A translation whose Object is not a Sprite sets the sprite to null.
                spriteRenderer.sprite = translation.Object as Sprite;
            }
            else if (AllowFallback == true)
            {
                spriteRenderer.sprite = FallbackSprite;
            }
        }
    }
}

using UnityEngine;

namespace Lean
{
    /// <summary>This component will set the specified AudioSource clip based on the current language.</summary>
    [ExecuteInEditMode]
    [RequireComponent(typeof(AudioSource))]
    [AddComponentMenu("Lean/Localized Audio Source")]
    public class LeanLocalizedAudioSource : LeanLocalizedBehaviour
    {
        /// <summary>If the current language doesn't have a translation for this phrase, should the previous AudioSource.clip be overridden by the FallbackAudioClip?</summary>
        public bool AllowFallback;

        /// <summary>If the specified phrase doesn't have a translation for the current langauge, this AudioClip will be set.</summary>
        public AudioClip FallbackAudioClip;

        /// <summary>
        /// With no translation and fallback off, the current clip is left unchanged.
        /// </summary>
        public override void UpdateTranslation(LeanTranslation translation)
        {
            var audioSource = GetComponent<AudioSource>();

            if (translation != null)
            {
                // A translation whose Object is not an AudioClip sets the clip to null.
                audioSource.clip = translation.Object as AudioClip;
            }
            else if (AllowFallback == true)
            {
                audioSource.clip = FallbackAudioClip;
            }
        }
    }
}

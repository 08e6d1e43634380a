// Stand-in for the Lean Localization plugin's base of the localized components: while enabled, it
// shows its phrase in the language in use.
using System.Collections.Generic;
using UnityEngine;

namespace Lean
{
    public abstract class LeanLocalizedBehaviour : MonoBehaviour
    {
        public static List<LeanLocalizedBehaviour> AllLocalized = new List<LeanLocalizedBehaviour>();

        [LeanPhraseName]
        public string PhraseName;

        public abstract void UpdateTranslation(LeanTranslation translation);

        public void UpdateLocalization()
        {
            UpdateTranslation(LeanLocalization.GetTranslation(PhraseName));
        }

        protected virtual void OnEnable()
        {
            AllLocalized.Add(this);
            UpdateLocalization();
        }

        protected virtual void OnDisable()
        {
            AllLocalized.Remove(this);
        }
    }
}

// Stand-in for the core of the Lean Localization plugin (LeanLocalization): the phrases and their
// translations, the language in use (kept in PlayerPrefs "GameLanguage"), and the refresh of every
// localized component when the language or the texts change.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean
{
    public class LeanLocalization : MonoBehaviour
    {
        public const string DefaultLanguage = "English";

        public static List<LeanLocalization> AllLocalizations = new List<LeanLocalization>();

        /// <summary>Raised after the language or the texts changed.</summary>
        public static event Action OnLocalizationChanged;

        public List<string> Languages = new List<string>();

        public List<LeanPhrase> Phrases = new List<LeanPhrase>();

        private string currentLanguage;

        /// <summary>The language in use; setting it keeps the choice and refreshes every text.</summary>
        public string CurrentLanguage
        {
            get
            {
                if (string.IsNullOrEmpty(currentLanguage))
                {
                    currentLanguage = PlayerPrefs.GetString("GameLanguage", DefaultLanguage);
                }
                return currentLanguage;
            }
            set
            {
                currentLanguage = value;
                PlayerPrefs.SetString("GameLanguage", value);
                UpdateTranslations();
            }
        }

        public static LeanLocalization GetInstance()
        {
            AllLocalizations.RemoveAll(l => l == null);
            if (AllLocalizations.Count == 0)
            {
                new GameObject("LeanLocalization").AddComponent<LeanLocalization>();
            }
            return AllLocalizations[0];
        }

        protected virtual void Awake()
        {
            if (!AllLocalizations.Contains(this))
            {
                AllLocalizations.Add(this);
            }
        }

        protected virtual void OnDestroy()
        {
            AllLocalizations.Remove(this);
        }

        public LeanTranslation AddTranslation(string language, string phraseName)
        {
            if (!Languages.Contains(language))
            {
                Languages.Add(language);
            }
            LeanPhrase phrase = Phrases.Find(p => p.Name == phraseName);
            if (phrase == null)
            {
                phrase = new LeanPhrase();
                phrase.Name = phraseName;
                Phrases.Add(phrase);
            }
            return phrase.AddTranslation(language);
        }

        /// <summary>The phrase's translation in the language in use, or null.</summary>
        public static LeanTranslation GetTranslation(string phraseName)
        {
            LeanLocalization localization = GetInstance();
            LeanPhrase phrase = localization.Phrases.Find(p => p.Name == phraseName);
            return phrase == null ? null : phrase.FindTranslation(localization.CurrentLanguage);
        }

        /// <summary>The phrase's text in the language in use; the phrase name itself when it has none.</summary>
        public static string GetTranslationText(string phraseName)
        {
            LeanTranslation translation = GetTranslation(phraseName);
            return translation != null && translation.Text != null ? translation.Text : phraseName;
        }

        public static void UpdateTranslations()
        {
            LeanLocalizedBehaviour.AllLocalized.RemoveAll(l => l == null);
            foreach (LeanLocalizedBehaviour localized in LeanLocalizedBehaviour.AllLocalized.ToArray())
            {
                localized.UpdateLocalization();
            }
            if (OnLocalizationChanged != null)
            {
                OnLocalizationChanged();
            }
        }
    }
}

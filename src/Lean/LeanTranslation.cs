using UnityEngine;

namespace Lean
{
    /// <summary>This class describes a translation in a specific language.</summary>
    [System.Serializable]
    public class LeanTranslation
    {
        /// <summary>The language name, for example "English" or "en-GB".</summary>
        public string Language;

        /// <summary>The translated text of this translation.</summary>
        public string Text;

        /// <summary>The translated object of this translation, for example the audio clip you want to use.</summary>
        public Object Object;
    }
}

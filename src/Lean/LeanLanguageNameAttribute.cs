using UnityEngine;

namespace Lean
{
    /// <summary>This class allows you to use language dropdowns in the inspector.</summary>
    public class LeanLanguageNameAttribute : PropertyAttribute
    {
    }
}

using UnityEngine;

/// <summary>
/// The dialog for asking friends for lives.
/// </summary>
public class AskForLivesDialog : MonoBehaviour
{
}

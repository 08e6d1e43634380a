#region

using UnityEngine;
using UnityEngine.UI;

#endregion

/// <summary>
/// Holds the UI pieces for one request row so each row keeps its request next to its widgets.
/// </summary>
public class LifeRequestData : MonoBehaviour {
    /// <summary>
    ///     public life request data
    /// </summary>
    public LifeRequest LifeRequest;

    /// <summary>
    ///     user friend name
    /// </summary>
    public Text Text0;

    /// <summary>
    ///     give life or request life message
    /// </summary>
    public Text Text1;

    /// <summary>
    ///     Toggle status
    /// </summary>
    public Toggle Toggle;

    /// <summary>
    /// Shows the friend's profile picture.
    /// </summary>
    public RawImage ProfileImage;
}

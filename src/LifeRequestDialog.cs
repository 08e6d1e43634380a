#region

using System.Collections.Generic;
using UnityEngine;

#endregion

/// <summary>
///     A dialog of life requests: one row a request, each from the row template, chosen at first
/// </summary>
public abstract class LifeRequestDialog : MonoBehaviour {
    #region Inspector Fields

    [SerializeField] protected LifeRequestData _rowTemplate;
    [SerializeField] protected Transform _rows;

    #endregion

    protected readonly List<LifeRequestData> _shownRows = new List<LifeRequestData>();

    // Replaces the rows shown with one for each request
    protected void ShowRows(List<LifeRequest> requests) {
        gameObject.SetActive(true);
        foreach (var row in _shownRows) {
            Destroy(row.gameObject);
        }
        _shownRows.Clear();
        foreach (var request in requests) {
            var row = Instantiate(_rowTemplate, _rows);
            row.name = request.FacebookInfo.FacebookId;
            row.gameObject.SetActive(true);
            row.LifeRequest = request;
            row.Text0.text = request.FacebookInfo.FacebookId;
            row.Text1.text = request.RequestType == EMessageMode.Receive ? MessageTypes.GIVE_LIFE_MESSAGE : MessageTypes.REQUEST_LIFE_MESSAGE;
            row.Toggle.isOn = true;
            _shownRows.Add(row);
        }
    }
}

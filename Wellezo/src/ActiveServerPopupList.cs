using UnityEngine;

/// <summary>
/// Active server popup list.
/// </summary>
[RequireComponent(typeof(UIPopupList))]
public class ActiveServerPopupList : MonoBehaviour
{
  #region variables

  /// <summary>
  /// The server label.
  /// </summary>
  public UILabel serverLabel;

  /// <summary>
  /// The list.
  /// </summary>
  UIPopupList list;

  #endregion

  #region monobher

  /// <summary>
  /// Start this instance.
  /// </summary>
  void Start()
  {
  }

  #endregion

  #region public methods

  /// <summary>
  /// Increases the selected.
  /// </summary>
  public void IncreaseSelected()
  {
  }

  /// <summary>
  /// Decreases the selected.
  /// </summary>
  public void DecreaseSelected()
  {
  }

  /// <summary>
  /// Sets the current selection.
  /// </summary>
  public void SetCurrentSelection()
  {
  }

  /// <summary>
  /// Sets the selection.
  /// </summary>
  /// <param name='offset'>
  /// Offset.
  /// </param>
  void SetSelection(int offset)
  {
  }

  #endregion
}

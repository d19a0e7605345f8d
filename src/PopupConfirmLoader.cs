using UnityEngine;

/// <summary>
/// A message pop-up shown in the pop-up holder until it is closed.
/// </summary>
public class PopupConfirmLoader : PopupMessageLoader
{
}

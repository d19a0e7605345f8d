using UnityEngine;

/// <summary>
/// The guide pop-up.
/// </summary>
public class PopupGuideLoader : PopupLoader
{
}

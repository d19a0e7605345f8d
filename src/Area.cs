/// <summary>
/// The goal's areas.
/// </summary>
public enum Area
{
    Top,
    LeftCorner,
    RightCorner,
    Left,
    Right
}

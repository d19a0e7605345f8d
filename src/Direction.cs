/// <summary>
/// Three values: left, right, or both sides together.
/// </summary>
public enum Direction
{
    Left,
    Right,
    Both
}

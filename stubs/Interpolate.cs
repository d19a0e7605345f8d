// Stand-in for the Interpolate easing script (outside code): the one ease type the game names.
public class Interpolate
{
    public enum EaseType
    {
        EaseInOutCubic
    }
}

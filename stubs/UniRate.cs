// Stand-in for the UniRate rating-prompt plug-in (outside code): nothing was rated here.
public class UniRate
{
    public static readonly UniRate Instance = new UniRate();

    public bool ratedThisVersion
    {
        get { return false; }
    }
}

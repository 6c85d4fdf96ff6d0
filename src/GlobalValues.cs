/// <summary>
/// Holds one public static int, lastLoadedAd, which the example and gallery test read.
/// </summary>
public class GlobalValues
{
    public static int lastLoadedAd = 0;
}

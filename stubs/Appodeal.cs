// Stand-in for the Appodeal ads SDK: no ad network; it counts the shows asked for, and no ad shows; one loads only when a test sets loaded.
namespace AppodealAds.Unity.Api;

public static class Appodeal
{
    public const int INTERSTITIAL = 1, REWARDED_VIDEO = 2;
    public static string appKey;
    public static int adTypes, shows;
    public static bool loaded;

    public static void disableLocationPermissionCheck() { }

    public static void initialize(string appKey, int adTypes) => (Appodeal.appKey, Appodeal.adTypes) = (appKey, adTypes);

    public static bool isLoaded(int adType) => loaded;

    public static bool show(int adType)
    {
        shows++;
        System.Console.WriteLine("ad asked for, none shown");
        return false;
    }
}

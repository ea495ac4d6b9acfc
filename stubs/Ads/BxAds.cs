// Stand-in for the BxLib ads SDK's remote settings access: every remote value is the default the code passes.
public class BxAds
{
    private static BxAds _instance = new BxAds();

    public static BxAds GetInstance()
    {
        return _instance;
    }

    public int GetIntProperty(string key, int defaultValue)
    {
        return defaultValue;
    }
}

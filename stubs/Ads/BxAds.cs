// Stand-in for the BxLib ads SDK's remote settings access.
public class BxAds
{
    public static BxAds GetInstance()
    {
        throw new System.NotImplementedException();
    }

    public int GetIntProperty(string key, int defaultValue)
    {
        throw new System.NotImplementedException();
    }
}

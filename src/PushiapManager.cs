public class PushiapManager
{
    public PushiapManager()
    {
    }

    public static PushiapManager Instance { get { throw new System.NotImplementedException(); } }

    public int GetRewardPack()
    {
        throw new System.NotImplementedException();
    }

    public bool GetShouldPushPack()
    {
        throw new System.NotImplementedException();
    }

    public eStoreId GetPackToPush()
    {
        throw new System.NotImplementedException();
    }
}

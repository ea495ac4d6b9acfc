// Stand-in for Google Play Games Services cloud save.
public class GooglePlayServicesCloud
{
    public static GooglePlayServicesCloud Instance { get { throw new System.NotImplementedException(); } }

    public void Init()
    {
    }
}

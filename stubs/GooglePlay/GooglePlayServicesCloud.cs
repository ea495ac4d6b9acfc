// Stand-in for Google Play Games Services cloud save: nothing to set up.
public class GooglePlayServicesCloud
{
    public static GooglePlayServicesCloud Instance { get; } = new GooglePlayServicesCloud();

    public void Init()
    {
    }
}

public class ConfigGps
{
    public bool getGPSLoginCanceled()
    {
        throw new System.NotImplementedException();
    }
}

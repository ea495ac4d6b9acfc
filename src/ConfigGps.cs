using UnityEngine;

public class ConfigGps
{
    public bool getGPSLoginCanceled()
    {
        return PlayerPrefs.GetInt("gps_login_canceled", 0) == 1;
    }
}

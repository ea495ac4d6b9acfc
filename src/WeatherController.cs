using UnityEngine;

public class WeatherController : MonoBehaviour
{
    public static WeatherController Instance { get { throw new System.NotImplementedException(); } }

    public eWeather GetWeather()
    {
        throw new System.NotImplementedException();
    }
}

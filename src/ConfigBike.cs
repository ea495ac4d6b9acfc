using UnityEngine;

/// <summary>
/// The selected bike and each bike's paint.
/// </summary>
public class ConfigBike
{
    public eBike GetBike()
    {
        return (eBike)PlayerPrefs.GetInt("bike", (int)eBike.BmwR1200);
    }

    public Color GetCarColorRGB(eBike bike)
    {
        string[] rgb = PlayerPrefs.GetString("paint_" + bike, "1,0,0").Split(',');
        return new Color(float.Parse(rgb[0]), float.Parse(rgb[1]), float.Parse(rgb[2]));
    }
}

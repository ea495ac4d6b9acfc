using UnityEngine;

public class ConfigBike
{
    public eBike GetBike()
    {
        throw new System.NotImplementedException();
    }

    public Color GetCarColorRGB(eBike bike)
    {
        throw new System.NotImplementedException();
    }
}

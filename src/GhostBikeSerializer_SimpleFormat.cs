/*
 * Converts a GhostBike to and from a flat text format. Records are split by '#' and fields within
 * a record by '|'. The first record is a header of 12 fields in a fixed order: time, bike,
 * category, driver, player name, country, traffic seed, weather, night, and then r, g, b. Each
 * later record is one state: position x, position z, rotation z, velocity x, velocity z, time.
 * Numbers use two decimals in the invariant culture. Fields are found only by position, so
 * Serialize and Deserialize must keep the same order. GetMatchVersion returns 0.
 */
using System.Globalization;
using UnityEngine;

public class GhostBikeSerializer_SimpleFormat : GhostBikeSerializerAbstract
{

    [SerializeField]
    private bool _debug = false;

    /// <summary>
    /// Player name and country are written unescaped. Field positions hold only while those strings
    /// contain neither separator.
    /// </summary>
    char _separador = '|';
    char _separadorLinea = '#';

    public override float GetMatchVersion()
    {
        return 0f;
    }

    public override GhostBike Deserialize(string filedata)
    {

        if (_debug)
            Debug.Log ("Loading Ghost Bike...");
        
        GhostBike ghost = new GhostBike ();

        // A ghost with two states produces "header#s1#s2", which splits into three records. Only
        // the header is required.
        string[] data = filedata.Split(_separadorLinea);

        string[] subdata = data[0].Split(_separador); 
        // Each read advances indice, so the order of the following lines is the header layout.
        // Colour comes last here, unlike in the JSON format.
        int indice = 0;
        ghost.Time = float.Parse(subdata[indice++], CultureInfo.InvariantCulture);
        ghost.Bike = (eBike)int.Parse(subdata[indice++]);
        ghost.Category = (eBikeCategory) int.Parse (subdata[indice++]);
        ghost.Driver = (eDriver)int.Parse(subdata[indice++]);
        ghost.PlayerName = subdata[indice++];
        ghost.Country = subdata[indice++];
        ghost.TrafficSeed = (int)int.Parse(subdata[indice++]);
         
        ghost.Weather = (eWeather) int.Parse (subdata[indice++]);
        // Any stored value other than 1 reads back as day.
        ghost.Night = int.Parse (subdata [indice++]) == 1;
        ghost.Color = new Color (float.Parse(subdata [indice++], CultureInfo.InvariantCulture),float.Parse(subdata [indice++], CultureInfo.InvariantCulture), float.Parse(subdata [indice++], CultureInfo.InvariantCulture));

        if (_debug)
            Debug.Log ("bike: " + ghost.Bike + "  driver:" + ghost.Driver + " PlayerName " + ghost.PlayerName);

        // Starts at 1 because data[0] is the header. With no states, data.Length is 1 and the loop
        // doesn't run.
        for (int i = 1; i < data.Length; i++)
        {
            indice = 0;
            subdata = data[i].Split(_separador); 
            sGhostState state = new sGhostState ();
            // indice was reset to 0 above, so it walks this record's six fields in write order.
            state.position = new Vector3 ((float.Parse(subdata[indice++], CultureInfo.InvariantCulture)), 0f, (float.Parse (subdata [indice++], CultureInfo.InvariantCulture)));
            state.rotation = new Vector3(0f, 0f, (float.Parse(subdata[indice++], CultureInfo.InvariantCulture)));
            state.velocity = new Vector3 ((float.Parse(subdata[indice++], CultureInfo.InvariantCulture)), 0f, (float.Parse (subdata[indice++], CultureInfo.InvariantCulture)));
            state.time = float.Parse (subdata[indice++], CultureInfo.InvariantCulture);
            ghost.States.Add(state);
        }

        return ghost;
    }

    public override string Serialize(GhostBike ghost)
    {
        // A char plus a string concatenates as text, so each field below is prefixed with the
        // separator character.
        string datos = string.Empty;
        datos += ghost.Time.ToString("f2", CultureInfo.InvariantCulture);
        datos += _separador + ((int)(ghost.Bike)).ToString();
        datos += _separador + ((int)ghost.Category).ToString();
        datos += _separador + ((int)(ghost.Driver)).ToString();
        datos += _separador + ghost.PlayerName;
        datos += _separador + ghost.Country;
        datos += _separador + ( ghost.TrafficSeed).ToString();
        datos += _separador + ((int)ghost.Weather).ToString();

        if (ghost.Night)
            datos += _separador + "1" ;
        else 
            datos += _separador + "0" ;

        Color c = ghost.Color;
        datos += _separador + (c.r.ToString ("f2", CultureInfo.InvariantCulture));
        datos += _separador + (c.g .ToString("f2", CultureInfo.InvariantCulture));
        datos += _separador + (c.b.ToString("f2", CultureInfo.InvariantCulture));




        for (int i = 0; i < ghost.States.Count; i++)
        {
            // '#' goes before each state rather than after, so the text never ends with an empty
            // record.
            datos += _separadorLinea;
            datos += ghost.States[i].position.x.ToString("f2", CultureInfo.InvariantCulture);
            datos += _separador + ghost.States[i].position.z.ToString("f2", CultureInfo.InvariantCulture);
            datos += _separador + ghost.States[i].rotation.z.ToString("f2", CultureInfo.InvariantCulture);
            datos += _separador + ghost.States[i].velocity.x.ToString("f2", CultureInfo.InvariantCulture);
            datos += _separador + ghost.States[i].velocity.z.ToString("f2", CultureInfo.InvariantCulture);
            datos += _separador + ghost.States[i].time.ToString("f2", CultureInfo.InvariantCulture);
        }
        return datos;
    }

}

/*
 * Converts a GhostBike to and from JSON using the BWS.Util JSON nodes. Metadata is stored as
 * top-level fields, with the paint as a nested r/g/b object. Each state stores only position x/z,
 * rotation z, velocity x/z and time. These are written as integers in hundredths and scaled back
 * by 0.01 on read, so Y components come back as 0. GetMatchVersion returns the value set in the
 * inspector.
 */
using System.Globalization;
using UnityEngine;
using BWS.Util;

public class GhostBikeSerializer_JSon : GhostBikeSerializerAbstract
{

    [SerializeField]
    private bool _debug = false;

    [SerializeField]
    private float _match_version = 1f;

    public override float GetMatchVersion()
    {
        return _match_version;
    }


    public override GhostBike Deserialize(string filedata)
    {

        if ( _debug )
            Debug.Log ("Loading Ghost Bike...");

        GhostBike ghost = new GhostBike ();

        JSONNode n = JSON.Parse (filedata);
        // The invariant culture makes the parse expect '.' as the decimal mark on any device
        // locale.
        ghost.Time = float  .Parse(n["time"].Value, CultureInfo.InvariantCulture);
        ghost.Bike =  (eBike)int.Parse(n["bike"].Value);
        ghost.Category = (eBikeCategory) int.Parse (n["category"].Value);
        JSONNode paint = n ["paint"];
        ghost.Color = new Color (float.Parse (paint["r"].Value, CultureInfo.InvariantCulture),float.Parse (paint["g"].Value, CultureInfo.InvariantCulture), float.Parse (paint["b"].Value, CultureInfo.InvariantCulture));
        ghost.Driver = (eDriver)int.Parse(n["driver"].Value);
        ghost.Country = (string)(n["country"].Value);
        ghost.PlayerName = (string)(n["playername"].Value);
        ghost.TrafficSeed = (int)int.Parse(n["trafficseed"].Value);
        ghost.Weather = (eWeather)int.Parse(n["weather"].Value);
        // Any stored value other than 1 reads back as day.
        ghost.Night = int.Parse(n ["night"].Value) == 1;

        if ( _debug )
            Debug.Log ("bike: " +  ghost .Bike + "  driver:" + n["driver"].Value + " PlayerName "+ ghost.PlayerName  );
        
        // Each element holds the integer hundredths written by Serialize.
        JSONNode state_list = n ["state_list"].AsArray;
        for (int i = 0; i < state_list.Count; i++)
        {
            JSONNode sl = state_list [i];

            sGhostState state = new sGhostState ();
            // Undoes the ×100 scaling of Serialize. For example, px 1234 becomes x 12.34.
            state.position = new Vector3 ((float)sl ["px"]*0.01f, 0f, (float)sl ["pz"] * 0.01f);
            state.rotation = new Vector3(0f, 0f, (float)sl["rz"]*0.01f);
            state.velocity = new Vector3 ((float)sl["vx"]*0.01f, 0f, (float)sl ["vz"] * 0.01f);
            state.time = (float)sl ["t"] * 0.01f;
            ghost.States.Add(state);
        }


        return ghost;
    }

    public override string Serialize(GhostBike ghost)
    {
        JSONNode n = new JSONObject ();
        n["time"]   = new JSONNumber( ghost.Time );
        n["country"]   = new JSONString(ghost.Country);
        n["playername"]   = new JSONString(ghost.PlayerName);
        n["bike"] = new JSONNumber( (int)ghost.Bike );
        n["category"] = new JSONNumber ((int)ghost.Category);
        n["driver"] = new JSONNumber ((int)ghost.Driver);
        n["trafficseed"] = new JSONNumber (ghost.TrafficSeed);
        n["weather"] = new JSONNumber ((int)ghost.Weather);
        // Stored as 1/0 to match the integer comparison in Deserialize.
        if (ghost.Night)
            n ["night"] = new JSONNumber (1);
        else
            n ["night"] = new JSONNumber (0);

        JSONNode paint = new JSONObject ();
        paint ["r"] = new JSONNumber (ghost.Color.r);
        paint["g"] = new JSONNumber (ghost.Color.g);
        paint["b"] = new JSONNumber(ghost.Color.b);
        n ["paint"] = paint;


        JSONNode state_list = new JSONArray ();
        for (int i = 0; i < ghost.States.Count; i++)
        {
            JSONNode sl = new JSONObject ();
            // FloorToInt rounds toward negative infinity. So x = 12.349 stores 1234 (12.34 on
            // reload), and x = -1.234 stores -124 (-1.24 on reload). Each value can shift by up to
            // 0.01.
            sl ["px"]  =  Mathf.FloorToInt(ghost.States[i].position.x  * 100f);
            sl ["pz"] =  Mathf.FloorToInt(ghost.States [i].position.z * 100f);
            sl["rz"] =  Mathf.FloorToInt(ghost.States [i].rotation.z * 100f);
            sl["vx"] =  Mathf.FloorToInt(ghost.States [i].velocity.x * 100f);
            sl["vz"] =  Mathf.FloorToInt(ghost.States [i].velocity.z * 100f);
            sl["t"] =  Mathf.FloorToInt(ghost.States [i].time * 100f);
            // Appends the state object as the next element of the array.
            state_list.Add(string.Empty, sl);     
        }
        n ["state_list"] = state_list;
        return n.ToString();
    }

}

/*
 * Converts a GhostBike to and from QuasarixSON text, where every value is a string in a string
 * dictionary. Floats are written with two decimals in the invariant culture and read back with
 * float.Parse. The values are in plain units, unlike the hundredths used by the JSON format. Paint
 * and each state become nested serialized strings, and the state list is joined with
 * SerializeArray. Deserialize splits them again with Parse and ParseArray. Y components are not
 * stored and read back as 0. GetMatchVersion returns 0.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class GhostBikeSerializer_LSon : GhostBikeSerializerAbstract
  {

      [SerializeField]
      private bool _debug = false;

      public override float GetMatchVersion()
      {
        return 0f;
      }

      public override GhostBike Deserialize(string filedata)
      {
          if (_debug)
              Debug.Log ("Loading Ghost Bike...");

          GhostBike ghost = new GhostBike ();

          Dictionary<string, string> msg;
          List<string> msgList;

          msg = QuasarixSON.Parse (filedata);
         
          // msg is a Dictionary, so a missing key throws KeyNotFoundException, and a missing or
          // malformed number fails the parse. A partial ghost is never returned.
          ghost.Time = float.Parse (msg ["time"], CultureInfo.InvariantCulture);
          ghost.Bike = (eBike)int.Parse(msg["bike"]);
          ghost.Category = (eBikeCategory)int.Parse(msg["category"]);

          // The paint value is itself a serialized dictionary, so it is parsed a second time to
          // reach r, g and b.
          Dictionary<string, string> msgpaint = QuasarixSON.Parse(msg["paint"]);
          ghost.Color = new Color (float.Parse(msgpaint["r"], CultureInfo.InvariantCulture),float.Parse(msgpaint["g"], CultureInfo.InvariantCulture),float.Parse(msgpaint["b"], CultureInfo.InvariantCulture));
          ghost.Driver = (eDriver)int.Parse(msg["driver"]);
          ghost.Country = msg["country"];
          ghost.PlayerName = msg["playername"];
          ghost.TrafficSeed = int.Parse(msg["trafficseed"]);
          ghost.Weather = (eWeather)int.Parse(msg["weather"]);
          // Any stored value other than 1 reads back as day.
          ghost.Night = int.Parse(msg["night"])==1;


          if ( _debug )
              Debug.Log ("bike: " +  ghost .Bike + "  driver:" + msg["driver"] + " PlayerName "+ ghost.PlayerName  );

          // Each list entry is one serialized state dictionary, in recorded order.
          msgList = QuasarixSON.ParseArray (msg["state_list"]);
          foreach (string mString in msgList) 
          {
              Dictionary<string, string> submessage;
              submessage = QuasarixSON.Parse(mString);
              sGhostState state = new sGhostState ();
              // No scaling is applied here, because Serialize writes plain units with two
              // decimals.
              state.position = new Vector3 ((float.Parse(submessage["px"], CultureInfo.InvariantCulture)), 0f, (float.Parse (submessage["pz"], CultureInfo.InvariantCulture)));
              state.rotation = new Vector3(0f, 0f, (float.Parse(submessage["rz"], CultureInfo.InvariantCulture)));
              state.velocity = new Vector3 ((float.Parse(submessage["vx"], CultureInfo.InvariantCulture)), 0f, (float.Parse (submessage["vz"], CultureInfo.InvariantCulture)));
              state.time = float.Parse (submessage["t"], CultureInfo.InvariantCulture);
              ghost.States.Add(state);
          }

          return ghost;
      }



    public override string Serialize(GhostBike ghost)
      {
      
          Dictionary<string, string> msg= new Dictionary<string, string>();
          // One dictionary is reused for every state. All six keys are overwritten each pass, and
          // it is turned into a string before the next pass, so entries already in the list don't
          // change.
          Dictionary<string, string> submessage = new Dictionary<string, string>();
          Dictionary<string, string> submessagepaint = new  Dictionary<string, string>();

          // "f2" keeps two decimals, so 12.345 writes as "12.35", with a '.' whatever the culture.
          msg ["time"] = ghost.Time.ToString("f2", CultureInfo.InvariantCulture);
          msg ["country"] = ghost.Country;
          msg ["playername"] = ghost.PlayerName;
          msg ["bike"] = ((int)(ghost.Bike)).ToString();
          msg["category"] = ((int)ghost.Category).ToString();
          msg["driver"] = ((int) (ghost.Driver)).ToString();
          msg["trafficseed"] = ( ghost.TrafficSeed).ToString();
          msg["weather"] = ((int)ghost.Weather).ToString();

          // Stored as "1"/"0" to match the integer comparison in Deserialize.
          if (ghost.Night)
            msg ["night"] = ("1");
          else 
            msg ["night"] = ("0");


          Color c = ghost.Color;
          // A fully saturated channel writes as "1.00", and 0.5 writes as "0.50".
          submessagepaint ["r"] = c.r.ToString ("f2", CultureInfo.InvariantCulture);
          submessagepaint["g"] = c.g .ToString("f2", CultureInfo.InvariantCulture);
          submessagepaint["b"] = c.b.ToString("f2", CultureInfo.InvariantCulture);
          msg ["paint"] = (QuasarixSON.Encapsulate(QuasarixSON.Serialize(submessagepaint)));


          List<string> list = new List<string>();
        
          for (int i = 0; i < ghost.States.Count; i++)
          {
              submessage["px"] = ghost.States[i].position.x.ToString("f2", CultureInfo.InvariantCulture);
              submessage["pz"] = ghost.States[i].position.z.ToString("f2", CultureInfo.InvariantCulture);
              submessage["rz"] = ghost.States[i].rotation.z.ToString("f2", CultureInfo.InvariantCulture);
              submessage["vx"] = ghost.States[i].velocity.x.ToString("f2", CultureInfo.InvariantCulture);
              submessage["vz"] = ghost.States[i].velocity.z.ToString("f2", CultureInfo.InvariantCulture);
              submessage["t"] = ghost.States[i].time.ToString("f2", CultureInfo.InvariantCulture);
              // Each state is added as a separate serialized string, and SerializeArray combines
              // them below.
              list.Add(QuasarixSON.Serialize(submessage));
          }

          msg ["state_list"] = (QuasarixSON.SerializeArray(list));
          return (QuasarixSON.Serialize(msg));
      }
  
  }

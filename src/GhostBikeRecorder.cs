/*
 * Records the player's bike as a GhostBike. SetRecord fills the ghost's bike, paint, driver,
 * player, traffic seed, weather and night data from the game singletons, and then takes a first
 * sample. While recording is active, Update samples the bike's position, rotation, velocity and
 * race time once every 0.25 s. FinishRecord keeps sampling for one more second, then stops. It
 * passes the ghost to the callback, with the finish time filled in, only if Game reports a won
 * race.
 */
using UnityEngine;
using System.Collections;
using System;


  public class GhostBikeRecorder : MonoBehaviour
  {
      bool _active;
      /// <summary>
      /// Countdown to the next sample. It starts at 0, so the first RecordState call after
      /// SetRecord normally drops below zero and samples at once.
      /// </summary>
      float _timer;
      GameObject _playerbike;
      CarController _playerbikeController;
      Rigidbody _rigidbody;
      GhostBike _ghost;
      /// <summary>
      /// Set by FinishRecord and called from iWaitSave. If the race was not won, it is never
      /// called.
      /// </summary>
      Action<GhostBike> _callback;

      [SerializeField]
      private bool _debug = false;
      public void FinishRecord(Action<GhostBike> callback)
      {
        _callback = callback;
        // If SetRecord was never called, no coroutine starts and the callback is dropped.
        if (_active){
              StartCoroutine(iWaitSave ());
        }
      }


      IEnumerator iWaitSave()
      {

          yield return new WaitForSeconds (1f);
          // Clearing the flag stops Update from adding samples, so the ghost ends about one second
          // after FinishRecord was called.
          _active = false;

          if (Game.Instance != null && Game.Instance.getWinRace ()) {
              _ghost.Time = Game.Instance.getFinishRaceTime ();
              _callback(_ghost);
          }

      }






      void Update ()
      {

        if (_active && _playerbike != null )
        {
              RecordState ();
        }
      }



      public void SetRecord (GameObject playerbike, int trafficseed)
      {
          if (_debug)
              Debug.Log ("Recording Ghost Bike...");

          _active = true;

          _playerbike = playerbike;
          _rigidbody = _playerbike.GetComponent<Rigidbody>();
          _playerbikeController = _playerbike.GetComponent<CarController>();

          _ghost = new GhostBike ();
          _ghost.Bike = _playerbike.GetComponent<CarController> ().BikeType;
          _ghost.Category = _playerbike.GetComponent<CarController> ().BikeCategory;
          _ghost.Color = Configuration.Instance.Bike.GetCarColorRGB(Configuration.Instance.Bike.GetBike());
        _ghost.Driver = Configuration .Instance .getDriverType ();
          _ghost.PlayerName = Configuration.Instance.GetPlayerName ();
          _ghost.Country = Configuration.Instance.GetCountry();
          _ghost.TrafficSeed = trafficseed;
          _ghost.Weather = WeatherController.Instance.GetWeather ();
          _ghost.Night = Game.Instance.NightMode;

          // Takes the starting sample in the same frame as the setup, instead of waiting for the
          // next Update.
          RecordState ();
      }

      void RecordState()
          {
          _timer -= Time.deltaTime;
          if ( _timer < 0f )
          {
              // The timer is reset rather than topped up by 0.25, so samples are at least 0.25 s
              // apart and fall on the first frame after that. At 60 fps, that is about every 16th
              // frame.
              _timer = 0.25f;
              sGhostState state = new sGhostState ();
              state.position =  _playerbike.transform.position;
              Vector3 rotation = _playerbikeController .GetCalculatedRotation(false);
              state.rotation = rotation;
              state.velocity =  _rigidbody .velocity;
              state.time = Game.Instance.Timer;
              _ghost.States.Add (state);
          }
      }

  
  }

/*
 * Plays menu music or a random in-game track on the attached AudioSource. When music is off in
 * Configuration, the volume is set to 0 at Start.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{


      [SerializeField]
      AudioClip MenuMusic;

      [SerializeField]
      AudioClip[] IngameMusic;

      int indiceIngameMusic;



      // Use this for initialization
      void Start()
      {
            // Keeps AudioListener volume changes from affecting the music.
            GetComponent<AudioSource>().ignoreListenerVolume = true;
            indiceIngameMusic = 0;
            if (Configuration.Instance.getMusic())
                  GetComponent<AudioSource>().volume = 1f;
            else
                  GetComponent<AudioSource>().volume = 0f;
      }

      public void setInGameMusic()
      {
            // With integer arguments, the upper bound is exclusive, so the index runs from 0 to
            // Length - 1.
            int a = Random.Range(0, IngameMusic.Length);
            GetComponent<AudioSource>().clip = IngameMusic[a];
            GetComponent<AudioSource>().Play();
      }

      public void setMenuMusic()
      {
            GetComponent<AudioSource>().clip = MenuMusic;
            GetComponent<AudioSource>().Play();
      }
}

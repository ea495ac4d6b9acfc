/*
 * A singleton that persists across scene loads. The first instance registers itself in Awake, and
 * any later copy destroys its own GameObject. It exposes a debug switch and a debug GDPR consent
 * flag stored in PlayerPrefs. It also gives cached access to scene managers, each found with
 * FindObjectOfType on first use.
 */
using UnityEngine;

public class Main : MonoBehaviour
{	
      #region Singleton
      public static Main Instance { get { return s_instance; } }
      private static Main s_instance = null;
      #endregion

      [SerializeField]
      private bool _debugTools = false;

      public bool DebugTools
      {
            get { return _debugTools; }
            set { _debugTools = value; }
      }

      GhostBikeManager _GhostBikeManager;
      public GhostBikeManager GhostBikeManager {

            get {  
                  // Unity's null check is also true for a destroyed object, so a manager destroyed
                  // with its scene is searched for again. If none exists, the search repeats on
                  // every access.
                  if (_GhostBikeManager == null)
                        _GhostBikeManager = FindObjectOfType<GhostBikeManager>();
                  return _GhostBikeManager;
            }
      }

      ChallengesWebService _ChallengesWebService;
      public ChallengesWebService ChallengesWebService {
          get {  
              if (_ChallengesWebService == null)
                  _ChallengesWebService = FindObjectOfType<ChallengesWebService>();
              return _ChallengesWebService;
          }
      }

      StoryMode _StoryMode;
      public StoryMode StoryMode {
          get {  
              if (_StoryMode == null)
                  _StoryMode = FindObjectOfType<StoryMode>();
              return _StoryMode;
          }
      }

      SavedGamesManager _savedGames;
      public SavedGamesManager SavedGames {
          get {  
              if (_savedGames == null)
                  _savedGames = FindObjectOfType<SavedGamesManager>();
              return _savedGames;
          }
      }

      public bool DebugGDPR_isConsentAccepted
      {
            // Stored as 1/0 under its own key, and false until set.
            get { return PlayerPrefs.GetInt("DebugGDPR_isConsentAccepted", 0) == 1; }
            set { PlayerPrefs.SetInt("DebugGDPR_isConsentAccepted", value ? 1 : 0); }
      }

      void Awake()
      {
          if (s_instance != null){
              // The early return keeps the duplicate from replacing s_instance or being marked
              // DontDestroyOnLoad.
              Destroy(gameObject);
              return;
          }

          s_instance = this;

          DontDestroyOnLoad(gameObject);

      }

      void OnDestroy()
      {
          // Only the registered instance clears the reference, so destroying a duplicate leaves
          // the singleton in place.
          if (s_instance == this) {
              s_instance = null;                
          }
      }
  
}

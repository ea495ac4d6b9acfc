using System;
using System.Collections.Generic;
using System.IO;
using classnames.EventNames;
using UnityEngine;

/// <summary>
/// Ghost opponents: the bundled ghosts of each bike category (Resources/Ghosts/category_n, read
/// through the serializer beside it), the current opponents, the recording of the player's race
/// with the best time per category, and the challenge state.
/// </summary>
public class GhostBikeManager : MonoBehaviour
{
    /// <summary>
    /// Writes each won race's recorded ghost as a new ghost file.
    /// </summary>
    [SerializeField]
    private bool _saveGhostFile = false;

    private GhostBike[] _opponents = new GhostBike[0];
    private bool _playChallenge;
    private bool _playChallengeLocal;
    private bool _sendChallenge;
    private bool _isRandomPlayer;
    private ChallengeData _challenge;

    public bool PlayChallenge { get { return _playChallenge; } }
    public bool PlayChallengeLocal { get { return _playChallengeLocal; } }
    public bool SendChallenge { get { return _sendChallenge; } }
    public bool SaveGhostFile { get { return _saveGhostFile; } }
    /// <summary>Every race is recorded.</summary>
    public bool RecordGhostBike { get { return true; } }
    public bool IsRandomPlayer { get { return _isRandomPlayer; } }
    public ChallengeData Challenge { get { return _challenge; } }

    void Awake()
    {
        GameMessenger.AddListener(GameMessageType.endIngame, OnEndIngame);
    }

    void OnDestroy()
    {
        GameMessenger.RemoveListener(GameMessageType.endIngame, OnEndIngame);
    }

    /// <summary>
    /// The current opponents.
    /// </summary>
    public GhostBike[] GetGhostBikes()
    {
        return _opponents;
    }

    /// <summary>
    /// Picks count different random ghosts of the category as the current opponents.
    /// </summary>
    public GhostBike[] GetGhostBikes(int count, eBikeCategory category)
    {
        List<GhostBike> ghosts = LoadGhosts(category);
        _opponents = new GhostBike[count];
        for (int i = 0; i < count; i++)
        {
            int pick = UnityEngine.Random.Range(0, ghosts.Count);
            _opponents[i] = ghosts[pick];
            ghosts.RemoveAt(pick);
        }
        return _opponents;
    }

    /// <summary>
    /// Story version: the count ghosts of the category whose time is closest to the level time.
    /// </summary>
    public GhostBike[] GetGhostBikes(int count, eBikeCategory category, float time)
    {
        List<GhostBike> ghosts = LoadGhosts(category);
        ghosts.Sort((a, b) => Math.Abs(a.Time - time).CompareTo(Math.Abs(b.Time - time)));
        _opponents = ghosts.GetRange(0, count).ToArray();
        return _opponents;
    }

    public GhostBike GetGhostBikeChallengeLocal()
    {
        return _opponents[0];
    }

    public GhostBike GetGhostBikeWebService()
    {
        return _opponents[0];
    }

    public int GetRecordTrafficSeed()
    {
        return UnityEngine.Random.Range(0, 100);
    }

    /// <summary>
    /// Starts recording the player's bike; the race's end (endIngame) finishes the recording.
    /// </summary>
    public void InitRecord(GameObject playerBike, int trafficSeed)
    {
        GetComponent<GhostBikeRecorder>().SetRecord(playerBike, trafficSeed);
    }

    public void SetNoChallenge()
    {
        _playChallenge = false;
        _playChallengeLocal = false;
        _sendChallenge = false;
        _isRandomPlayer = false;
        _challenge = null;
    }

    public void SetSendChallenge(string facebookId, bool isRandomPlayer)
    {
        _sendChallenge = true;
        _playChallenge = false;
        _isRandomPlayer = isRandomPlayer;
    }

    /// <summary>
    /// The best won race time with a bike of the category, 0 when none.
    /// </summary>
    public float GetPlayerBestTime(eBikeCategory category)
    {
        return PlayerPrefs.GetFloat("ghost_best_time_" + category, 0f);
    }

    private List<GhostBike> LoadGhosts(eBikeCategory category)
    {
        GhostBikeSerializerAbstract serializer = GetComponent<GhostBikeSerializerAbstract>();
        List<GhostBike> ghosts = new List<GhostBike>();
        TextAsset file;
        while ((file = Resources.Load<TextAsset>("Ghosts/" + category + "_" + (ghosts.Count + 1))) != null)
        {
            ghosts.Add(serializer.Deserialize(file.text));
        }
        return ghosts;
    }

    /// <summary>
    /// The recorder ignores this unless it is recording; it calls back only for a won race.
    /// </summary>
    private void OnEndIngame()
    {
        GetComponent<GhostBikeRecorder>().FinishRecord(OnRecordFinished);
    }

    private void OnRecordFinished(GhostBike ghost)
    {
        float best = GetPlayerBestTime(ghost.Category);
        if (best == 0f || ghost.Time < best)
            PlayerPrefs.SetFloat("ghost_best_time_" + ghost.Category, ghost.Time);

        if (_saveGhostFile)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Ghosts");
            Directory.CreateDirectory(folder);
            int n = 1;
            while (File.Exists(Path.Combine(folder, "recorded_" + n + ".json")))
                n++;
            string path = Path.Combine(folder, "recorded_" + n + ".json");
            File.WriteAllText(path, GetComponent<GhostBikeSerializerAbstract>().Serialize(ghost));
            Debug.Log("Ghost saved (traffic seed " + ghost.TrafficSeed + "): " + path);
        }
    }
}

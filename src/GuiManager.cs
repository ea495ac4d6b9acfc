using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The stack of screens, each instantiated from the prefab Gui/name under this object, which lives
/// across scenes; the last one added is the front screen.
/// </summary>
public class GuiManager : MonoBehaviour
{
    private static GuiManager _instance;

    private readonly List<GameObject> _guis = new List<GameObject>();
    private string _firstGui = "UiMotoSelection";
    private bool _waitForIngameLoaded;

    public static GuiManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("GuiManager");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<GuiManager>();
            }
            return _instance;
        }
    }

    public bool WaitForIngameLoaded { get { return _waitForIngameLoaded; } }

    public string FirstGui { set { _firstGui = value; } }

    public bool FromIngame { get; set; }

    void Awake()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    /// <summary>
    /// The menu opens on the first screen once its scene is up.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        _waitForIngameLoaded = false;
        if (scene.name == eScenes.SceneMenu.ToString())
        {
            Time.timeScale = 1f;
            ChangeGui(_firstGui);
        }
    }

    public GameObject ChangeGui(string gui)
    {
        DestroyAllGui();
        return AddGui(gui);
    }

    public GameObject AddGui(string gui)
    {
        GameObject screen = Instantiate(Resources.Load<GameObject>("Gui/" + gui));
        screen.transform.SetParent(transform, false);
        screen.SetActive(true);
        _guis.Add(screen);
        return screen;
    }

    public void DestroyGui(string gui)
    {
        GameObject screen = _guis.FindLast(g => g.name == gui);
        if (screen != null)
            DestroyGui(screen);
    }

    public void DestroyGui(GameObject gui)
    {
        _guis.Remove(gui);
        Destroy(gui);
    }

    public void DestroyAllGui()
    {
        foreach (GameObject gui in _guis)
            Destroy(gui);
        _guis.Clear();
    }

    public void SetTimeScale(bool active)
    {
        Time.timeScale = active ? 1f : 0f;
    }

    public void LoadScene(eScenes scene)
    {
        _waitForIngameLoaded = scene == eScenes.SceneInGame;
        SceneManager.LoadSceneAsync(scene.ToString());
    }

    /// <summary>
    /// The menu opens on the challenges when a challenge was the mode last chosen, else on bike
    /// selection.
    /// </summary>
    public void SetSelections()
    {
        SGameMode mode = Configuration.Instance.GameMode.GetGameMode();
        _firstGui = mode.Game == eGameMode.Race && mode.Race == eRaceMode.RaceFBChallenge ? "UiChallenge" : "UiMotoSelection";
    }

    public bool getIsFrontGui(GameObject gui)
    {
        return _guis.Count > 0 && _guis[_guis.Count - 1] == gui;
    }
}

/*
 * Displays one story level on the menu map. SetValues stores the level, shows at most one of the
 * disabled, available or completed images plus the icon for the level's game mode, and points the
 * Button's image at the state image so its transitions act on that graphic. A press forwards the
 * level number to the first UiMenuMap found in the scene, and SetSelected toggles the highlight
 * background.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiMenuMap_LevelButton : MonoBehaviour
{
    [SerializeField] private GameObject _imgDisabled;
    [SerializeField] private GameObject _imgAvailable;
    [SerializeField] private GameObject _imgCompleted;

    [SerializeField] private GameObject _imgMode_Race;
    [SerializeField] private GameObject _imgMode_EndlessOneWay;
    [SerializeField] private GameObject _imgMode_EndlessTwoWay;
    [SerializeField] private GameObject _img_bgSelected;

    private StoryModeLevel _StoryLevel;
    private int _level;

    public int Level
    {
        get
        {
            return _level;
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetValues(StoryModeLevel level, bool forcedisabled = false)
    {
        _StoryLevel = level;
        _level = level.Level;
        // forcedisabled overrides the stored state: a finished level with forcedisabled true shows
        // only the disabled image.
        _imgDisabled.SetActive(_StoryLevel.State == eStoryLevelState.disabled || forcedisabled);
        _imgAvailable.SetActive(_StoryLevel.State == eStoryLevelState.available && !forcedisabled);
        _imgCompleted.SetActive(_StoryLevel.State == eStoryLevelState.finished && !forcedisabled);

        _imgMode_Race.SetActive(_StoryLevel.GameMode == eGameMode.Race);
        _imgMode_EndlessOneWay.SetActive(_StoryLevel.GameMode == eGameMode.OneWay);
        _imgMode_EndlessTwoWay.SetActive(_StoryLevel.GameMode == eGameMode.TwoWay);

        // The button's image follows the real state even when forcedisabled shows the disabled
        // image.
        switch (_StoryLevel.State)
        {
            case eStoryLevelState.disabled:
                GetComponent<Button>().image = _imgDisabled.GetComponent<Image>();
                break;
            case eStoryLevelState.available:
                GetComponent<Button>().image = _imgAvailable.GetComponent<Image>();
                break;
            case eStoryLevelState.finished:
                GetComponent<Button>().image = _imgCompleted.GetComponent<Image>();
                break;
            default:
                break;
        }

        // Each refresh clears the highlight; UiMenuMap marks the selected level again through its
        // CenterMap.
        SetSelected(false);
    }

    public void OnPress()
    {
        // The map is looked up by search on every press instead of being held as a reference.
        FindObjectOfType<UiMenuMap>().SelectStoryLevel(_level);
    }

    public void SetSelected(bool p)
    {
        _img_bgSelected.SetActive(p);
    }
}

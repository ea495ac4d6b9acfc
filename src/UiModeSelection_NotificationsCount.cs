/*
 * Holds references for a challenge count display and an _active flag that OnDestroy sets to false.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiModeSelection_NotificationsCount : MonoBehaviour {

    [SerializeField]
    private GameObject _challengesCountContainer, _challengesMask;

    [SerializeField]
    private Text _challengesCount;

    private ChallengesWebService _challengesWebService;

    private bool _active = true;

    // Use this for initialization
    void Start () {
	
	}

    private void OnDestroy()
    {
        _active = false;
    }
}

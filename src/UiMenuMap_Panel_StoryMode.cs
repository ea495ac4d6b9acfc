/*
 * Shows story mode progress as a percentage text, an arrow placed between two anchors, and a bar
 * whose width grows with progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiMenuMap_Panel_StoryMode : MonoBehaviour {
    [SerializeField]
    private Text _progress;

    [SerializeField]
    private RectTransform _progressLine;

    [SerializeField]
    private RectTransform _arrowOrigin;

    [SerializeField]
    private RectTransform _arrowEnd;

    [SerializeField]
    private RectTransform _arrow;


    public void Show() {
        float progress = Main.Instance.StoryMode.GetProgress();

        gameObject.SetActive(true);
        
        _progress.text = progress + " %";

        // Progress is on a 0 to 100 scale, so it is multiplied by 0.01: at 40, the arrow sits 40%
        // of the way from origin to end and the bar is 100 units wide and 13 high.
        _arrow.localPosition = Vector3.Lerp(_arrowOrigin.localPosition, _arrowEnd.localPosition, (progress * .01f));
        _progressLine.sizeDelta = new Vector2(250 * progress * .01f,13);
    }


    // Update is called once per frame
    void Update () {
        
    }
}

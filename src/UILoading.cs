/*
 * Waits frame by frame until the language settings report initialized, then shows the loading text
 * and sets the tips object visible unless ShowAds is set; SetTips clears that flag.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UILoading : MonoBehaviour
{
    [SerializeField] private GameObject _tips;

    [SerializeField] private Text loadingText;
    [SerializeField] private bool ShowAds;

    private string _loadingText;
    private int _loadingPoints;
    private float _counter;
    private readonly float _animTime = 1f;

    public void SetTips()
    {
        ShowAds = false;
    }

    void Start()
    {
        StartCoroutine(ActivateTexts());
    }

    IEnumerator ActivateTexts()
    {
        while (Language.LanguageSettings.initialized == false)
        {
            yield return null;
        }

        if (loadingText != null)
            loadingText.gameObject.SetActive(true);

        // ShowAds is read only here, after the wait, so SetTips called before language
        // initialization finishes still takes effect.
        _tips.SetActive(!ShowAds);
    }

    private void OnDestroy()
    {
    }
}

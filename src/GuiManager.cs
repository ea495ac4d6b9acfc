using UnityEngine;

public class GuiManager : MonoBehaviour
{
    public static GuiManager Instance { get { throw new System.NotImplementedException(); } }
    public bool WaitForIngameLoaded { get { throw new System.NotImplementedException(); } }
    public string FirstGui { set { } }
    public bool FromIngame { get { throw new System.NotImplementedException(); } set { } }

    public GameObject ChangeGui(string gui)
    {
        throw new System.NotImplementedException();
    }

    public GameObject AddGui(string gui)
    {
        throw new System.NotImplementedException();
    }

    public void DestroyGui(string gui)
    {
    }

    public void DestroyGui(GameObject gui)
    {
    }

    public void DestroyAllGui()
    {
    }

    public void SetTimeScale(bool active)
    {
    }

    public void LoadScene(eScenes scene)
    {
    }

    public void SetSelections()
    {
    }

    public bool getIsFrontGui(GameObject gui)
    {
        throw new System.NotImplementedException();
    }
}

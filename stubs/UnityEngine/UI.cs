// Stand-in for Unity UI and the UI Extensions package: widgets that hold what they show.
using UnityEngine;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Button : MonoBehaviour
    {
        public Image image { get; set; }
    }
}

namespace UnityEngine.UI.Extensions
{
    public class UILineRenderer : UnityEngine.UI.Graphic
    {
        public Vector2[] Points { get; set; }
    }
}

public class ScrollRectEnsureVisible : MonoBehaviour
{
    /// <summary>Nothing is drawn, so centring the view on an item does nothing.</summary>
    public void CenterOnItem(RectTransform target)
    {
    }
}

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
    /// <summary>The item the view was last centred on.</summary>
    public RectTransform CenteredItem { get; private set; }

    public void CenterOnItem(RectTransform target)
    {
        CenteredItem = target;
    }
}

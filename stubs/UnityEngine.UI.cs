// Stand-in for Unity's UI (namespace UnityEngine.UI): the text, image and button members the
// scripts use. Nothing is drawn: the start prints what each one shows.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public RectTransform rectTransform = new RectTransform();
    }

    public class Button : Behaviour
    {
        /// <summary>The Image on the button's own object.</summary>
        public Image image => gameObject.GetComponent<Image>();
    }
}

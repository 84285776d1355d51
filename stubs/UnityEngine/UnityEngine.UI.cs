// Stand-in for Unity's UI (UnityEngine.UI), which can't be had here: the graphics keep what the
// scripts set for the example's show, and a button keeps one persistent call (target and method)
// that the engine stand-in makes when the button is tapped.
namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic { }

    public class Button : Component
    {
        public bool interactable = true;
        public Object target;
        public string method;
    }
}

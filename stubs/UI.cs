// Stand-in for Unity's UI (UnityEngine.UI), written from what Blockingo's scripts and host call.
// It is no part of the game: texts, images and toggles as plain data.
namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }
}

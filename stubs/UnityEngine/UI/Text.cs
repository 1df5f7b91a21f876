// Stand-in for UnityEngine.UI.Text.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        /// <summary>
        /// This is a plain field, so null stays null, while Unity's text setter stores null as an
        /// empty string.
        /// </summary>
        public string text = "";
        public Font font;
    }
}

// Stand-in for UnityEngine.TextAsset: a text file from Resources (.json or .txt).
namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly string content;

        internal TextAsset(string content)
        {
            this.content = content;
        }

        public string text
        {
            get { return content; }
        }
    }
}

// Stand-in for UnityEngine.Material: a colour and named float properties (.mat in Resources is
// JSON with an optional "color").
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Color color = Color.white;

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            foreach (KeyValuePair<string, float> item in source.floats)
            {
                floats[item.Key] = item.Value;
            }
        }

        internal Material(string name)
        {
            this.name = name;
        }

        public void SetFloat(string propertyName, float value)
        {
            floats[propertyName] = value;
        }

        public float GetFloat(string propertyName)
        {
            return floats.TryGetValue(propertyName, out float value) ? value : 0;
        }
    }
}

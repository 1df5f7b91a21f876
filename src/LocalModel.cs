using System.Collections.Generic;
using UnityEngine;

namespace LocalModels
{
    /// <summary>
    /// One data table, read once from the JSON text asset LocalModels/ named after the row type.
    /// </summary>
    public class LocalModel<T>
    {
        private List<T> rows;

        /// <summary>
        /// The rows in table order.
        /// </summary>
        public List<T> GetAllElements()
        {
            if (rows == null)
            {
                TextAsset textAsset = Resources.Load<TextAsset>("LocalModels/" + typeof(T).Name);
                rows = JsonUtility.FromJson<LocalModelTable<T>>(textAsset.text).rows;
            }
            return rows;
        }
    }
}

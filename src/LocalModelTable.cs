using System.Collections.Generic;

namespace LocalModels
{
    /// <summary>
    /// The JSON form of a data table: {"rows":[...]}.
    /// </summary>
    [System.Serializable]
    public class LocalModelTable<T>
    {
        public List<T> rows;
    }
}

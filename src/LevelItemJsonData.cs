using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 关卡障碍物的数据
/// </summary>
public class LevelItemJsonData 
{

    /// <summary>
    /// Returns null when no point data has the index; that point then spawns no obstacles.
    /// </summary>
    public LevelItemJsonData.PointJsonData GetJsonData(int index)
    {
        return listPointData.Find(p => p.index == index);
    }

    [System.Serializable]
    public class PointJsonData
    {
        public int index;
        public List<ObsJsonData> listObsPos = new List<ObsJsonData>();
        [System.Serializable]
        public class ObsJsonData
        {
            public int obsType;
            /// <summary>
            /// Coordinates are stored as strings and parsed with the invariant culture, the format the
            /// level files are in.
            /// </summary>
            public string x;
            public string y;
            public string z;
            public Vector3 GetPos()
            {
                return new Vector3(float.Parse(x, CultureInfo.InvariantCulture), float.Parse(y, CultureInfo.InvariantCulture), float.Parse(z, CultureInfo.InvariantCulture));
            }
        }
    }
    public List<LevelItemJsonData.PointJsonData> listPointData = new List<PointJsonData>();
}

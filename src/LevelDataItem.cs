/// <summary>
/// Wraps one level table row. GetLevelPrefabID exposes the row's PrefabId, and DataTemp returns the
/// row itself.
/// </summary>
public class LevelDataItem : DataItemBase
{


    private LocalModels.Bean.Level_Item dataTemp;
    public LocalModels.Bean.Level_Item DataTemp { get { return dataTemp; } }
    public LevelDataItem(LocalModels.Bean.Level_Item dataTemp)
    {
        this.dataTemp = dataTemp;
    }
    public int GetLevelPrefabID
    {
        get
        {
            return dataTemp.PrefabId;
        }
    }

}

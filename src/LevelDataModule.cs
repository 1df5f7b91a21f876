/*
 * Indexes every level row by ID and places rows into five-slot arrays by group number, then
 * resolves the player's current level and its group.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LevelDataModule : DataModuleBase
{
    private Dictionary<int, LevelDataItem> dicData = new Dictionary<int, LevelDataItem>();
    private Dictionary<int, LevelDataItem[]> dicGroupData = new Dictionary<int, LevelDataItem[]>();
    /// <summary>
    /// Reads DataModuleManger.localModelManager, so it can only be built after RegisterDataModule
    /// has created that manager.
    /// </summary>
    public LevelDataModule()
    {
        var temps = DataModuleManger.localModelManager.GetLevel_ItemModelInstance().GetAllElements();
        int count = 0;
        for (int i = 0; i < temps.Count; i++)
        {
            LevelDataItem data = new LevelDataItem(temps[i]);
            dicData[data.DataTemp.ID] = data;

            if (!dicGroupData.ContainsKey(data.DataTemp.Group))
            {
                dicGroupData[data.DataTemp.Group] = new LevelDataItem[5];
            }
            if (dicGroupData[data.DataTemp.Group] == null)
            {
                dicGroupData[data.DataTemp.Group] = new LevelDataItem[5];
            }
            // count cycles from 0 to 4 over all rows, not per group, so the sixth row goes to slot
            // 0 of its own group. A repeated ID replaces the earlier item in dicData.
            if (count >= 5)
            {
                count = 0;
            }
            dicGroupData[data.DataTemp.Group][count] = data;
            count++;
        }

    }
    public LevelDataItem GetCurrLevelData
    {
        get
        {
            var data = GetData(PlayerInfo.getInstance.CurrLevel);
            if (data == null)
            {
                // An unknown current level falls back to the last enumerated entry; with no rows
                // at all, Last throws.
                data = dicData.Last().Value;
            }
            return data;
        }
    }
    public LevelDataItem GetData(int levelID)
    {
        if (dicData.ContainsKey(levelID))
        {
            return dicData[levelID];
        }
        return null;
    }

    public LevelDataItem[] GetCurrGroup
    {
        get
        {
            int group = GetCurrLevelData.DataTemp.Group;
            return dicGroupData[group];

        }
    }
}

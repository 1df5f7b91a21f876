/*
 * Builds a WeaponDataItem for each weapon row, keyed by ID, and unlocks the weapons whose
 * UnlockValue threshold a given value reaches.
 */
using System.Collections.Generic;

public class WeaponDataModule : DataModuleBase
{
    public Dictionary<int, WeaponDataItem> dicData = new Dictionary<int, WeaponDataItem>();
    /// <summary>
    /// Prefix of a weapon's saved unlock flag; the weapon's ID follows it.
    /// </summary>
    public const string WeaponItemUnlockKey = "WeaponItemUnlockKey";
    /// <summary>
    /// Reads DataModuleManger.localModelManager, so RegisterDataModule must create it first; a
    /// repeated ID keeps the last row.
    /// </summary>
    public WeaponDataModule()
    {
        var temps=DataModuleManger.localModelManager.GetWeapon_ItemModelInstance().GetAllElements();
        for (int i = 0; i < temps.Count; i++)
        {
            dicData[temps[i].ID] = new WeaponDataItem(temps[i]);
        }
    }

    public WeaponDataItem GetData(int id)
    {
        if (dicData.ContainsKey(id))
        {
            return dicData[id];
        }
        return null;
    }
    public void OnUnlock(int id, int unlockValue)
    {
        WeaponDataItem item = GetData(id);
        if (item != null)
        {
            if (!item.IsUnlock && unlockValue >= item.DataTemp.UnlockValue)
            {
                item.OnUnlock();
            }

        }

    }

    /// <summary>
    /// Unlocks at once every locked weapon whose UnlockValue is at most unlockValue; for example,
    /// 10 unlocks thresholds 0 through 10 but not 12.
    /// </summary>
    public void OnUnlock(int unlockValue)
    {
        foreach (var item in dicData)
        {
            if (!item.Value.IsUnlock && unlockValue >= item.Value.DataTemp.UnlockValue)
            {
                item.Value.OnUnlock();
            }
        }
    }
}

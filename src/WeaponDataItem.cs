/// <summary>
/// Wraps one weapon table row with its unlock type and unlock state. The state is read from
/// PlayerPrefs under WeaponItemUnlockKey plus the ID, and weapon ID 1 always counts as unlocked.
/// OnUnlock sets and saves the flag once and ignores later calls.
/// </summary>
public class WeaponDataItem : DataItemBase
{

    private LocalModels.Bean.Weapon_Item dataTemp;

    public LocalModels.Bean.Weapon_Item DataTemp
    {
        get
        {
            return dataTemp;
        }
    }
    private UnlockType unlockType;
    public UnlockType UnlockType { get { return unlockType; } }
    private bool isUnlock;
    public bool IsUnlock { get { return isUnlock; } }
    public WeaponDataItem(LocalModels.Bean.Weapon_Item dataTemp)
    {
        this.dataTemp = dataTemp;
        unlockType = (UnlockType)dataTemp.UnlockType;
        isUnlock = PlayerPrefsTools.GetData(WeaponDataModule.WeaponItemUnlockKey + DataTemp.ID, false);
        if (dataTemp.ID == 1)
        {
            isUnlock = true;
        }
    }

    public void OnUnlock()
    {
        if (isUnlock) return;
        isUnlock = true;
        PlayerPrefsTools.SetData(WeaponDataModule.WeaponItemUnlockKey + DataTemp.ID, true);
    }


}

/*
 * Singleton holding player progress stored in PlayerPrefs: the current level, the selected weapon,
 * item counts, and a death flag for the current run. Init must run before the level or weapon is
 * read, and the weapon setter and level completion write straight back to storage. Item counts
 * live under keys built from the item type name; Cost adds to or overwrites them and raises a
 * change event, and SendReward can also show a reward popup. Level data comes from a data module
 * that is fetched once and cached.
 */
using UnityEngine;

public class PlayerInfo : SingleBase<PlayerInfo>
{
    private int currLevel = 0;
    private bool isDie = false;

    private int curWeaponID;
    public int CurrLevel { get => currLevel; }
    public bool IsDie { get => isDie; }
    public int CurWeaponId { get => curWeaponID; set { curWeaponID = value; PlayerPrefsTools.SetData("CurrWeaponID", value); } }

    public void Init()
    {
        // Both default to 1 when no value has been stored.
        curWeaponID = PlayerPrefsTools.GetData("CurrWeaponID", 1);
        currLevel = PlayerPrefsTools.GetData("CurrLevel", 1);
    }

    public void OnGameStart()
    {
        isDie = false;
    }

    public void OnDie()
    {
        // Only the first death in a run ends the game; OnGameStart clears the flag for the next
        // run.
        if (IsDie) return;
        isDie = true;
        GameManager.Instance.ChangeState(GameState.End);
    }

    public double GetItemType(ItemType type,double defValue = 0)
    {
        return PlayerPrefsTools.GetData("Item_" + type.ToString(), defValue);
    }

    private void SetItemType(ItemType type, double value)
    {
        PlayerPrefsTools.SetData("Item_" + type.ToString(), value);
    }

    /// <summary>
    /// Adds value to the stored count, so spending needs a negative value: 100 gold with -30 stores
    /// 70. With isReset, value is stored as is, and the event fires in both cases.
    /// </summary>
    public void Cost(ItemType type, double value, bool isReset = false)
    {
        if (isReset)
        {
            SetItemType(type, value);
        }
        else
        {
            double currNum = GetItemType(type);
            SetItemType(type, (currNum + value));
        }
        EventManager.Call(EventNames.ITEM_NUM_CHANGE, type);
    }

    public void SendReward(ItemType type, double value, bool isShowBox = false)
    {
        Cost(type, value);
        if(isShowBox)
        {
            // Only gold and diamond have a popup; other types are added without one.
            switch (type)
            {
                case ItemType.Gold:
                    PopupBoxManager.Show(new PopupBoxData()
                    {
                        icon = GetItemIcon(type),
                        info = "This is some gold!",
                        title = "Gold",
                        btnYesText = "领取",                    
                        PopupBoxType = PopupBoxType.Yes,
                        num = value
                    });
                    break;
                case ItemType.Diamond:
                    PopupBoxManager.Show(new PopupBoxData()
                    {
                        icon = GetItemIcon(type),
                        info = "This is some diamond!",
                        title = "Diamond",
                        btnYesText = "领取",
                        PopupBoxType = PopupBoxType.Yes,
                        num = value
                    });
                    break;
                default:
                    break;
            }
        }
    }

    public Sprite GetItemIcon(ItemType type)
    {
        switch (type)
        {
            case ItemType.Gold:
                return ResourcesManager.GetSprite("U_zhujiemian_019");
            case ItemType.Diamond:
                return ResourcesManager.GetSprite("U_zhujiemian_018");
        }
        return null;
    }

    public void LevelComplete()
    {
        currLevel ++;
        PlayerPrefsTools.SetData("CurrLevel", currLevel);
        // Weapons are unlocked by the new level number.
        DataModuleManger.GetDataModule<WeaponDataModule>().OnUnlock(currLevel);
    }

    public void SaveData()
    {

    }

    private static LevelDataModule levelDataModule = null;
    public static LevelDataModule LevelDataModule
    {
        get {
            if (levelDataModule == null) levelDataModule = DataModuleManger.GetDataModule<LevelDataModule>();
            return levelDataModule;
        }
    }

    public static LevelDataItem CurrLevelDataItem { get => LevelDataModule.GetCurrLevelData; }
}

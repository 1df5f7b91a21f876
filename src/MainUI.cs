/*
 * Runs the main menu in the Ready state: the start button, a settings popup with sound and
 * vibration toggles, the gold counter, a strip of five level markers, and weapon browsing with
 * left and right buttons. InitView binds every child element once. OnActive and OnDisActive add
 * and remove listeners for game-state, item-count and weapon-change events. Open redraws the level
 * strip and the gold amount. The weapon arrows ask PlayerControl to select a neighboring weapon
 * id, and the resulting weapon-change event then updates the arrows, the lock panel and the start
 * button.
 */
using System.Collections.Generic;
using DG.Tweening;
using Tween;
using UnityEngine;
using UnityEngine.UI;

public class MainUI : UIBase
{
    #region ObjDef
    private Button btnSetting;

    private Button btnStartGame;

    private TweenScale groupSetting;

    private Button btnSound;
    private Button btnVibration;
    /// <summary>
    /// For both arrays, index 0 is the on icon and index 1 is the off icon. Exactly one of the two
    /// is shown, mirroring the matching SoundManager flag.
    /// </summary>
    private GameObject[] objVibration = new GameObject[2];
    private GameObject[] objSound = new GameObject[2];
    /// <summary>
    /// Backing field for SettingActive. When closing, it turns false as soon as the backwards tween
    /// starts, before the popup is hidden.
    /// </summary>
    private bool settingActive = false;
    private Text lblGoldValue;
    private Transform groupGold;

    private Button btnAddGold;

    private Button btnSkin;

    private Transform groupLevel;

    /// <summary>
    /// Holds the child references of one marker in the level strip.
    /// </summary>
    public class LevelItem
    {
        public Transform root;
        public Text lblLevel;
        public Image picCrown;
        public Image picPoint;
        public Image picBg;
    }
    /// <summary>
    /// Five slots, bound by the names LevelItem1 to LevelItem5.
    /// </summary>
    private LevelItem[] levelItemArray = new LevelItem[5];

    private TweenPosition picFinger;
    private RectTransform rectTrans;

    #region Set
    private Button btnLeft;
    private Button btnRight;
    private Text lblLock;
    private GameObject groupLock;
    #endregion
    #endregion
    protected override void InitView()
    {
        base.InitView();
        rectTrans = transform.GetComponent<RectTransform>();
        #region ObjDef
        btnSetting = GetChildElement<Button>("btnSetting").SetBtnFunc(OnBtnSettingClick);
        btnStartGame = GetChildElement<Button>("btnStartGame").SetBtnFunc(OnBtnStartGameClick);
        // The settings popup is looked up under the settings button, not from the screen root.
        groupSetting = btnSetting.transform.FindObj<TweenScale>("GroupSetting");
        btnSound = groupSetting.transform.FindObj<Button>("btnSound").SetBtnFunc(OnBtnSoundClick);
        btnVibration = groupSetting.transform.FindObj<Button>("btnVibration").SetBtnFunc(OnBtnVibrationClick);
        objVibration[0] = GetChildElement <Transform>("picVibrationOn").gameObject;
        objVibration[1] = GetChildElement <Transform>("picVibrationOff").gameObject;

        objSound[0] = GetChildElement<Transform>("picSoundOn").gameObject;
        objSound[1] = GetChildElement<Transform>("picSoundOff").gameObject;

       
        groupGold = GetChildElement<Transform>("GroupGold");
        lblGoldValue = GetChildElement<Text>("lblGoldValue");
        btnAddGold = GetChildElement<Button>("btnAddGold").SetBtnFunc(OnBtnAddGoldClick);
        groupLevel = GetChildElement<Transform>("GroupLevel");
        for (int i = 0; i < levelItemArray.Length; i++) {
            levelItemArray[i] = new LevelItem();
            levelItemArray[i].root = GetChildElement<Transform>("LevelItem" + (i + 1));
            levelItemArray[i].lblLevel = levelItemArray[i].root.FindObj<Text>("picLevelBg/lblLevel");
            levelItemArray[i].picBg = levelItemArray[i].root.FindObj<Image>("picLevelBg");
            levelItemArray[i].picCrown = levelItemArray[i].root.FindObj<Image>("picCrown");
            levelItemArray[i].picPoint = levelItemArray[i].root.FindObj<Image>("picPoint");
        }
        picFinger = GetChildElement<TweenPosition>("picFinger");
        btnLeft = GetChildElement<Button>("btnLeft").SetBtnFunc(OnBtnLeftClick);
        btnRight = GetChildElement<Button>("btnRight").SetBtnFunc(OnBtnRightClick);
        lblLock = GetChildElement<Text>("lblLock");
        groupLock = GetChildElement<Transform>("GroupLock").gameObject;
        #endregion

    }
    protected override void OnActive()
    {
        base.OnActive();
        // Each handler is removed in OnDisActive, which keeps the listeners from piling up across
        // activations.
        EventManager.Add(EventNames.OnGameStateChange, OnGameStateChange);
        EventManager.Add(EventNames.ITEM_NUM_CHANGE, OnItemNumChange);
        EventManager.Add(EventNames.OnWeaponChange, OnWeaponChange);
    }

    protected override void OnDisActive()
    {
        base.OnDisActive();
        EventManager.Remove(EventNames.OnGameStateChange, OnGameStateChange);
        EventManager.Remove(EventNames.ITEM_NUM_CHANGE, OnItemNumChange);
        EventManager.Remove(EventNames.OnWeaponChange, OnWeaponChange);

    }

    private void OnGameStateChange(object o)
    {
        // The start, settings, gold and arrow controls are all shown only in the Ready state.
        // OnWeaponChange can still hide the start button for a locked weapon.
        btnStartGame.gameObject.SetActive(GameManager.Instance.GameState == GameState.Ready);
        btnSetting.gameObject.SetActive(GameManager.Instance.GameState == GameState.Ready);
        groupGold.gameObject.SetActive(GameManager.Instance.GameState == GameState.Ready);
       
        btnLeft.gameObject.SetActive(GameManager.Instance.GameState == GameState.Ready);
        btnRight.gameObject.SetActive(GameManager.Instance.GameState == GameState.Ready);
    }

    /// <summary>
    /// The event value is a weapon id. An arrow is interactable only if id - 1 or id + 1 is a key
    /// in the weapon table, which keeps the arrow clicks below inside the known ids.
    /// </summary>
    private void OnWeaponChange(object v)
    {
        int id = (int)v;
        WeaponDataItem dataItem = DataModuleManger.GetDataModule<WeaponDataModule>().GetData(id);
        btnRight.interactable = DataModuleManger.GetDataModule<WeaponDataModule>().dicData.ContainsKey(id + 1);
        btnLeft.interactable = DataModuleManger.GetDataModule<WeaponDataModule>().dicData.ContainsKey(id - 1);
        groupLock.SetActive(!dataItem.IsUnlock);
        btnStartGame.gameObject.SetActive(dataItem.IsUnlock);
        // Only level-based unlocks set the lock text. Other unlock types leave whatever text was
        // there before.
        if (!dataItem.IsUnlock) {
            switch (dataItem.UnlockType) {
                case UnlockType.Level:
                    lblLock.text = "解锁关卡:" + dataItem.DataTemp.UnlockValue;
                    break;
            }
        }
    }

    protected override void Open()
    {
        base.Open();
        // The handler ignores its argument, so null is fine here.
        OnGameStateChange(null);
        LevelDataItem[] levelDataItem = PlayerInfo.LevelDataModule.GetCurrGroup;
        // The loop runs over the current group but indexes the five-slot array, so the group must
        // have no more than five entries.
        for (int i = 0; i < levelDataItem.Length; i++) {
            // The connector point is hidden only on the fifth slot. The crown marks the last entry
            // of the group.
            bool isLast = (i == levelItemArray.Length - 1);
            levelItemArray[i].picPoint.gameObject.SetActive(!isLast);
            if (!isLast) {
                levelItemArray[i].picPoint.sprite = GetLevelItemPointSprite(levelDataItem[i].DataTemp.ID);
            }
            levelItemArray[i].lblLevel.text = levelDataItem[i].DataTemp.ID.ToString();
            levelItemArray[i].picCrown.gameObject.SetActive(i == levelDataItem.Length - 1);
            levelItemArray[i].picBg.sprite = GetLevelItemBgSprite(levelDataItem[i].DataTemp.ID);
        }

        // Passes the Gold type, the only type OnItemNumChange handles, so the counter shows the
        // current amount on open.
        OnItemNumChange(ItemType.Gold);
    }

    public bool SettingActive {
        get {
            return settingActive;
        }
        private set
        {
            // Opening acts only when the popup is hidden. It refreshes the toggle icons from
            // SoundManager at that moment.
            if(value && !groupSetting.gameObject.activeSelf) {
                settingActive = true;
                groupSetting.gameObject.SetActive(true);
                objVibration[0].gameObject.SetActive(SoundManager.getInstance.IsVibrate);
                objVibration[1].gameObject.SetActive(!SoundManager.getInstance.IsVibrate);
                objSound[0].gameObject.SetActive(SoundManager.getInstance.IsSound);
                objSound[1].gameObject.SetActive(!SoundManager.getInstance.IsSound);
            }
            else if(!value && groupSetting.gameObject.activeSelf) {
                settingActive = false;
                // Closing plays the scale tween backwards and deactivates the popup only when the
                // tween finishes.
                groupSetting.PlayBackwards(() =>
                {
                    groupSetting.gameObject.SetActive(false);
                });
            }
        }
    }
    private void OnBtnSettingClick()
    {
        SettingActive = !SettingActive;
    }
    private void OnBtnSoundClick()
    {
        // The flag is flipped first, then both icons are set from the new value.
        SoundManager.getInstance.IsSound = !SoundManager.getInstance.IsSound;
        objSound[0].gameObject.SetActive(SoundManager.getInstance.IsSound);
        objSound[1].gameObject.SetActive(!SoundManager.getInstance.IsSound);
    }

    private void OnBtnVibrationClick()
    {
        SoundManager.getInstance.IsVibrate = !SoundManager.getInstance.IsVibrate;
        objVibration[0].gameObject.SetActive(SoundManager.getInstance.IsVibrate);
        objVibration[1].gameObject.SetActive(!SoundManager.getInstance.IsVibrate);
    }

    private void OnBtnStartGameClick()
    {
        GameManager.Instance.ChangeState(GameState.Gameing);
    }

    private void OnBtnSkinClick()
    {

    }

    private void OnBtnAddGoldClick()
    {

    }

    #region SetChange
    private void OnBtnLeftClick()
    {
        // Selection is by id minus or plus one. The interactable state set in OnWeaponChange keeps
        // these calls to ids that exist in the weapon table.
        PlayerControl.Instance.OnSelectWeapon(PlayerControl.Instance.WeaponControl.DataItem.DataTemp.ID-1);
    }

    private void OnBtnRightClick()
    {
        PlayerControl.Instance.OnSelectWeapon(PlayerControl.Instance.WeaponControl.DataItem.DataTemp.ID + 1);
    }
    #endregion
    private void OnItemNumChange(object v)
    {
        // The value is cast to ItemType, so this event must carry an ItemType. Other item types
        // are ignored.
        ItemType type = (ItemType)v;
        switch (type) {
            case ItemType.Gold:
                lblGoldValue.text = PlayerInfo.getInstance.GetItemType(ItemType.Gold).GoldToString();
                break;
        }
    }

    /// <summary>
    /// Picks the marker background by comparing to the player's current level. With a current level
    /// of 7, level 7 gets the current sprite, level 5 the earlier one and level 9 the later one.
    /// </summary>
    private Sprite GetLevelItemBgSprite(int levelID)
    {
        if(levelID == PlayerInfo.CurrLevelDataItem.DataTemp.ID) {
            return ResourcesManager.GetSprite("U_zhujiemian_07");
        }
        else if (levelID < PlayerInfo.CurrLevelDataItem.DataTemp.ID) {
            return ResourcesManager.GetSprite("U_zhujiemian_05");
        }
        else {
            return ResourcesManager.GetSprite("U_zhujiemian_09");
        }
    }

    private Sprite GetLevelItemPointSprite(int levelID)
    {
        // Only levels before the current one get the first connector sprite. The current level and
        // later levels share the second.
        if (levelID < PlayerInfo.CurrLevelDataItem.DataTemp.ID) {
            return ResourcesManager.GetSprite("U_zhujiemian_06");
        }
        else {
            return ResourcesManager.GetSprite("U_zhujiemian_08");
        }
    }

    /// <summary>
    /// Spawns a pooled image under this screen at the UI position of a world transform. It flies
    /// the image 1.5 seconds to local y 1500 with an InBack ease, then returns it to the pool when
    /// the move completes.
    /// </summary>
    public void ShowTweenGold(Transform gold)
    {
        Image twnGold = PoolManager.Spawn<Image>("TweenGold", GameConfig.UIItemPath, Vector3.zero, this.transform);
        twnGold.sprite = ResourcesManager.GetSprite("U_zhujiemian_011");
        // The world position is converted into this screen's rect space so the anchored position
        // lines up with the world object.
        Vector2 pos = gold.position.WorldToUI(rectTrans);
        twnGold.rectTransform.anchoredPosition = pos;
        twnGold.transform.DOLocalMove(new Vector3(0, 1500, 0), 1.5f).SetEase(Ease.InBack).OnComplete(()=>
        {
            PoolManager.Despawn(twnGold.gameObject);
        });
    }
}

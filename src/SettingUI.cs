/*
 * Settings panel built on UIBase. InitView runs once: it wires the sound, vibration and language
 * rows to their handlers, hides the restore row and makes the mask close the panel. Open then
 * redraws the sound and vibration icons from SoundManager's flags. Clicking sound or vibration
 * flips that flag and swaps the icon between its a sprite (on) and b sprite (off).
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SettingUI : UIBase
{
    private enum SettingType
    {
        Sound,//音效开关按钮
        Vibration,//震动开关按钮
        Language,//语言切换按钮
        Restore//恢复内购按钮
    }

    /// <summary>
    /// Holds one row's objects. Init must run after trans is set, because it reads the Button on
    /// trans and the Image on its picIcon child.
    /// </summary>
    private class SettingItem
    {
        public Transform trans;//背景布局
        public Button button;//功能按钮
        public Image picIcon;//功能按钮上的图标

        public void Init()
        {
            button = trans.GetComponent<Button>();
            picIcon = trans.Find("picIcon").GetComponent<Image>();
        }
    }

    /// <summary>
    /// One entry per SettingType is created up front, so InitView can fill the rows by key.
    /// </summary>
    private Dictionary<SettingType, SettingItem> dicSettingItems = new Dictionary<SettingType, SettingItem>()
    {
        {SettingType.Sound, new SettingItem()},
        {SettingType.Vibration, new SettingItem()},
        {SettingType.Language, new SettingItem()},
        {SettingType.Restore, new SettingItem()}
    };

    private Button btnClose;//关闭按钮

    /// <summary>
    /// 初始化界面
    /// 在第一次打开界面的时候执行，执行一次
    /// </summary>
    protected override void InitView()
    {
        base.InitView();

        //音效开关
        dicSettingItems[SettingType.Sound].trans= GetChildElement<Transform>("GroupSound");
        dicSettingItems[SettingType.Sound].Init();
        dicSettingItems[SettingType.Sound].button.SetBtnFunc(OnBtnSoundClick);


        //震动开关
        dicSettingItems[SettingType.Vibration].trans = GetChildElement<Transform>("GroupVibration");
        dicSettingItems[SettingType.Vibration].Init();
        dicSettingItems[SettingType.Vibration].button.SetBtnFunc(OnBtnVibrationClick);

        //语言切换按钮
        dicSettingItems[SettingType.Language].trans = GetChildElement<Transform>("GroupLanguage");
        dicSettingItems[SettingType.Language].Init();
        dicSettingItems[SettingType.Language].button.SetBtnFunc(OnBtnLanguageClick);

        //内购恢复按钮
        dicSettingItems[SettingType.Restore].trans = GetChildElement<Transform>("GroupRestore");
        // The restore row is hidden and never given Init, so its button and picIcon stay null.
        dicSettingItems[SettingType.Restore].trans.gameObject.SetActive(false);

        btnClose = GetChildElement<Button>("picMask");
        // Clicking the mask runs UIBase's OnBtnCloseClick for SettingUI.
        btnClose.SetBtnFunc(OnBtnCloseClick<SettingUI>);
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    protected override void Open()
    {
        base.Open();
        // Redrawn on every open, so the icons match SoundManager's current flags each time the
        // panel shows.
        RefreshSound();
        RefreshVibration();
    }


    /// <summary>
    /// 刷新音效按钮状态
    /// </summary>
    private void RefreshSound()
    {
        if (SoundManager.getInstance.IsSound)
        {
            dicSettingItems[SettingType.Sound].picIcon.sprite = ResourcesManager.GetSprite("UI_shezhi01a");
        }
        else
        {
            dicSettingItems[SettingType.Sound].picIcon.sprite = ResourcesManager.GetSprite("UI_shezhi01b");
        }
    }

    /// <summary>
    /// 刷新震动按钮状态
    /// </summary>
    private void RefreshVibration()
    {
        if (SoundManager.getInstance.IsVibrate)
        {
            dicSettingItems[SettingType.Vibration].picIcon.sprite = ResourcesManager.GetSprite("UI_shezhi02a");
        }
        else
        {
            dicSettingItems[SettingType.Vibration].picIcon.sprite = ResourcesManager.GetSprite("UI_shezhi02b");
        }
    }

    /// <summary>
    /// 音效按钮点击事件
    /// </summary>
    private void OnBtnSoundClick()
    {
        // Flips the stored flag, then redraws so the icon follows the new value.
        SoundManager.getInstance.IsSound = !SoundManager.getInstance.IsSound;
        RefreshSound();
    }

    /// <summary>
    /// 震动按钮点击事件
    /// </summary>
    private void OnBtnVibrationClick()
    {
        SoundManager.getInstance.IsVibrate = !SoundManager.getInstance.IsVibrate;
        RefreshVibration();
    }

    /// <summary>
    /// 语言切换按钮点击事件
    /// </summary>
    private void OnBtnLanguageClick()
    {

    }

    /// <summary>
    /// 内购恢复按钮点击事件
    /// </summary>
    private void OnBtnRestoreClick()
    {

    }
}

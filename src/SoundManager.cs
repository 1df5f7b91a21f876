/*
 * Holds sound and vibration switches, saved in PlayerPrefs under SoundKey and VibrateKey. Clips
 * play through two AudioSources created on demand on one persistent GameObject. Init reads the
 * saved switches, defaulting to on, without starting playback. PlaySound does nothing while sound
 * is off; otherwise it loads the clip named after the SoundName value and loops it as music or
 * plays it once as an effect.
 */
using UnityEngine;

public class SoundManager:SingleBase<SoundManager>
{
    GameObject soundObj;
    GameObject SoundObj
    {
        get
        {
            // Created on first use and marked DontDestroyOnLoad, so both sources outlive scene
            // changes.
            if (soundObj == null)
            {
                soundObj = new GameObject("SoundManager");
                GameObject.DontDestroyOnLoad(soundObj);
            }
            return soundObj;
        }
    }

    //音效开启
    bool isSound;
    public bool IsSound
    {
        get
        {
            return isSound;
        }
        set
        {
            isSound = value;
            // With no music source yet, turning sound off only saves the setting, because
            // PlaySound returns at once while IsSound is false.
            if (musicSource != null)
            {
                if (isSound)
                {
                    musicSource.Play();
                }
                else
                {
                    musicSource.Pause();
                }
            }
            else
            {
                PlaySound(SoundName.BGM, true);
            }
            PlayerPrefs.SetInt("SoundKey", value ? 1 : 0);
        }
    }
    //震动反馈
    bool isVibrate;
    public bool IsVibrate
    {
        get { return isVibrate; }
        set
        {
            isVibrate = value;
            PlayerPrefs.SetInt("VibrateKey", value ? 1 : 0);
        }
    }

    //音效播放器
    AudioSource soundSource;
    //背景音乐播放器
    AudioSource musicSource;
    /// <summary>
    /// 初始化音效管理
    /// </summary>
    public void Init()
    {
        // Assigns the fields, not the properties, so loading neither starts music nor writes
        // PlayerPrefs back.
        isSound = PlayerPrefs.GetInt("SoundKey", 1) == 1;
        isVibrate = PlayerPrefs.GetInt("VibrateKey", 1) == 1;
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="soundName"></param>
    /// <param name="isBgm"></param>
    public void PlaySound(SoundName soundName, bool isBgm = false)
    {
        if (IsSound)
        {
            // The clip is loaded on each call, by the enum's name, from GameConfig.SoundPath; a
            // missing clip is ignored silently.
            AudioClip audioClip = ResourcesManager.Load<AudioClip>(soundName.ToString(), GameConfig.SoundPath);
            if (audioClip == null)
                return;
            if (isBgm)
            {
                if (musicSource == null)
                {
                    musicSource = SoundObj.AddComponent<AudioSource>();
                }
                // A new BGM replaces the current clip and restarts it on the one music source.
                musicSource.clip = audioClip;
                musicSource.loop = true;
                musicSource.Play();
            }
            else
            {
                if (soundSource == null)
                {
                    soundSource = SoundObj.AddComponent<AudioSource>();
                }
                // PlayOneShot lets several effects overlap on the single effect source.
                soundSource.PlayOneShot(audioClip);
            }
        }
    }

    /// <summary>
    /// 震动反馈
    /// </summary>
    public void Vibrate()
    {
        if (IsVibrate)
        {
            // Passes 100 to VibrateManager, and only while vibration is enabled.
            VibrateManager.Vibrate(100);
        }
    }
}

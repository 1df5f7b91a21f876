/*
 * Boots the game. Awake keeps the listed objects across scenes, and Start gives UIManager its UI
 * root and camera. OnStartUp then restores the saved version time, sets a language, registers data
 * modules, initialises player and sound, starts a one-second clock and loads the main scene.
 * LoadScene shows LoadSceneUI, passes it the async load progress and runs a completion step. Pause
 * and quit save the offline time, and lifecycle changes are rebroadcast through EventManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameApp : SingletonMono<GameApp>
{
    public Transform UIRoot;
    public Camera UICamera;
    public UnityEngine.UI.Text fontText;
    [HideInInspector]
    public Font NormalFont;
    public List<GameObject> ListDontDestroyObj = new List<GameObject>();

    #region 游戏时间
    /// <summary>
    /// 游戏总时间
    /// </summary>
    public static double GameTime;
    /// <summary>
    /// 版本时间
    /// </summary>
    private static Dictionary<string, double> DicVersionTime = new Dictionary<string, double>();

    /// <summary>
    /// 最后登录时间
    /// </summary>
    public static double LastLoginTime
    {
        // Doubles are stored as strings through PlayerPrefsTools, and 0 is returned until a value
        // has been written.
        get { return PlayerPrefsTools.GetData("LastLoginTimeKey", 0d); }
        private set { PlayerPrefsTools.SetData("LastLoginTimeKey", value); }
    }

    /// <summary>
    /// 离线时间
    /// </summary>
    public static double OffLineTime
    {
        get { return PlayerPrefsTools.GetData("OffLineTimeKey", 0d); }
        private set { PlayerPrefsTools.SetData("OffLineTimeKey", value); }
    }
    #endregion

    protected override void Awake()
    {
        base.Awake();

        // Objects are marked persistent before the duplicate check. On a second GameApp they are
        // then destroyed, and base.Awake has already queued that duplicate's own GameObject for
        // destruction.
        for (int i = 0; i < ListDontDestroyObj.Count; i++)
        {
            DontDestroyOnLoad(ListDontDestroyObj[i].gameObject);
        }

        if (this != GameApp.Instance)
        {
            //GameApp只保留第一个
            for (int i = 0; i < ListDontDestroyObj.Count; i++)
            {
                Destroy(ListDontDestroyObj[i].gameObject);
            }
        }
    }

    // Use this for initialization
    protected override void Start()
    {
        base.Start();

        // UIManager needs its root and camera before OnStartUp, because loading a scene opens
        // LoadSceneUI through it.
        UIManager.getInstance.SetUIRoot(UIRoot);
        UIManager.getInstance.SetUICamera(UICamera);


        #region 游戏开局设置
        OnStartUp();
        #endregion
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();

    }

    public LoadSceneUI LoadSceneUI
    {
        get
        {
            if (_loadSceneUi == null)
            {
                _loadSceneUi = UIManager.getInstance.Open<LoadSceneUI>();
            }
            return _loadSceneUi;
        }
    }

    private WaitForSeconds _waitForSeconds = new WaitForSeconds(1);

    /// <summary>
    /// 是否是第一次打开游戏
    /// </summary>
    private bool isStart = true;

    private void OnStartUp()
    {
        //获取版本时间
        if (PlayerPrefs.HasKey(Application.version))
        {
            // A version time saved by an earlier run is restored here; otherwise GetVersionTime
            // records the current time on its first request.
            DicVersionTime[Application.version] = PlayerPrefsTools.GetData(Application.version, 0d);
        }

        GameTool.GetServetTime();
        //获取语言【只获取一次就- -】
        NormalFont = fontText.font;
        // The system language is used only while the stored language is None, so any saved choice
        // is kept.
        if (LanguageManager.NowLanguage == LanguageType.None)
        {
            LanguageManager.SetNormalLanguage();
        }

        //游戏数据模块注册
        DataModuleManger.getInstance.RegisterDataModule();
        PlayerInfo.getInstance.Init();   //玩家信息初始化
        SoundManager.getInstance.Init();
        TaskManager.CreateTask(OnGameTimer());
        LoadScene(SceneType.Main);
    }

    /// <summary>
    /// 获取版本安装时间
    /// </summary>
    /// <returns></returns>
    public static double GetVersionTime()
    {
        if (!DicVersionTime.ContainsKey(Application.version))
        {
            SetVersionTime(System.DateTime.Now);
        }
        return DicVersionTime[Application.version];
    }
    /// <summary>
    /// 设置版本时间，自动设置的
    /// </summary>
    public static void SetVersionTime(System.DateTime time)
    {
        if (!DicVersionTime.ContainsKey(Application.version))
        {
            // Ticks are 100-nanosecond units. Subtracting the fixed offset and dividing by ten
            // million gives whole seconds, with fractions dropped by long division, before the
            // value is stored as a double.
            DicVersionTime[Application.version] = (time.Ticks - 621355968000000000) / 10000000;
            PlayerPrefsTools.SetData(Application.version, DicVersionTime[Application.version]);
            Debug.Log("设置版本时间:" + Application.version + "     " + DicVersionTime[Application.version]);
        }
    }
    private LoadSceneUI _loadSceneUi;

    private AsyncOperation _asyncOperation;
    /// <summary>
    /// 加载游戏场景
    /// </summary>
    /// <param name="sceneType"></param>
    /// <param name="OnLoadComplete">加载结束时回调,不调用就默认的函数</param>
    /// <param name="isReset">是否重置</param>
    public void LoadScene(SceneType sceneType, System.Action<SceneType> OnLoadComplete = null,bool isReset=true)
    {
        // Completion step passed to LoadSceneUI.Init. It closes the loading screen, and for the
        // main scene it sets game state to Ready, checks the offline reward, clears the
        // first-launch flag and starts the BGM. It then clears the pending operation and calls the
        // caller's callback.
        System.Action OnReadComplete = () =>
        {
            UIManager.getInstance.Close<LoadSceneUI>();
            switch (sceneType)
            {
                case SceneType.Main:
                    GameManager.Instance.ChangeState(GameState.Ready);
                    CheckOffLineReward();
                    isStart = false;
                    SoundManager.getInstance.PlaySound(SoundName.BGM, true);
                    break;
                default:
                    break;
            }
            _asyncOperation = null;
            if (OnLoadComplete != null)
            {
                OnLoadComplete(sceneType);
            }
        };

        LoadSceneUI.Init(1f, OnReadComplete, isReset);
        // The scene index is the integer value of sceneType, so SceneType values must match the
        // build indexes.
        _asyncOperation = SceneManager.LoadSceneAsync((int)sceneType);
        // _asyncOperation is shared with YieldLoadScene, so starting another load before this one
        // finishes replaces what it polls.
        TaskManager.CreateTask(YieldLoadScene());
    }

    private IEnumerator YieldLoadScene()
    {
        while (true)
        {
            LoadSceneUI.SetProgress(_asyncOperation.progress);
            if (_asyncOperation.progress >= 1)
            {
                break;
            }
            yield return null;
        }
    }
    private void OnLoadSceneComplete(SceneType sceneType)
    {
    }

    /// <summary>
    /// 检查离线奖励
    /// </summary>
    private void CheckOffLineReward()
    {
    }

    protected override void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            OffLineTime = GameTool.GetTime();
        }
        else
        {
			// 切回到前台, 游戏检查离线奖励
			if (!isStart) 
			{
				// On resume the offline reward is rechecked only after the first main scene load
				// has cleared isStart.
				isStart = false;
				CheckOffLineReward ();
			}

        }
        EventManager.Call(EventNames.APPLICATION_PAUSE, null);
    }

    protected override void OnApplicationFocus(bool hasFocus)
    {
        EventManager.Call(EventNames.APPLICATION_FOCUS, null);
    }

    protected override void OnApplicationQuit()
    {
        OffLineTime = GameTool.GetTime();
        EventManager.Call(EventNames.APPLICATION_Quit, null);
    }

    private IEnumerator OnGameTimer()
    {
        while (true)
        {
            yield return _waitForSeconds;
            // Nothing here saves GameTime. It grows by one per tick, and listeners to
            // ON_GAME_TIMER receive a null payload.
            GameTime += 1;
            EventManager.Call(EventNames.ON_GAME_TIMER, null);
        }
    }

}

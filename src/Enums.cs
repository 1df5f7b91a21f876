/// <summary>
/// State of one round: the menu before a start, the run itself, and its end.
/// </summary>
public enum GameState
{
    Ready,
    Gameing,
    End
}

/// <summary>
/// Scenes by build index; the boot scene is index 0.
/// </summary>
public enum SceneType
{
    Main = 1
}

/// <summary>
/// Sound clips; each name is the clip's file name under the sound folder.
/// </summary>
public enum SoundName
{
    BGM,
    Shot
}

/// <summary>
/// Counted items; each name is part of the item's saved key.
/// </summary>
public enum ItemType
{
    Gold,
    Diamond,
    GameTotal
}

/// <summary>
/// Condition that unlocks a weapon; the weapon table stores it as an int.
/// </summary>
public enum UnlockType
{
    Level
}

/// <summary>
/// Kind of popup box: one button, or two.
/// </summary>
public enum PopupBoxType
{
    Yes,
    YesOrNo
}

/// <summary>
/// Game language, saved as an int; None (-1) means none has been chosen yet.
/// </summary>
public enum LanguageType
{
    None = -1,
    Chinese,
    Traditionalchinese,
    English,
    French,
    German,
    Japanese
}

/// <summary>
/// Log level of DebugTools.Log.
/// </summary>
public enum DebugType
{
    Normal,
    Error,
    Warning,
    Exception
}

/// <summary>
/// Obstacle kind; value n uses the prefab ObsItem(n + 1).
/// </summary>
public enum ObsType
{
    Normal
}

/// <summary>
/// State of an enemy obstacle.
/// </summary>
public enum ObsState
{
    Idle,
    Trigger,
    Move,
    Die
}

/// <summary>
/// Kind of level point.
/// </summary>
public enum PointType
{
    Normal
}

/// <summary>
/// Effect of a buff; the buff table stores it as an int.
/// </summary>
public enum BuffType
{
    Vertigo,
    Repel,
    ContinueBloodLoss,
    ContinueBloodReturn,
    BloodLoss,
    BloodReturn,
    SlowDown,
    HitFly
}

/// <summary>
/// How a buff runs: once, every interval, or every frame for its duration.
/// </summary>
public enum BuffExecuteType
{
    Once,
    Loop,
    Duration
}

namespace LoopCoreTools
{
    /// <summary>
    /// Ad placement; its name is the ad position sent to the SDK and the prefix of its events.
    /// </summary>
    public enum ADTrigger
    {
        InsertVideo
    }
}

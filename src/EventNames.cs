/// <summary>
/// String keys for EventManager. Each constant's value equals its name, so callers and listeners
/// must use the same constant. GameApp raises the pause, focus, quit and timer events.
/// </summary>
public class EventNames
{
    public const string GAME_START = "GAME_START";
    public const string APPLICATION_PAUSE = "APPLICATION_PAUSE";
    public const string APPLICATION_FOCUS = "APPLICATION_FOCUS";
    public const string APPLICATION_Quit = "APPLICATION_Quit";
    public const string ON_GAME_TIMER = "ON_GAME_TIMER";
    public const string ITEM_NUM_CHANGE = "ITEM_NUM_CHANGE";
    public const string OnGameStateChange = "OnGameStateChange";
    public const string OnTriggerObs = "OnTriggerObs";
    public const string PlayerSkillLevelUp = "PlayerSkillLevelUp";
    public const string ShowFingerGuide = "ShowFingerGuide";
    public const string OnWeaponChange = "OnWeaponChange";

}

/*
 * Opens and clicks the game's extra screens inside the shared booted game, reading the results
 * through small helpers for views, label text, gold and game state. Screen.Click presses an object
 * by its name, and its effect is checked at once, before any frame runs; timed parts are checked
 * after Wait. Where a test ends the game, it sets the state back to Ready.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The screens nothing in the game opens yet, opened through their public calls in the booted game
/// and clicked as a person would. Each test closes what it opened.
/// </summary>
[Collection("booted game")]
public class ScreensTests
{
    private readonly BootedGame game;

    public ScreensTests(BootedGame game)
    {
        this.game = game;
    }

    private static T View<T>() where T : UIBase
    {
        return UIManager.getInstance.GetView<T>();
    }

    /// <summary>
    /// The path is relative to the view, so nested labels use a slash, as in btnYes/lblBtnYesText.
    /// </summary>
    private static string Label(UIBase view, string path)
    {
        return view.transform.Find(path).GetComponent<Text>().text;
    }

    private static double Gold()
    {
        return PlayerInfo.getInstance.GetItemType(ItemType.Gold);
    }

    private static GameState State()
    {
        return GameManager.Instance.GameState;
    }

    [Fact]
    public void AYesBoxShowsItsRewardAndTheNextBoxWaitsForIt()
    {
        double gold = Gold();
        // The reward shows its own Yes box at once and credits the 5 gold; the box shown after it
        // waits in the queue.
        PlayerInfo.getInstance.SendReward(ItemType.Gold, 5, true);
        PopupBoxManager.Show(new PopupBoxData { PopupBoxType = PopupBoxType.Yes, title = "T2", info = "I2", num = 3, btnYesText = "OK", iconName = "U_zhujiemian_018" });
        game.Wait(0.1f);

        PopupBoxYesUI yes = View<PopupBoxYesUI>();
        Assert.True(yes.gameObject.activeInHierarchy);
        // The first box's texts and icon come from the gold item's data, not from the Show call.
        Assert.Equal("Gold", Label(yes, "lblTitle"));
        Assert.Equal("This is some gold!", Label(yes, "lblInfo"));
        Assert.Equal("X5", Label(yes, "lblNum"));
        Assert.Equal("领取", Label(yes, "btnYes/lblBtnYesText"));
        Assert.Equal("U_zhujiemian_019", yes.transform.Find("picIcon").GetComponent<Image>().sprite.name);
        Assert.False(yes.transform.Find("picRawIcon").gameObject.activeSelf);
        Assert.Equal(gold + 5, Gold());

        // Yes brings the queued box into the same view at once, with the texts it was given.
        Screen.Click("btnYes");
        Assert.True(yes.gameObject.activeInHierarchy);
        Assert.Equal("T2", Label(yes, "lblTitle"));
        Assert.Equal("I2", Label(yes, "lblInfo"));
        Assert.Equal("X3", Label(yes, "lblNum"));
        Assert.Equal("OK", Label(yes, "btnYes/lblBtnYesText"));
        Assert.Equal("U_zhujiemian_018", yes.transform.Find("picIcon").GetComponent<Image>().sprite.name);

        Screen.Click("btnYes");
        Assert.False(yes.gameObject.activeSelf);
        // With the queue empty, Yes closes the box and the popup root behind it.
        Assert.False(View<PopupBoxRoot>().gameObject.activeSelf);
        PlayerInfo.getInstance.Cost(ItemType.Gold, -5);
    }

    [Fact]
    public void NoClosesAYesOrNoBoxAndATipClosesAfterTwoSeconds()
    {
        Texture texture = Resources.Load<Texture>("Texture/UI/U_zhujiemian_05");
        int noCalls = 0;
        int queuedNoCalls = 0;
        PopupBoxManager.Show(new PopupBoxData { PopupBoxType = PopupBoxType.YesOrNo, title = "Q", btnYesText = "Y", btnNoText = "N", isRawIcon = true, rawIcon = texture, btnNoEvent = () => noCalls++ });
        // A second box waits in the queue and leaves the first one's No button as it is.
        PopupBoxManager.Show(new PopupBoxData { PopupBoxType = PopupBoxType.YesOrNo, title = "Q2", btnYesText = "Y", btnNoText = "N2", btnNoEvent = () => queuedNoCalls++ });
        PopupBoxYesOrNoUI box = View<PopupBoxYesOrNoUI>();
        Assert.True(box.gameObject.activeInHierarchy);
        Assert.Equal("Q", Label(box, "lblTitle"));
        Assert.Equal("N", Label(box, "btnNo/lblBtnNoText"));
        Assert.Same(texture, box.transform.Find("picRawIcon").GetComponent<RawImage>().texture);
        // A raw icon replaces the sprite icon, which is hidden.
        Assert.False(box.transform.Find("picIcon").gameObject.activeSelf);

        Screen.Click("btnNo");
        Assert.Equal(1, noCalls);
        // No runs only the shown box's event, and then the queued box takes its place.
        Assert.Equal(0, queuedNoCalls);
        Assert.Equal("Q2", Label(box, "lblTitle"));
        Assert.Equal("N2", Label(box, "btnNo/lblBtnNoText"));
        Screen.Click("btnYes");
        Assert.False(box.gameObject.activeSelf);
        Assert.False(View<PopupBoxRoot>().gameObject.activeSelf);

        PopupBoxManager.ShowTip("hello");
        PopupBoxTipUI tip = View<PopupBoxTipUI>();
        Assert.True(tip.gameObject.activeInHierarchy);
        Assert.Equal("hello", Label(tip, "lblText"));
        game.Wait(1.9f);
        Assert.True(tip.gameObject.activeInHierarchy);
        game.Wait(0.2f);
        // The tip lasts 2 s: it is still up at 1.9 s and gone with its root by 2.1 s.
        Assert.False(tip.gameObject.activeSelf);
        Assert.False(View<PopupBoxRoot>().gameObject.activeSelf);
    }

    [Fact]
    public void TheLoadingBarFillsAtItsOwnPaceAndCallsBackOnce()
    {
        LoadSceneUI load = UIManager.getInstance.Open<LoadSceneUI>();
        int completeCalls = 0;
        // A second reset replaces the first fill, so the bar still fills at 2 a second.
        load.Init(1f, () => completeCalls++, true);
        // Two Inits, each with a callback, still give a single call by 0.8 s.
        load.Init(1f, () => completeCalls++, true);
        load.SetProgress(1f);
        game.Wait(0.3f);
        // The bar shows 55% at 0.3 s: it rises at its own pace, not straight to the progress that
        // was set.
        Assert.Equal("(55%)", Label(load, "lblSlider"));
        game.Wait(0.5f);
        Assert.Equal(1, completeCalls);
        UIManager.getInstance.Close<LoadSceneUI>();
    }

    [Fact]
    public void SettingsToggleSoundAndVibrationAndTheMaskClosesAfterTheTween()
    {
        SoundManager sound = SoundManager.getInstance;
        bool isSound = sound.IsSound;
        bool isVibrate = sound.IsVibrate;
        SettingUI setting = UIManager.getInstance.Open<SettingUI>();
        Image soundIcon = setting.transform.Find("picBg/GroupSound/picIcon").GetComponent<Image>();
        Image vibrationIcon = setting.transform.Find("picBg/GroupVibration/picIcon").GetComponent<Image>();
        // This leaves time for the open tween before the icons are clicked.
        game.Wait(0.4f);

        for (int i = 0; i < 2; i++)
        {
            Screen.Click("GroupSound");
            Screen.Click("GroupVibration");
            // The first round flips both switches and the second flips them back, so the test
            // leaves them as it found them.
            Assert.Equal(i == 0 ? !isSound : isSound, sound.IsSound);
            Assert.Equal(i == 0 ? !isVibrate : isVibrate, sound.IsVibrate);
            // Each icon shows its "a" sprite when on and its "b" sprite when off.
            Assert.Equal(sound.IsSound ? "UI_shezhi01a" : "UI_shezhi01b", soundIcon.sprite.name);
            Assert.Equal(sound.IsVibrate ? "UI_shezhi02a" : "UI_shezhi02b", vibrationIcon.sprite.name);
        }

        Screen.Click("picMask");
        game.Wait(0.2f);
        Assert.True(setting.gameObject.activeSelf);
        // The mask starts a closing tween: at 0.2 s the panel is shrinking but still active, and
        // by 0.4 s it is closed.
        Assert.True(setting.transform.Find("picBg").localScale.x < 1);
        game.Wait(0.2f);
        Assert.False(setting.gameObject.activeSelf);
    }

    [Fact]
    public void TheRestartScreenCountsDownAndEndsTheGameUnlessRestarted()
    {
        GameManager manager = GameManager.Instance;
        ReStartUI restart = UIManager.getInstance.Open<ReStartUI>();
        Assert.Equal("5", Label(restart, "lblTime"));
        game.Wait(1.1f);
        Assert.Equal("4", Label(restart, "lblTime"));
        game.Wait(3f);
        Assert.Equal("1", Label(restart, "lblTime"));
        // The count runs down one a second from 5, and at 1 the game is still Ready.
        Assert.Equal(GameState.Ready, State());
        game.Wait(1f);
        Assert.False(restart.gameObject.activeSelf);
        Assert.Equal(GameState.End, State());
        // When it runs out, the screen closes, the game ends and the result screen opens.
        Assert.True(View<GameResultUI>().gameObject.activeSelf);
        manager.ChangeState(GameState.Ready);

        UIManager.getInstance.Open<ReStartUI>();
        game.Wait(1.1f);
        // Restart closes the same ReStartUI at once and stops its count: 5 s later the game is
        // still Ready, with no result screen.
        Screen.Click("btnReStart");
        Assert.False(restart.gameObject.activeSelf);
        game.Wait(5f);
        Assert.Equal(GameState.Ready, State());
        Assert.False(View<GameResultUI>().gameObject.activeSelf);

        UIManager.getInstance.Open<ReStartUI>();
        Screen.Click("btnQuit");
        Assert.False(restart.gameObject.activeSelf);
        // Quit ends the game at once, without waiting for the count.
        Assert.Equal(GameState.End, State());
        Assert.True(View<GameResultUI>().gameObject.activeSelf);
        manager.ChangeState(GameState.Ready);
    }

    [Fact]
    public void OffLineCollectPaysItsZeroRewardAndCloses()
    {
        double gold = Gold();
        OffLineUI offLine = UIManager.getInstance.Open<OffLineUI>();
        Assert.True(offLine.gameObject.activeSelf);
        Screen.Click("btnCollect");
        Assert.False(offLine.gameObject.activeSelf);
        // Collect closes the screen and leaves the gold as it was.
        Assert.Equal(gold, Gold());
    }

    [Fact]
    public void TheBattleScreenAndThePopupRootOpenOnTopAndClose()
    {
        int menuOrder = View<MainUI>().Canvas.sortingOrder;
        BattleUI battle = UIManager.getInstance.Open<BattleUI>();
        PopupBoxRoot root = UIManager.getInstance.Open<PopupBoxRoot>();
        Assert.True(battle.gameObject.activeSelf && root.gameObject.activeSelf);
        Assert.True(battle.Canvas.sortingOrder > menuOrder);
        // Screens opened later sort above earlier ones here: the menu, then the battle screen,
        // then the popup root.
        Assert.True(root.Canvas.sortingOrder > battle.Canvas.sortingOrder);

        UIManager.getInstance.Close<BattleUI>();
        UIManager.getInstance.Close<PopupBoxRoot>();
        Assert.False(battle.gameObject.activeSelf);
        Assert.False(root.gameObject.activeSelf);
        // Closing both leaves the menu open beneath.
        Assert.True(View<MainUI>().gameObject.activeSelf);
    }
}

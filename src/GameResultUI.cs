/*
 * Shows the result screen for the level that just ended and pays out its gold. On open it reads
 * whether the current level is complete, then sets the title, the level number and the main
 * button's caption. It also draws a random multiplier and sets a base gold amount. The video
 * button pays base gold times the multiplier and the no-thanks button pays it once. Both then move
 * the game back to the Ready state, and so does the collect button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameResultUI : UIBase
{
    private Image[] picStar = new Image[3];
    private Text lblLevel;
    private Text lblResult;

    private Button btnCollect;
    private Text lblCollectText;

    private Button btnVideo;
    private Button btnNoThanks;
    private Text lblM;

    private Text lblGold;
    private int m;
    /// <summary>
    /// Base gold set on each open: 1000 for a completed level, 100 otherwise.
    /// </summary>
    private double gold;
    protected override void InitView()
    {
        base.InitView();
        for (int i = 0; i < picStar.Length; i++) {
            picStar[i] = GetChildElement<Image>("picStar"+(i+1));
        }
        lblLevel = GetChildElement<Text>("lblLevel");
        lblResult = GetChildElement<Text>("lblResult");

        btnCollect = GetChildElement<Button>("btnCollect").SetBtnFunc(OnBtnCollectClick);
        lblCollectText = btnCollect.transform.FindObj<Text>("Text");
        btnVideo = GetChildElement<Button>("btnVideo").SetBtnFunc(OnBtnVideoClick);
        lblM = GetChildElement<Text>("lblM");
        lblGold = GetChildElement<Text>("lblGold");
        btnNoThanks = GetChildElement<Button>("btnNoThanks").SetBtnFunc(OnBtnNothanksClick);

    }

    protected override void Open()
    {
        base.Open();
        lblResult.text = MapControl.Instance.CurrLevel.IsComplete ? "成功" : "失败";
        lblLevel.text = "关卡" + PlayerInfo.CurrLevelDataItem.DataTemp.ID;
        lblCollectText.text = MapControl.Instance.CurrLevel.IsComplete ? "下一关" : "重新开始";
        // The integer overload of Random.Range excludes its maximum, so m is 2 to 7.
        m = UnityEngine.Random.Range(2, 8);
        lblM.text = m+"倍";
        gold = MapControl.Instance.CurrLevel.IsComplete ? 1000 : 100;
        lblGold.text = "+" + gold.GoldToString();
    }


    private void OnBtnCollectClick()
    {
        GameManager.Instance.ChangeState(GameState.Ready);

    }

    private void OnBtnVideoClick()
    {
        DOReward(m);
    }

    /// <summary>
    /// The parameter shadows the field m. The video path passes the random multiplier and no-thanks
    /// passes 1. For example, after a win with m = 5 the video path sends 5000 gold and no-thanks
    /// sends 1000.
    /// </summary>
    private void DOReward(int m)
    {
        double rewardGold = m * gold;
        PlayerInfo.getInstance.SendReward(ItemType.Gold,rewardGold, false);
        GameManager.Instance.ChangeState(GameState.Ready);
    }

    private void OnBtnNothanksClick()
    {
        DOReward(1);
    }
}

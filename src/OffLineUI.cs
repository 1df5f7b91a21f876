/*
 * Shows the offline reward screen. Collect pays the reward once, then the screen closes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffLineUI : UIBase
{
    private Text lblOffLineValue;
    private Button btnCollect;
    private Button btnVideo;
    private Text lblMultiple;
    private double rewardGold = 0;
    private int multiple = 0;
    protected override void InitView()
    {
        base.InitView();
        lblOffLineValue = GetChildElement<Text>("lblOffLineValue");
        btnCollect = GetChildElement<Button>("btnCollect").SetBtnFunc(OnBtnCollectClick);
        btnVideo = GetChildElement<Button>("btnVideo").SetBtnFunc(OnBtnVideoClick);
        lblMultiple = GetChildElement<Text>("lblMultiple");
    }
        
    protected override void Open()
    {
        base.Open();
    }

    public void Refresh(double offlineTime)
    {
        
    }


    private void OnBtnCollectClick()
    {
        // Collect fixes the multiplier at 1 before paying.
        multiple = 1;
        DoReward();
    }

    private void OnBtnVideoClick()
    {

    }

    private void DoReward()
    {
        // The payout is rewardGold times multiple. It is sent as gold, and then the screen closes.
        double gold = rewardGold * multiple;
        PlayerInfo.getInstance.SendReward(ItemType.Gold, gold, false);
        UIManager.getInstance.Close<OffLineUI>();
    }
}

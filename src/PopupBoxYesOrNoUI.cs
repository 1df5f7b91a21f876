using UnityEngine;
using UnityEngine.UI;

public class PopupBoxYesOrNoUI : PopupBoxYesUI
{
    protected Text lblBtnNoText;
    protected Button btnNo;

    protected override void InitView()
    {
        base.InitView();
        lblBtnNoText = GetChildElement<Text>("lblBtnNoText");
        btnNo = GetChildElement<Button>("btnNo");
    }

    /// <summary>
    /// Shows the Yes box first, then adds the No label and handler of the data on display, so a
    /// queued box does not take them over.
    /// </summary>
    protected override void Show()
    {
        base.Show();
        PopupBoxData data = showData;
        lblBtnNoText.text = data.btnNoText;
        btnNo.SetBtnFunc(() =>
        {
            // The No box closes before its callback runs; the Yes button runs its callback first.
            PopupBoxManager.Close(PopupBoxType.YesOrNo);
            data.btnNoEvent?.Invoke();
        });
    }

}

/*
 * Yes box that shows popup data one entry at a time from a first-in, first-out queue. Open
 * activates the view and enqueues the data, displaying it at once only when nothing is on screen.
 * Show dequeues an entry, fills the labels and icon, and binds the Yes button. Close runs when the
 * view is hidden and shows the next entry if any remain, which reactivates the view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupBoxYesUI : PopupBoxUIBase
{
    protected Image picIcon;
    protected Button btnYes;
    protected Text lblTitle;
    protected Text lblNum;
    protected Text lblInfo;
    protected Text lblBtnYesText;
    protected RawImage picRawIcon;
    Queue<PopupBoxData> listQueue = new Queue<PopupBoxData>();
    protected override void InitView()
    {
        base.InitView();
        picIcon = GetChildElement<Image>("picIcon");
        btnYes = GetChildElement<Button>("btnYes");
        lblInfo = GetChildElement<Text>("lblInfo");
        lblNum = GetChildElement<Text>("lblNum");
        lblTitle = GetChildElement<Text>("lblTitle");
        lblBtnYesText = GetChildElement<Text>("lblBtnYesText");
        picRawIcon = GetChildElement<RawImage>("picRawIcon");
    }

    public override void Open(PopupBoxData data)
    {
        base.Open(data);
        listQueue.Enqueue(data);
        // While an entry is on display, new ones wait. For example, opening A and then B shows A,
        // and B appears only after A closes.
        if (!isShowing)
        {
            Show();
        }
    }

    bool isShowing;
    /// <summary>
    /// The data on display, taken from the queue by Show.
    /// </summary>
    protected PopupBoxData showData;
    protected virtual void Show()
    {
        Show(true);
        isShowing = true;
        PopupBoxData data = listQueue.Dequeue();
        showData = data;
        this._popupBoxType = data.PopupBoxType;
        lblInfo.text = data.info;
        // The count is shown with an "X" prefix, so 3 becomes "X3".
        lblNum.text = "X"+data.num;
        lblTitle.text = data.title;
        lblBtnYesText.text = data.btnYesText;
        // Exactly one of the two icon images is active, chosen by isRawIcon.
        picIcon.gameObject.SetActive(!data.isRawIcon);
        picRawIcon.gameObject.SetActive(data.isRawIcon);
        if (data.isRawIcon)
        {
            picRawIcon.texture = data.rawIcon;
        }
        else
        {
            // A sprite given in the data is used first; only without one is the sprite looked up
            // by iconName.
            if (data.icon == null)
            {
                picIcon.sprite = ResourcesManager.GetSprite(data.iconName);
            }
            else
            {
                picIcon.sprite = data.icon;
            }
        }

        // The handler captures this entry's data, so each click runs that entry's callback. The
        // box is then closed by the type set in _popupBoxType when the button is clicked.
        btnYes.SetBtnFunc(() =>
        {
            data.btnYesEvent?.Invoke();
            PopupBoxManager.Close(_popupBoxType);
        });
    }

    protected override void Close()
    {
        base.Close();
        // Cleared before the queue check so that, with an empty queue, the next Open displays its
        // entry at once.
        isShowing = false;
        if (listQueue.Count > 0)
        {
            Show();
        }
    }
}

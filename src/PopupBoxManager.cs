/*
 * Routes popup requests to box views that are created on first use and parented under a shared
 * PopupBoxRoot view. Show and ShowTip open the root, load the Yes, YesOrNo or tip view if needed,
 * and hand it the data. Later calls reuse the cached view. Close hides the box of the given type
 * and closes the root only when neither the Yes nor the YesOrNo box is still active.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupBoxManager : SingleBase<PopupBoxManager>
{

    private PopupBoxRoot _popupBoxRoot;
    private PopupBoxRoot PopupBoxRoot
    {
        get
        {
            // The root is opened through UIManager the first time it is needed and then cached for
            // parenting the box views.
            if (_popupBoxRoot == null)
            {
                _popupBoxRoot = UIManager.getInstance.Open<PopupBoxRoot>();
            }
            return _popupBoxRoot;
        }
    }

    private PopupBoxYesUI _popupBoxYesUi;
    private PopupBoxYesOrNoUI _popupBoxYesOrNoUi;
    private PopupBoxTipUI _popupBoxTips;

    /// <summary>
    /// 显示弹窗
    /// </summary>
    /// <param name="data"></param>
    public static void Show(PopupBoxData data)
    {
        // Opened on every call, not only through the cached property, so a root closed earlier is
        // shown and sorted on top again.
        UIManager.getInstance.Open<PopupBoxRoot>();
        getInstance.ShowPopupBox(data);
    }
    /// <summary>
    /// 显示提示
    /// </summary>
    /// <param name="text"></param>
    public static void ShowTip(string text)
    {
        UIManager.getInstance.Open<PopupBoxRoot>();
        getInstance.ShowTips(text);
    }

    /// <summary>
    /// 关闭弹窗
    /// </summary>
    /// <param name="type"></param>
    public static void Close(PopupBoxType type)
    {
        if (getInstance.PopupBoxRoot == null)
        {
            return;
        }
        getInstance.ClosePopupBox(type);
        // The root is closed together with the box, unless a queued box has taken its place.
        if (!getInstance.IsBoxShowing(getInstance._popupBoxYesUi) && !getInstance.IsBoxShowing(getInstance._popupBoxYesOrNoUi))
        {
            UIManager.getInstance.Close<PopupBoxRoot>();
        }
    }

    /// <summary>
    /// 显示弹窗提示
    /// </summary>
    /// <param name="text"></param>
    void ShowTips(string text)
    {
        if (_popupBoxTips == null)
        {
            _popupBoxTips = UIManager.getInstance.LoadView<PopupBoxTipUI>(PopupBoxRoot.transform);
        }
        _popupBoxTips.Open(text);
    }

    void ShowPopupBox(PopupBoxData data)
    {
        // Types other than Yes and YesOrNo show nothing here.
        switch (data.PopupBoxType)
        {
            case PopupBoxType.Yes:
                if (_popupBoxYesUi == null)
                {
                    _popupBoxYesUi = UIManager.getInstance.LoadView<PopupBoxYesUI>(PopupBoxRoot.transform);
                }
                _popupBoxYesUi.Open(data);
                break;
            case PopupBoxType.YesOrNo:
                if (_popupBoxYesOrNoUi == null)
                {
                    _popupBoxYesOrNoUi = UIManager.getInstance.LoadView<PopupBoxYesOrNoUI>(PopupBoxRoot.transform);
                }
                _popupBoxYesOrNoUi.Open(data);
                break;
        }
    }

    bool IsBoxShowing(PopupBoxUIBase box)
    {
        // A box that was never loaded counts as not showing; activeSelf checks only the box's own
        // flag.
        return box != null && box.gameObject.activeSelf;
    }

    /// <summary>
    /// UIManager closes by type through Show(false), which runs the box's Close. For the Yes box,
    /// that may show the next queued entry at once.
    /// </summary>
    void ClosePopupBox(PopupBoxType type)
    {
        switch (type)
        {
            case PopupBoxType.Yes:
                if (_popupBoxYesUi != null)
                {
                    UIManager.getInstance.Close<PopupBoxYesUI>();
                }
                break;
            case PopupBoxType.YesOrNo:
                if (_popupBoxYesOrNoUi != null)
                {
                    UIManager.getInstance.Close<PopupBoxYesOrNoUI>();
                }
                break;
        }
    }
}

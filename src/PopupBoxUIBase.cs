/*
 * Popup view base whose Open(data) activates the view and runs the base Open hook.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupBoxUIBase : UIBase
{

    protected PopupBoxType _popupBoxType;
    public virtual void Open(PopupBoxData data)
    {
        Show(true);
        base.Open();
    }
}

using UnityEngine;

/// <summary>
/// What a popup box shows: icon (a sprite, a sprite name or a raw texture), texts, number and the
/// button callbacks.
/// </summary>
public class PopupBoxData
{
    public Sprite icon;
    public string iconName;
    public bool isRawIcon;
    public Texture rawIcon;
    public string info;
    public string title;
    public double num;
    public string btnYesText;
    public string btnNoText;
    public System.Action btnYesEvent;
    public System.Action btnNoEvent;
    public PopupBoxType PopupBoxType;
}

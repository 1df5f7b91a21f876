/*
 * Shows a text tip that closes itself and the popup root after two seconds. Reopening restarts the
 * timer because the previous close coroutine is stopped first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PopupBoxTipUI : PopupBoxUIBase
{
    Text lblText;
    protected override void InitView()
    {
        base.InitView();
        lblText = GetChildElement<Text>("lblText");
    }

    public void Open(string text)
    {
        Show(true);
        base.Open();
        lblText.text = text;
        StopAllCoroutines();
        StartCoroutine(Close());
    }

    IEnumerator Close()
    {
        yield return new WaitForSeconds(2);
        UIManager.getInstance.Close<PopupBoxTipUI>();
        UIManager.getInstance.Close<PopupBoxRoot>();
    }

}

/*
 * On each enable, fills the attached Text from languageId through the ToLangeuage extension; ids
 * of zero or below leave the text as it was authored.
 */
using LoopCoreTools;
using UnityEngine;
using UnityEngine.UI;

//客户端
[RequireComponent(typeof(Text))]
public class LanguageText:MonoBase
{
    public int languageId;
    private Text lblText;

    private Text LblText
    {
        get
        {
            if(lblText==null)
            {
                lblText = GetComponent<Text>();
            }
            return lblText;
        }
    }

    protected override void OnEnable()
    {
        if(languageId>0 && LblText!=null)
        {
            LblText.text = languageId.ToLangeuage();
        }
    }
}

/*
 * An empty screen class that takes all its behavior from UIBase.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BattleUI : UIBase
{
 
}

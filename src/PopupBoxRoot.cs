/*
 * Empty view that serves as the shared parent for popup boxes and tips.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupBoxRoot : UIBase
{

}

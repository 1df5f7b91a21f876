/*
 * An empty component that adds nothing to what MonoBase already does.
 */
using UnityEngine;
using UnityEngine.UI;
using LoopCoreTools;
public class ChangeFont :MonoBase
{
    
}

using UnityEngine;
using LoopCoreTools;
public class OrderInView : MonoBase
{
    //界面 预制体上面有 有Canvas
    public Canvas canvas;
    //界面的排序
    public int orderInView;

    //是否进行排序
    public bool IsSetOrder = true;
    /// <summary>
    /// Left empty for subclasses to extend; the fields are set on the prefab.
    /// </summary>
    protected override void OnEnable()
    {

    }
}

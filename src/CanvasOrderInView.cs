using UnityEngine;

[RequireComponent(typeof(Canvas))]
public class CanvasOrderInView : OrderInView
{
    //UI背景的上canvas
    private Canvas nowCanvas;

    // Start is called before the first frame update
    void Start()
    {
        nowCanvas = transform.GetComponent<Canvas>();
        // Overriding sorting is required, or sortingOrder is ignored for a nested canvas.
        nowCanvas.overrideSorting = true; //覆盖界面排序
        // The final order is the parent canvas order plus the offset, so the parent canvas must be
        // assigned.
        nowCanvas.sortingOrder = canvas.sortingOrder + orderInView; //当前界面 加 预制体上面的顺序  3 ，关键要一致，方便管理
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        nowCanvas = transform.GetComponent<Canvas>();
        // OnEnable can run before Start, so the component is fetched again here.
        if (IsSetOrder)
            nowCanvas.sortingOrder = canvas.sortingOrder + orderInView;
    }
}

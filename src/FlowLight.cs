/*
 * Moves a UI element sideways between two points, shifted left and right by half its own width
 * plus half its parent's width, then waits delay seconds and repeats. Update alternates between
 * two phases: a moving phase that raises a 0-to-1 lerp factor by speed per second, and a waiting
 * phase that counts up the delay and then restarts the sweep from startX.
 */
using UnityEngine;
using LoopCoreTools;
public class FlowLight : MonoBase
{
    [Header("速度")]
    public float speed;
    [Header("delay时间")]
    public float delay;
    private float startX;
    private float endX;
    private RectTransform t;
    private RectTransform P;

    //判断是否正在移动
    private bool isMove;
    //记录播放时间
    private float nowTime;
    //记录delay时间
    private float nowDelayTime;
    protected override void Start()
    {
        t = GetComponent<RectTransform>();
        P = transform.parent.GetComponent<RectTransform>();
        // Example: an element 40 wide at x 0 inside a parent 200 wide gives startX -120 and endX
        // 120.
        startX = t.anchoredPosition.x - t.sizeDelta.x * 0.5f - P.sizeDelta.x*0.5f;
        endX = t.anchoredPosition.x + t.sizeDelta.x * 0.5f + P.sizeDelta.x*0.5f ;
        t.anchoredPosition = new Vector2(startX, t.anchoredPosition.y);
        isMove = true;
    }
    protected override void Update()
    {
        if (isMove)
        {
            nowTime += speed * Time.deltaTime;
            //移动
            var nowX = Mathf.Lerp(startX, endX, nowTime);
            t.anchoredPosition = new Vector2(nowX, t.anchoredPosition.y);
            if (nowX >= endX)
            {
                //移动完了需要延迟几秒
                isMove = false;
            }
        }
        else
        {
            //延迟掉
            nowDelayTime += Time.deltaTime;
            if (nowDelayTime >= delay)
            {
                nowDelayTime = 0;
                isMove = true;
                nowTime = 0;
            }
        }
    }
}

/*
 * Animates a coin. StartMove resets the per-run state and picks a random sideways direction, drift
 * speed and spin. Update then plays parabolic hops that drift sideways and halve in size each
 * time, spinning during the first hop. After the last hop, a TaskManager task waits delayFly
 * seconds, tweens the object with DOTween to the target and passes it to the completion callback.
 */
using DG.Tweening;
using LoopCoreTools;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoldAnimation:MonoBase
{
    [Header("跳动时间")]
    public float jumpDuration = 0.5f;
    [Header("跳动高度")]
    public float height = 100f;
    [Header("跳动次数")]
    public int count = 3;

    [Header("x轴移动最大值")]
    public int MoveXMax = 50;
    [Header("X轴移动最小值")]
    public int MoveXMin = 100;
    [Header("飞行延迟时间")]
    public float delayFly = 0.2f;
    [Header("飞行时间")]
    public float flyDuration = 1.5f;

    [Header("旋转速度")]
    public float rotateSpeed = 3f;
    [Header("最大旋转时间")]
    public float maxRotateDuration = 2;
    [Header("最小旋转时间")]
    public float minRotateDuration = 1;
    private int MoveX;
    private bool isMove;
    private Vector3 XDirection;
    private Vector3 _homePos = Vector3.zero;
    private Vector3 _tempPos = Vector3.zero;
    private float _a;
    private float _b;
    private float _curTime;
    //跳动时间
    private float jumpDuration_;
    //跳动高度
    private float height_;
    //计算跳动次数
    private float count_;
    //X移动的时间
    private float xMoveTime;

    //旋转的时间
    private float rotateDuration;
    //旋转的方向
    private float rotateDirection;
    private float nowRotateDuration;
    private bool isRotate;

    private Vector3 flyTraget;
    private Action<GameObject> completeAction;
    public void StartMove( Vector3 flyTraget,Action<GameObject> completeAction=null)
    {
        this.completeAction = completeAction;
        this.flyTraget = flyTraget;
        _homePos =  transform.localPosition;
        jumpDuration_ = jumpDuration;
        height_ = height;
        count_ = count;
        xMoveTime = 0;
        _curTime = 0;
        nowRotateDuration = 0;
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            XDirection = Vector3.left;
        }
        else
        {
            XDirection = Vector3.right;
        }
        // The +1 makes MoveXMax reachable, because integer Random.Range excludes its upper bound.
        MoveX = UnityEngine.Random.Range(MoveXMin, MoveXMax + 1);

        //旋转时间与方向设定
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            rotateDirection = rotateSpeed * -1;
        }
        else
        {
            rotateDirection = rotateSpeed;
        }
        rotateDuration = UnityEngine.Random.Range(minRotateDuration, maxRotateDuration);
        CalculateAAndB();
        isMove = true;

    }
    private void CalculateAAndB()
    {
        // Coefficients of y = a·t² + b·t, which is zero at t = 0 and at t = jumpDuration_ and
        // peaks at height_ halfway; height 100 and duration 0.5 give a = -1600, b = 800 and
        // y(0.25) = 100.
        _a = (-4 * height_) / Mathf.Pow(jumpDuration_, 2);
        _b = _a * -1 * jumpDuration_;
    }

    protected override void Update()
    {
        if (isMove&& gameObject)
        {
            if (_curTime < jumpDuration_)
            {
                _curTime += Time.deltaTime;
                // xMoveTime is not reset between hops, so the sideways offset keeps growing at
                // MoveX units per second through all hops.
                xMoveTime += Time.deltaTime;
                _tempPos = _homePos + ((_a * Mathf.Pow(_curTime, 2) + _b * _curTime) * Vector3.up);
                _tempPos += xMoveTime * MoveX * XDirection;
                transform.localPosition = _tempPos;
            }
            else
            {
                if (count_ > 0)
                {
                    count_--;
                    _curTime = 0;
                    // Each extra hop halves the height and the duration: count 3 with height 100
                    // gives hops of 100, 50, 25 and 12.5.
                    height_ = 0.5f * height_;
                    jumpDuration_ = 0.5f * jumpDuration_;
                    CalculateAAndB();
                }
                else
                {
                    isMove = false;
                    TaskManager.CreateTask(YieldFlyTween());
                }
            }
            // Spin lasts only while no extra hop has started and for less than rotateDuration
            // seconds; rotateDirection is degrees added per frame, so the spin rate follows the
            // frame rate.
            isRotate = (count_ == count) && (nowRotateDuration < rotateDuration);
        }
        if (isRotate)
        {
            nowRotateDuration+= Time.deltaTime;
            transform.localEulerAngles += new Vector3(0, 0, rotateDirection);
        }
    }
    IEnumerator YieldFlyTween()
    {
        yield return new WaitForSeconds(delayFly);
        // DOMove targets world space, while the hops set the local position.
        transform.DOMove(flyTraget, flyDuration).OnComplete(delegate {
            if(completeAction!=null)
            {
                completeAction(gameObject);
            }
        });
    }

    protected override void OnDestroy()
    {
        base.StopAllCoroutines();
    }
}

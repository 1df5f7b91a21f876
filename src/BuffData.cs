/*
 * Holds one buff instance on a carrier and steps it each frame through OnTrigger. The template's
 * delay must pass first; then the execution type decides whether the effect fires once, every
 * interval, or on every call. Firing routes by buff type to an effect object, and only Repel has
 * one, created lazily through the BuffRepel property and ticked on each firing. When that effect
 * ends, its callback asks the manager to remove this buff from its carrier and drops the carrier
 * and template references.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuffData
{
    private long id;

    private BuffTemp buffTemp;

    private float buffDuration;
    private float buffDelay;
    private float buffInterval;
    private bool isTriggerOnce = false;

    private ActorBuff buffCarrier;

    public long Id => id;
    public BuffTemp BuffTemp => buffTemp;

    private BuffRepel _buffRepel = null;

    private List<BuffBase> listBuff = new List<BuffBase>();

    public BuffData(ActorBuff buffCarrier, int tempID)
    {
        // The id is the current UTC tick count, or one above the last id if the clock has not moved
        // on, so each buff's id is its own.
        this.id = BuffManager.getInstance.CreateBuffDataId();
        this.buffTemp = BuffManager.getInstance.GetBuffTemp(tempID);
        this.buffCarrier = buffCarrier;
        InitData();
    }

    private void InitData()
    {
        buffDelay = 0;
        buffDuration = 0;
        // Starting the interval counter at the full interval lets a Loop buff fire on its first
        // call after the delay rather than waiting one interval.
        buffInterval = BuffTemp.interval;
        isTriggerOnce = false;
    }

    public void OnTrigger()
    {
        // The delay counts up by frame time, and the call on which it reaches the template delay
        // already fires the effect; with delay 0 the first call fires.
        if (buffDelay >= BuffTemp.delay)
        {
            //触发效果
            switch (BuffTemp.buffExecuteType)
            {
                case BuffExecuteType.Once:
                    if (!isTriggerOnce)
                    {
                        TriggerEnter();
                        isTriggerOnce = true;
                    }
                    break;
                case BuffExecuteType.Loop:
                    // The interval starts again after each firing, so a Loop buff triggers once per
                    // interval.
                    if (buffInterval >= BuffTemp.interval)
                    {
                        buffInterval = 0;
                        TriggerEnter();
                    }
                    else
                    {
                        buffInterval += Time.deltaTime;
                    }
                    break;
                // Duration calls TriggerEnter on every frame; how long the effect lasts is left to
                // the effect object's own duration check.
                case BuffExecuteType.Duration:
                    TriggerEnter();
                    break;
            }
        }
        else
        {
            buffDelay += Time.deltaTime;
        }
    }

    private void TriggerEnter()
    {
        switch (BuffTemp.buffType)
        {
            case BuffType.Vertigo:
                break;
            case BuffType.Repel:
                BuffRepel.OnTriggerEnter();
                break;
            case BuffType.ContinueBloodLoss:
                break;
            case BuffType.ContinueBloodReturn:
                break;
            case BuffType.BloodLoss:
                break;
            case BuffType.BloodReturn:
                break;
            case BuffType.SlowDown:
                break;
            case BuffType.HitFly:
                break;
            default:
                break;
        }
    }

    public BuffRepel BuffRepel
    {
        get
        {
            if (_buffRepel == null)
            {
                _buffRepel = new BuffRepel();
                // The end callback clears the cached effect before removing the buff, so a later
                // access would build a fresh BuffRepel instead of reusing the ended one.
                _buffRepel.Init(buffCarrier,buffTemp, () => { 
                    _buffRepel = null;
                    TriggerEnd();
                });
                listBuff.Add(_buffRepel);
            }
            return _buffRepel;
        }
    }

    private void TriggerEnd()
    {
        BuffManager.getInstance.RemoveBuff(buffCarrier, Id);
        buffCarrier = null;
        buffTemp = null;
    }
}

/*
 * Runs a timed buff effect that a caller ticks once per frame through OnTriggerEnter. The first
 * tick calls OnTriggerStart. Later ticks call OnTrigger and add frame time until the template
 * duration is reached, after which OnTriggerEnd stops ticking and invokes the callback given to
 * Init. Init must run first, and it resets all progress.
 */
using UnityEngine;

public class BuffBase
{
    protected BuffTemp _buffTemp;
    private System.Action ActionTriggerEnd;
    protected ActorBuff _buffCarrier;
    protected bool isTriggerStart = false;
    protected float buffDuration = 0;
    protected bool isTrigger = true;

    public virtual void Init(ActorBuff buffCarrier,BuffTemp temp,System.Action ActionTriggerEnd)
    {
        this._buffCarrier = buffCarrier;
        this._buffTemp = temp;
        buffDuration = 0;
        isTrigger = true;
        isTriggerStart = false;
        this.ActionTriggerEnd = ActionTriggerEnd;
    }

    protected virtual void OnTriggerStart()
    {
    }

    public void OnTriggerEnter()
    {
        if (!isTrigger) return;
        if (!isTriggerStart)
        {
            OnTriggerStart();
            isTriggerStart = true;
        }
        else
        {
            OnTrigger();
            // OnTrigger still runs on the ending tick, so a subclass sees its final step before
            // the end.
            if (buffDuration >= _buffTemp.duration)
            {
                OnTriggerEnd();
            }
            else
                buffDuration += Time.deltaTime;
        }
    }

    protected virtual void OnTrigger()
    {

    }

    protected virtual void OnTriggerEnd()
    {
        this.isTrigger = false;        
        ActionTriggerEnd?.Invoke();  
    }
}

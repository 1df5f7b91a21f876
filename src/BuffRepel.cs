/*
 * Pushes the carrier along the world left direction by the template's buffValue, interpolating
 * from its start position over the template duration.
 */
using UnityEngine;

public class BuffRepel : BuffBase 
{
    Vector3 endPos;
    Vector3 startPos;
    float time;

    protected override void OnTriggerStart()
    {
        base.OnTriggerStart();
        startPos = _buffCarrier.transform.position;
        endPos = _buffCarrier.transform.position + Vector3.left * _buffTemp.buffValue;
        time = 0;
    }

    protected override void OnTrigger()
    {
        base.OnTrigger();
        time += Time.deltaTime;
        // time / duration rises from near 0 toward 1, and Lerp clamps it, so the carrier stops at
        // endPos.
        Vector3 pos = Vector3.Lerp(startPos, endPos, time / _buffTemp.duration);
        _buffCarrier.transform.position = pos;
    }

    protected override void OnTriggerEnd()
    {
        base.OnTriggerEnd();

    }
}

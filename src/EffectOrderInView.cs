/*
 * Sets the renderer sortingOrder of every child particle system to the assigned canvas's order
 * plus orderInView, both on Start and on each OnEnable.
 */
using UnityEngine;

public class EffectOrderInView : OrderInView
{
    //粒子特效
    private ParticleSystem[] eft;
    private ParticleSystem[] Eft
    {
        get
        {
            // Filled on first use only, so particle systems added afterwards are not included.
            if (eft == null)
            {
                eft = transform.GetComponentsInChildren<ParticleSystem>();
            }
            return eft;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0;i < Eft.Length; i++)
        {
            Eft[i].GetComponent<Renderer>().sortingOrder = canvas.sortingOrder + orderInView;
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        for (int i = 0; i < Eft.Length; i++)
        {
            Eft[i].GetComponent<Renderer>().sortingOrder = canvas.sortingOrder + orderInView;
        }
    }
}

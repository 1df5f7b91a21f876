/*
 * While IsGolden is true, ping-pongs the material's _Size float between shanValueMin and
 * shanValueMax at shanValueSpeed per second, clamping at each bound and flipping the speed's sign.
 */
using UnityEngine;
using LoopCoreTools;
public class GolderShan : MonoBase
{
    public float shanValueSpeed=1f;
    //变亮到，最亮
    [Range(0,5)]
    public float shanValueMin=0.3f;
    //最亮的值
    [Range(0, 5)]
    public float shanValueMax=0.7f;
    private float shanValue;
    public MeshRenderer mesh;
    private bool isGolden;
    protected override void Awake()
    {
        //初始值在中间
        shanValue = shanValueMin;
        mesh = GetComponent<MeshRenderer>();
    }
    public bool IsGolden
    {
        get => isGolden;
        set
        {
            isGolden = value;
        }
    }

    protected override void Update()
    {
        if (!IsGolden)
            return;
        
        shanValue+= Time.deltaTime*shanValueSpeed;
        if (shanValue>shanValueMax)
        {
            shanValue = shanValueMax;
            shanValueSpeed *= -1;
        }else if(shanValue < shanValueMin)
        {
            shanValue = shanValueMin;
            shanValueSpeed *= -1;
        }
        // Accessing material gives this renderer its own material instance, so shared materials
        // used elsewhere are left unchanged.
        mesh.material.SetFloat("_Size", shanValue);
    }
}

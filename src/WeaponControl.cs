/*
 * Fires bullets from every fire point while the screen is held, once per Insert interval from the
 * weapon's data. StartGame fills the timer, so the first touch frame fires at once.
 */
using UnityEngine;

public class WeaponControl : MonoBase
{
    public Transform[] FirePoint;
    public Animator animator;
    private float time = 0;

    private WeaponDataItem dataItem;

    public WeaponDataItem DataItem { get => dataItem; }

    public void Init(WeaponDataItem dataItem)
    {
        this.dataItem = dataItem;
    }

    public void StartGame()
    {
        time = dataItem.DataTemp.Insert;
    }

    public void OnTouchStart()
    {

    }

    public void OnTouchIng()
    {
        // Time accumulates only during touch frames, so releasing the touch pauses the countdown
        // rather than resetting it.
        if(time >= dataItem.DataTemp.Insert)
        {
            time = 0;
            CreateBullet();
        }
        else
        {
            time += Time.deltaTime;
        }
    }

    public void OnTouchEnd()
    {

    }

    private void CreateBullet()
    {
        SoundManager.getInstance.PlaySound(SoundName.Shot);
        animator.SetTrigger("Fire");
        for (int i = 0; i < FirePoint.Length; i++)
        {
            Bullet bullet = PoolManager.Spawn<Bullet>("Bullet",GameConfig.GameObjPath, FirePoint[i].position);
            bullet.Init(FirePoint[i].forward);
        }
    }
}

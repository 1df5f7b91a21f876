/*
 * Drives the player's row of guns, touch aiming and camera. GameReady builds one gun per weapon
 * record under GunPoint, spaced in a row; later calls reactivate those guns instead. It then
 * selects the saved weapon, and OnSelectWeapon slides the row so the chosen gun sits at the
 * origin. While the game state is Gameing, a single touch forwards start, drag and end to the
 * active WeaponControl and rotates that gun. Every LateUpdate, the camera turns toward the nearest
 * living obstacle of the current map point.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class PlayerControl : SingletonMono<PlayerControl>
{
    [Header("枪的旋转速度")]
    public float GunRotationSpeed = 1f;

    [Header("枪旋转的最大角度")]
    public Vector2 MaxGunRotation;
    [Header("枪旋转的最小角度")]
    public Vector2 MinGunRotation;
    [Header("相机旋转速度")]
    public float rotationSpeed=3;
    [Header("枪之间的间隔")]
    public float GunInsertOff = 0.6f;
    public Camera _camera;
    public Transform GunPoint;
    Dictionary<int, WeaponControl> dicWeapon = new Dictionary<int, WeaponControl>();
    [HideInInspector]
    public WeaponControl WeaponControl;

    public void GameReady()
    {
        // Guns are created only once; OnStartGame hides the unselected ones, so later rounds just
        // reactivate them.
        if (dicWeapon.Count == 0)
        {
            int index = 0;
            foreach (var item in DataModuleManger.GetDataModule<WeaponDataModule>().dicData)
            {
                dicWeapon[item.Key] = ResourcesManager.Instantiate<WeaponControl>(item.Value.DataTemp.PrefabName, GameConfig.GunPath);
                dicWeapon[item.Key].transform.SetParent(GunPoint);
                dicWeapon[item.Key].transform.InitTrans();
                // Offsets each gun along x after InitTrans. With GunInsertOff 0.6 and three
                // weapons, the shifts are 0, 0.6 and 1.2.
                dicWeapon[item.Key].transform.localPosition += new Vector3(GunInsertOff*index, 0,0);
                dicWeapon[item.Key].Init(item.Value);
                index++;
            }
        }
        else
        {
            foreach (var item in dicWeapon)
            {
                item.Value.gameObject.SetActive(true);
            }
        }
        OnSelectWeapon(PlayerInfo.getInstance.CurWeaponId);
    }

    public void OnSelectWeapon(int id)
    {
        // An id with no built gun is ignored, and the current WeaponControl stays as it was.
        if (!dicWeapon.ContainsKey(id))
            return;
        WeaponControl = dicWeapon[id];
        var offPos = WeaponControl.transform.localPosition;
        foreach (var item in dicWeapon)
        {
            // Subtracts the chosen gun's offset from every gun over 0.1 s. For example, choosing
            // the gun at x 1.2 from 0, 0.6 and 1.2 moves them to -1.2, -0.6 and 0.
            item.Value.transform.DOLocalMove(item.Value.transform.localPosition - offPos, 0.1f);
        }
        EventManager.Call(EventNames.OnWeaponChange, id);
    }

    public void OnStartGame()
    {
        // Saves the chosen weapon as the current one before hiding the other guns, so the next
        // GameReady selects it again.
        PlayerInfo.getInstance.CurWeaponId = WeaponControl.DataItem.DataTemp.ID;
        foreach (var item in dicWeapon)
        {
            if (item.Key != PlayerInfo.getInstance.CurWeaponId)
            {
                item.Value.gameObject.SetActive(false);
            }
        }
        WeaponControl.StartGame();
    }
    #region 触发事件



    protected override void Update()
    {
        if(GameManager.Instance.GameState== GameState.Gameing)
            TouchEvent();
    }

    protected override void LateUpdate()
    {
        OnLookAtObs();
    }

    #endregion

    #region 手指触摸
    void TouchEvent()
    {
        // Only one-finger input counts. A Began phase starts aiming and an Ended phase stops it,
        // while isTouching keeps the drag running every frame in between.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                OnTouchStart();
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                OnTouchEnd();
            }
        }
        if (isTouching)
        {
            OnTouchIng();
        }
    }

    bool isTouching;
    Vector3 lastTouchPos;
    Vector3 curTouchPos;
    void OnTouchStart()
    {
        // Positions are read from Input.mousePosition, not from the touch; OnRotateGun takes its
        // deltas from this starting point.
        lastTouchPos = Input.mousePosition;
        WeaponControl.OnTouchStart();
        isTouching = true;
    }

    void OnTouchIng()
    {
        WeaponControl.OnTouchIng();
        OnRotateGun();
    }

    void OnTouchEnd()
    {
        WeaponControl.OnTouchEnd();
        isTouching = false;
    }

    /// <summary>
    /// 枪的旋转
    /// </summary>
    Vector2 rotateTemp;
    void OnRotateGun()
    {
        curTouchPos = Input.mousePosition;
        var temp = curTouchPos - lastTouchPos;
        // Movements under 0.01 pixels are skipped without moving lastTouchPos, so tiny drags add
        // up until they pass the threshold.
        if (temp.magnitude < 0.01f)
        {
            return;
        }
        // Vertical drag becomes pitch (negated) and horizontal drag becomes yaw. For example, a
        // delta of (10, 5) with deltaTime 0.02 and speed 1 gives (-0.1, 0.2).
        var rotate = new Vector3(-temp.y, temp.x) * Time.deltaTime * GunRotationSpeed;
        rotateTemp += new Vector2(rotate.x, rotate.y);
        // Clamping the accumulator itself, not just the applied angle, stops it from running past
        // the limits. Otherwise a reverse drag would first have to undo the excess.
        rotateTemp = Clamp(rotateTemp);
        WeaponControl.transform.localEulerAngles = rotateTemp;
        lastTouchPos = curTouchPos;
    }

    Vector3 Clamp(Vector3 angle)
    {
        // The Vector2 accumulator converts to a Vector3 with z 0 for this call and back again; x
        // is limited by the Min/Max x values and y by the y values.
        var temp_x = Mathf.Clamp(angle.x, MinGunRotation.x, MaxGunRotation.x);
        var temp_y = Mathf.Clamp(angle.y, MinGunRotation.y, MaxGunRotation.y);
        return new Vector3(temp_x, temp_y);
    }
    #endregion

    #region 跳跃
    public void OnJump(Vector3 point, TweenCallback CallBack)
    {
        // With SetSpeedBased the last argument is read as a speed, so the jump time grows with the
        // distance to point. The callback runs when the tween completes.
        var temp = transform.DOJump(point, 1, 1, 1).SetSpeedBased(true);
        temp.OnComplete(CallBack);
    }
    #endregion

    #region 相机
    ObsItem obs;
    ObsItem obsTemp;
    float distance;
    float distanceTemp;
    void OnLookAtObs()
    {
        obsTemp = null;
        obs = null;
        // Outside the Gameing state no obstacle is chosen, so the camera falls back to the forward
        // look.
        if (GameManager.Instance.GameState == GameState.Gameing)
        {
            for (int i = 0; i < MapControl.Instance.CurrLevel.CurrPoint.listObs.Count; i++)
            {
                obs = MapControl.Instance.CurrLevel.CurrPoint.listObs[i];
                if (!obs.IsDie)
                {
                    distance = (obs.transform.position - transform.position).magnitude;
                    // distanceTemp is only compared once obsTemp is set, so a value left from an
                    // earlier frame is never used.
                    if (obsTemp == null || distance < distanceTemp)
                    {
                        obsTemp = obs;
                        distanceTemp = distance;
                    }
                }
            }
        }
        Quaternion dir;
        if (obsTemp == null)
        {
            // Without a target, the camera turns toward a point 10 units forward of the player;
            // OnDrawGizmos marks that point.
            dir = Quaternion.LookRotation(transform.position + Vector3.forward * 10 - _camera.transform.position);
            _camera.transform.rotation = Quaternion.Lerp(_camera.transform.rotation, 
                dir, Time.deltaTime * rotationSpeed);
            // Unity reports Euler angles in 0–360, so this raises any pitch between 0 and 20
            // degrees to 20.
            if (_camera.transform.localEulerAngles.x < 20)
            {
                _camera.transform.localEulerAngles = new Vector3(20, _camera.transform.localEulerAngles.y, _camera.transform.localEulerAngles.z);
            }
        }
        else
        {
            // Aims 2 units above the obstacle's position and eases toward it by deltaTime times
            // rotationSpeed each frame.
            dir = Quaternion.LookRotation(obsTemp.transform.position + Vector3.up*2 - _camera.transform.position);
            _camera.transform.rotation = Quaternion.Lerp(_camera.transform.rotation, dir, Time.deltaTime * rotationSpeed);
        }
        
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawCube(transform.position + Vector3.forward * 10, Vector3.one);
    }
    #endregion

    #region 游戏结束
    public void GameEnd()
    {
        obsTemp = null;
        obs = null;
    }
    #endregion
}

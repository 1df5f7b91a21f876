/*
 * One section of a level, made of a list of jump-target transforms and the obstacles spawned for
 * it from the level JSON. On entry it starts its obstacles and jumps the player to its first
 * target. After that the player jumps on once all obstacles are gone, or when Update finds no
 * living obstacle between the current target and the next one. Running past the last target enters
 * the following section through the current level, and isJump keeps only one jump in flight at a
 * time.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelPointItem : MonoBase
{
    public int index;
    [HideInInspector]
    public PointType pointType;
    public List<Transform> listPoint = new List<Transform>();
    [HideInInspector]
    public List<ObsItem> listObs = new List<ObsItem>();
    [HideInInspector]
    public List<ObsBase> ListObsBases = new List<ObsBase>();
    private LevelItemJsonData.PointJsonData pointJson;
    private bool isEnter;
    private int curPointIndex;
    private bool isJump;

    /// <summary>
    /// 初始化章节
    /// 根据配置文件生成障碍物，若障碍物预设体上有ObsBase脚本，则初始化 
    /// </summary>
    /// <param name="jsonData"></param>
    public void Init(LevelItemJsonData jsonData)
    {
        // A point with no matching JSON entry spawns nothing.
        pointJson = jsonData.GetJsonData(index);
        if (pointJson != null)
        {
            LoadObs();
        }
    }

    /// <summary>
    /// 加载章节内障碍物
    /// </summary>
    private void LoadObs()
    {
        listObs.Clear();
        for (int i = 0; i < pointJson.listObsPos.Count; i++)
        {
            ObsType type = (ObsType)pointJson.listObsPos[i].obsType;
            Vector3 pos = pointJson.listObsPos[i].GetPos();
            // Prefab names are 1-based: obstacle type 0 spawns "ObsItem1". Each one is spawned at
            // the origin under this point and then placed by Init.
            ObsItem obs = PoolManager.Spawn<ObsItem>("ObsItem" + ((int)type + 1), GameConfig.ObsPrefabPath, Vector3.zero, transform);
            obs.Init(pos, true);
            listObs.Add(obs);
        }
        ListObsBases.Clear();
        // Collects every ObsBase under this point, including ones built into the prefab, and
        // initializes those not yet initialized; OnDisable clears the flag, so pooled ones are
        // initialized again.
        ListObsBases.AddRange(transform.GetComponentsInChildren<ObsBase>());
        for (int i = 0; i < ListObsBases.Count; i++)
        {
            if (!ListObsBases[i].isInit)
            {
                ListObsBases[i].Init();
            }
        }
    }

    /// <summary>
    /// 玩家进入此章节
    /// </summary>
    public void OnEnter()
    {
        isEnter = true;
        for (int i = 0; i < ListObsBases.Count; i++)
        {
            ListObsBases[i].OnGameStart();
        }
        // Starting at -1 makes the first OnJump target listPoint[0].
        curPointIndex = -1;
        isJump = false;
        OnJump();
    }

    public void OnExit()
    {
        isEnter = false;
    }
    /// <summary>
    /// 玩家跳
    /// </summary>
    private void OnJump()
    {
        if (GameManager.Instance.GameState != GameState.Gameing)
            return;
        // isJump stays true until the jump callback runs, so Update cannot start a second jump in
        // mid-flight.
        if (isJump) return;
        isJump = true;
        curPointIndex += 1;
        if (curPointIndex >= listPoint.Count)
        {
            MapControl.Instance.CurrLevel.EnterPoint(MapControl.Instance.CurrLevel.CurrPoint.index + 1);
        }
        else
        {
            PlayerControl.Instance.OnJump(listPoint[curPointIndex].position, JumpCallBack);
        }    
    }

    private void JumpCallBack()
    {
        isJump = false;
        // With obstacles left, the next jump waits for Update or for the last obstacle's death.
        if (listObs.Count == 0)
        {
            OnJump();
        }
    }

    protected override void Update()
    {
        //检测玩家是否跳点
        if (!isEnter)
            return;
        if (listObs.Count > 0)
        {
            bool canJump = true;
            //玩家未通过最后一个障碍物,所以不跳
            if (curPointIndex < listPoint.Count)
            {
                var p1 = listPoint[curPointIndex];
                // At the last target there is no next one, so the obstacle test is skipped and the
                // player jumps on, which leaves for the next section.
                if (curPointIndex + 1 < listPoint.Count)
                {
                    var p2 = listPoint[curPointIndex + 1];

                    for (int i = 0; i < listObs.Count; i++)
                    {
                        if (!listObs[i].IsDie)
                        {
                            Vector3 obsPos = listObs[i].transform.position;
                            float v1 = Vector3.Dot(p1.forward, obsPos - p1.position);
                            // Example: with p2 at z=10 facing +Z, the check covers obstacles up to
                            // z=13. Each live obstacle ahead of p1 and no more than 3 units past
                            // p2, along p2's facing, holds the player in place.
                            float v2 = Vector3.Dot(p2.forward, (obsPos - (p2.position + p2.forward * 3)));
                            if (v1 >= 0 && v2 <= 0)
                            {
                                canJump = false;
                                break;
                            }
                        }
                    }
                }
            }
            if (canJump)
            {
                OnJump();
            }
        }
        
    }

    /// <summary>
    /// 存在障碍物时销毁
    /// </summary>
    public void ClearAllObs()
    {
        for (int i = listObs.Count - 1; i >= 0; i--)
        {
            listObs[i].OnDie(false);
        }
        listObs.Clear();
    }

    public void OnObsDie(ObsItem obs)
    {
        // Removing the last obstacle jumps the player on; this and JumpCallBack are the routes
        // that advance a cleared point.
        listObs.Remove(obs);
        if (listObs.Count == 0)
        {
            OnJump();
        }
    }
}

/*
 * Runs one loaded level. LoadLevel reads the level's JSON, counts its obstacles, gives each point
 * item its position index, initializes it and places the player at the first point's first
 * transform. During play, EnterPoint moves from one point to the next, and an index past the last
 * point ends the level as complete while the game is still running. Obstacle deaths are counted
 * for the trigger ratio and passed on to the current point.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelItem : MonoBase
{
    public List<LevelPointItem> listPointItem = new List<LevelPointItem>();
    private LevelItemJsonData jsonData;
    private LevelPointItem currPoint;
    private int obsTotal = 0;

    /// <summary>
    /// 当前章节
    /// </summary>
    public LevelPointItem CurrPoint { get => currPoint; private set => currPoint = value; }
    /// <summary>
    /// 障碍物的总数量
    /// </summary>
    public int ObsTotal { get => obsTotal; private set => obsTotal = value; }
    /// <summary>
    /// 触发的障碍数量
    /// </summary>
    public int TriggerObsCount { get => triggerObsCount; private set => triggerObsCount = value; }
    private int triggerObsCount = 0;
    /// <summary>
    /// 触发障碍物的量占总障碍物的比值
    /// </summary>
    public float TriggerObsValue { get => (float)TriggerObsCount / ObsTotal; }
    public bool IsComplete { get => isComplete; set => isComplete = value; }

    private bool isComplete;
    /// <summary>
    /// 加载关卡
    /// </summary>
    /// <param name="id"></param>
    public void LoadLevel(int id)
    {
        TextAsset textAsset = ResourcesManager.Load<TextAsset>("Json_Lvl" + id, GameConfig.LevelJsonPath, "");
        jsonData = JsonUtility.FromJson<LevelItemJsonData>(textAsset.text);
        obsTotal = 0;
        TriggerObsCount = 0;
        for (int i = 0; i < jsonData.listPointData.Count; i++)
        {
            ObsTotal += jsonData.listPointData[i].listObsPos.Count;
        }
        for (int i = 0; i < listPointItem.Count; i++)
        {
            listPointItem[i].index = i;
            listPointItem[i].Init(jsonData);
        }
        // Needs at least one point item with at least one transform.
        PlayerControl.Instance.transform.position = listPointItem[0].listPoint[0].position;
    }

    public void GameStart()
    {
        EnterPoint(0);
    }

    public void EnterPoint(int index)
    {
        // Points are entered only while the state is Gameing; in other states the call does
        // nothing and the current point is kept.
        if (GameManager.Instance.GameState != GameState.Gameing)
            return;
        if (CurrPoint != null)
        {
            CurrPoint.OnExit();
        }
        CurrPoint = GetPointData(index);
        if (CurrPoint != null)
        {
            CurrPoint.OnEnter();
        }
        else
        {
            // GetPointData found no point with that index, which is how passing the last point
            // ends the level.
            LevelEnd();
        }
    }

    private LevelPointItem GetPointData(int index)
    {
        return listPointItem.Find(p => p.index == index);
    }

    public void OnObsDie(ObsItem obs)
    {
        TriggerObsCount += 1;
        CurrPoint.OnObsDie(obs);
    }

    private void LevelEnd()
    {
        ClearAll();
        if (GameManager.Instance.GameState == GameState.Gameing)
        {
            IsComplete = true;
            GameManager.Instance.ChangeState(GameState.End);
        }
    }

    /// <summary>
    /// 销毁关卡
    /// (销毁所有障碍物)
    /// </summary>
    public void ClearAll()
    {
        for (int i = 0; i < listPointItem.Count; i++)
        {
            for (int j = 0; j < listPointItem[i].listObs.Count; j++)
            {
                // Obstacles go back to the pool rather than being destroyed, and each point's list
                // is emptied.
                PoolManager.Despawn(listPointItem[i].listObs[j].gameObject);
            }
            listPointItem[i].listObs.Clear();
        }
    }

}

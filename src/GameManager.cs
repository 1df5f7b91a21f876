/*
 * Singleton MonoBehaviour that holds the game state and drives the Ready, Gameing and End phases.
 * Each change through ChangeState first broadcasts the new state as an event, then runs the phase
 * handler, which calls the map, player control, player info and UI in a set order. A separate
 * finger-guide check starts a timed coroutine that, after a configured wait, raises a static flag
 * and a show event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : SingletonMono<GameManager>
{
    private GameState _gameState;

    public GameState GameState
    {
        get { return _gameState; }
        // Setting the state always refreshes, even when the value is unchanged, so ChangeState to
        // the current state reruns its handler.
        private set {
            _gameState = value;
            RefreshGameState();
        }
    }

    public static bool IsCheckFingerGuide = false;

    TaskManager.TaskState CheckFingerGuideTask;

    public void ChangeState(GameState state)
    {
        GameState = state;
    }

    private void RefreshGameState()
    {
        EventManager.Call(EventNames.OnGameStateChange, _gameState);

        switch (GameState)
        {
            case GameState.Ready:
                OnGameReady();
                break;
            case GameState.Gameing:
                OnGameing();
                break;
            case GameState.End:
                OnGameEnd();
                break;
            default:
                break;
        }
    }

    private void OnGameReady()
    {
        MapControl.Instance.OnGameReady();
        UIManager.getInstance.Close<GameResultUI>();
        UIManager.getInstance.Open<MainUI>();
        PlayerControl.Instance.GameReady();
    }

    private void OnGameing()
    {
        MapControl.Instance.OnGameing();
        PlayerInfo.getInstance.OnGameStart();
        PlayerControl.Instance.OnStartGame();
    }

    private void OnGameEnd()
    {
        PlayerControl.Instance.GameEnd();
        MapControl.Instance.OnGameEnd();
        UIManager.getInstance.Close<MainUI>();
        UIManager.getInstance.Open<GameResultUI>();
        // IsComplete is set by LevelItem when it runs out of points while still playing; an End
        // reached another way, such as PlayerInfo.OnDie, does not advance the level.
        if (MapControl.Instance.CurrLevel.IsComplete)
        {
            PlayerInfo.getInstance.LevelComplete();
        }
    }

    private void CheckFingerGuide()
    {
        if (PlayerPrefsTools.GetData("IsShowGuideAnimation", false))
        {
            CheckFingerGuideTask = TaskManager.CreateTask(YieldCheckFingerGuide());
            CheckFingerGuideTask.Start();
        }
    }

    IEnumerator YieldCheckFingerGuide()
    {
        yield return new WaitForSeconds(GameConfig.CheckFingerGuideTime);
        StartCheckFingerGuide();
    }

    void StartCheckFingerGuide()
    {
        IsCheckFingerGuide = true;
        EventManager.Call(EventNames.ShowFingerGuide,true);
    }
}

/*
 * Drives the player inside the shared booted game. Dragging turns the gun within limits, the
 * player holds at a target while enemies stand before the next one, and pause or quit stores the
 * offline time. Tests that start play set the game back to Ready afterwards.
 */
using UnityEngine;
using Xunit;

[Collection("booted game")]
public class PlayerTests
{
    private readonly BootedGame game;

    public PlayerTests(BootedGame game)
    {
        this.game = game;
    }

    [Fact]
    public void ADragTurnsTheGunNoFurtherThanItsLimits()
    {
        PlayerControl player = PlayerControl.Instance;
        GameManager.Instance.ChangeState(GameState.Gameing);
        try
        {
            Input.TouchDown(new Vector2(540, 960));
            game.Wait(0.02f);
            Input.TouchMove(new Vector2(540 + 100, 960));
            game.Wait(0.02f);
            // A 100-pixel drag to the right turns the gun 2 degrees about y.
            Assert.Equal(new Vector3(0, 2, 0), player.WeaponControl.transform.localEulerAngles);
            Input.TouchMove(new Vector2(540 + 5000, 960 + 5000));
            game.Wait(0.02f);
            // A huge drag is held to 30 degrees about y and -10 about x, which Euler angles give
            // as 350.
            Assert.Equal(new Vector3(360 - 10, 30, 0), player.WeaponControl.transform.localEulerAngles);
            Input.TouchUp();
            game.Wait(0.02f);
        }
        finally
        {
            // The shots are put away, so they can't hit the enemies of the level that Ready builds.
            foreach (Bullet bullet in Object.FindObjectsOfType(typeof(Bullet)))
            {
                PoolManager.Despawn(bullet.gameObject);
            }
            GameManager.Instance.ChangeState(GameState.Ready);
        }
    }

    [Fact]
    public void ThePlayerWaitsForTheEnemiesBeforeATurnedTarget()
    {
        PlayerControl player = PlayerControl.Instance;
        // Point0's second target turned to face -x: its enemies at x 0 stand within 3 of it along
        // that facing, so the player stays on the first target.
        LevelPointItem point = MapControl.Instance.CurrLevel.GetComponentInChildren<LevelPointItem>();
        point.listPoint[1].eulerAngles = new Vector3(0, 270, 0);
        GameManager.Instance.ChangeState(GameState.Gameing);
        try
        {
            game.Wait(1f);
            Assert.Equal(point.listPoint[0].position, player.transform.position);
        }
        finally
        {
            GameManager.Instance.ChangeState(GameState.Ready);
        }
    }

    [Fact]
    public void PauseAndQuitSaveTheOffLineTime()
    {
        // The saved time is set to "0" first, so an equal value below must come from the pause
        // message.
        PlayerPrefs.SetString("OffLineTimeKey", "0");
        Player.SendToAll("OnApplicationPause", true);
        Assert.Equal(GameTool.GetTime(), GameApp.OffLineTime);
        PlayerPrefs.SetString("OffLineTimeKey", "0");
        // The quit message saves it the same way.
        Player.SendToAll("OnApplicationQuit");
        Assert.Equal(GameTool.GetTime(), GameApp.OffLineTime);
    }
}

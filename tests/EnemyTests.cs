using UnityEngine;
using Xunit;

[Collection("booted game")]
public class EnemyTests
{
    private readonly BootedGame game;

    public EnemyTests(BootedGame game)
    {
        this.game = game;
    }

    [Fact]
    public void AHitEnemyFallsThenRunsAgainAfterFallTime()
    {
        ObsItem obs = PoolManager.Spawn<ObsItem>("ObsItem1", "Prefab/Game/Obs/", Vector3.zero);
        try
        {
            // Far from the level, so only the bullet below reaches it.
            obs.Init(new Vector3(-20, 0, -20), true);
            obs.OnGameStart();
            game.Wait(1.6f);
            Assert.Equal(ObsState.Move, obs.ObsState);
            Assert.True(obs.NavMeshAgent.enabled);

            Bullet bullet = PoolManager.Spawn<Bullet>("Bullet", "Prefab/Game/", obs.transform.position + new Vector3(1.5f, 1, 0));
            bullet.Init(Vector3.left);
            game.Wait(0.1f);
            Assert.Equal(ObsState.Trigger, obs.ObsState);
            Assert.False(obs.NavMeshAgent.enabled);
            game.Wait(obs.FallTime);
            Assert.Equal(ObsState.Move, obs.ObsState);
        }
        finally
        {
            // Dying clears its move switch; it and the bullet go back to their pools within 2 s.
            obs.OnDie(false);
            game.Wait(2.1f);
        }
    }
}

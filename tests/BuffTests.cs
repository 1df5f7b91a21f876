using System.Globalization;
using UnityEngine;
using Xunit;

[Collection("booted game")]
public class BuffTests
{
    private readonly BootedGame game;

    public BuffTests(BootedGame game)
    {
        this.game = game;
    }

    /// <summary>
    /// DataModule/BuffDataTemp: 1 Repel, 2 over 0.5 s; 2 StrongRepel, covers 1, 4 over 1 s after
    /// 0.3 s; 3 SlowDown.
    /// </summary>
    [Fact]
    public void RepelPushesLeftThenEndsAndCoverListsReplace()
    {
        BuffManager buffs = BuffManager.getInstance;
        // The data's numbers are read in the invariant culture, also under a French system.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        try
        {
            buffs.ReadBuffTemp(null);
            game.Wait(0.2f);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        GameObject carrierObj = new GameObject("Carrier");
        ActorBuff carrier = carrierObj.AddComponent<ActorBuff>();
        try
        {
            buffs.AddBuff(carrier, 1);
            game.Wait(0.2f);
            float x = carrier.transform.position.x;
            Assert.InRange(x, -1.9f, -0.1f);
            // The same template again is ignored, so the push still ends at 2.
            buffs.AddBuff(carrier, 1);
            game.Wait(0.6f);
            Assert.Equal(-2f, carrier.transform.position.x, 3);

            // The ended buff was removed, so the template can be added again (here by type).
            buffs.AddBuff(carrier, BuffType.Repel);
            game.Wait(0.2f);
            x = carrier.transform.position.x;
            Assert.InRange(x, -3.9f, -2.1f);
            // StrongRepel removes the running Repel: nothing moves during its delay.
            buffs.AddBuff(carrier, 2);
            game.Wait(0.2f);
            Assert.Equal(x, carrier.transform.position.x, 4);
            game.Wait(1.6f);
            Assert.Equal(x - 4, carrier.transform.position.x, 3);
            Assert.Equal(0f, carrier.transform.position.y);
        }
        finally
        {
            Object.Destroy(carrierObj);
            game.Wait(0.02f);
        }
    }
}

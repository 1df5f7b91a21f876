using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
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

    [Fact]
    public void ALoopBuffFiresOncePerIntervalAndEachBuffHasItsOwnId()
    {
        BuffManager buffs = BuffManager.getInstance;
        // A Loop Repel, 2 over 1 s of its own calls, one call each 0.1 s; the data has none.
        var templates = (Dictionary<int, BuffTemp>)typeof(BuffManager).GetField("dicTemp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(buffs);
        templates[9] = new BuffTemp("9,LoopRepel,1,1,,0,1,0.1,2");
        GameObject carrierObj = new GameObject("Carrier");
        ActorBuff carrier = carrierObj.AddComponent<ActorBuff>();
        try
        {
            buffs.AddBuff(carrier, 9);
            game.Wait(0.6f);
            Assert.InRange(carrier.transform.position.x, -0.3f, -0.1f);

            // Ids taken within one clock tick are still each their own.
            HashSet<long> ids = new HashSet<long>();
            for (int i = 0; i < 1000; i++)
            {
                ids.Add(buffs.CreateBuffDataId());
            }
            Assert.Equal(1000, ids.Count);
        }
        finally
        {
            templates.Remove(9);
            Object.Destroy(carrierObj);
            game.Wait(0.02f);
        }
    }
}

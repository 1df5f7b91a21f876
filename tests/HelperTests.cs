/*
 * Checks the game's helper components inside the shared booted game: the gold icon's flight and
 * pooling, closing all views but named ones, the log and vibrate switches, coroutine tasks and
 * several UI effects. Time moves only through Wait, which runs whole frames, after which
 * transforms, sprites, material values or console output are read. Changed switches and the
 * console are put back, and created objects are destroyed in finally blocks.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[Collection("booted game")]
public class HelperTests
{
    private readonly BootedGame game;

    public HelperTests(BootedGame game)
    {
        this.game = game;
    }

    [Fact]
    public void GoldFliesUpFromThePoolAndCloseAllKeepsTheNamedViews()
    {
        MainUI main = UIManager.getInstance.GetView<MainUI>();
        Assert.True(main.gameObject.activeSelf);
        Transform camera = Camera.main.transform;
        CameraFollow follow = camera.GetComponent<CameraFollow>();
        // The boot has already placed the camera at its target plus offset, and the gold is then
        // put 5 units ahead of it.
        Assert.Equal(follow.Target.position + follow.posOff, camera.position);
        GameObject gold = new GameObject("Gold");
        gold.transform.position = camera.position + camera.forward * 5;
        try
        {
            main.ShowTweenGold(gold.transform);
            // The icon is a clone of the TweenGold prefab placed under MainUI, hence the "(Clone)"
            // name.
            Image icon = main.transform.Find("TweenGold(Clone)").GetComponent<Image>();
            Assert.Equal("U_zhujiemian_011", icon.sprite.name);
            float y = icon.transform.localPosition.y;
            game.Wait(1.4f);
            Assert.InRange(icon.transform.localPosition.y, y + 1, 1500);
            game.Wait(0.2f);
            Assert.False(icon.gameObject.activeSelf);
            // By 1.6 s the icon is inactive and parented under the pool's root, so it has gone
            // back to the pool.
            Assert.Equal("PoolItemRoot", icon.transform.parent.name);

            // The next one is the same icon, back from the pool.
            main.ShowTweenGold(gold.transform);
            Assert.True(icon.gameObject.activeSelf);
            // Taken from the pool again, the same Image is active and back under MainUI at once,
            // before any frame runs.
            Assert.Same(main.transform, icon.transform.parent);
            game.Wait(1.6f);
            Assert.False(icon.gameObject.activeSelf);
        }
        finally
        {
            Object.Destroy(gold);
        }

        SettingUI setting = UIManager.getInstance.Open<SettingUI>();
        bool closed = false;
        setting.CloseCallBack = () => closed = true;
        // CloseAll skips the views it is given by name, here MainUI, and closing SettingUI runs
        // its CloseCallBack.
        UIManager.getInstance.CloseAll("MainUI");
        Assert.False(setting.gameObject.activeSelf);
        Assert.True(closed);
        Assert.True(main.gameObject.activeSelf);
    }

    /// <summary>
    /// Yields null count times, so the coroutine lasts that many frames; int.MaxValue keeps it
    /// going until it is stopped.
    /// </summary>
    private static IEnumerator Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            yield return null;
        }
    }

    [Fact]
    public void SwitchesAndTasksPassOnWhatTheyShould()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        bool log = DebugTools.IsOpenLog;
        bool vibrate = SoundManager.getInstance.IsVibrate;
        Console.SetOut(output);
        try
        {
            DebugTools.IsOpenLog = false;
            DebugTools.Log("hidden");
            DebugTools.Log("hidden", DebugType.Error);
            DebugTools.IsOpenLog = true;
            DebugTools.Log("shown");
            DebugTools.Log("shown", DebugType.Error);
            SoundManager.getInstance.IsVibrate = false;
            SoundManager.getInstance.Vibrate();
            SoundManager.getInstance.IsVibrate = true;
            SoundManager.getInstance.Vibrate();
        }
        finally
        {
            Console.SetOut(console);
            DebugTools.IsOpenLog = log;
            SoundManager.getInstance.IsVibrate = vibrate;
        }
        // Only the three outputs made while their switch was on remain, and the error log gets the
        // "Error: " prefix.
        Assert.Equal(new[] { "shown", "Error: shown", "[device] vibrate" }, output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));

        bool? ended = null;
        bool? stopped = null;
        // No start call is made: the test relies on the Task running as soon as it is built, and
        // it reports false once its 3 frames run out.
        Task done = new Task(Frames(3));
        done.Finished += manual => ended = manual;
        Task endless = new Task(Frames(int.MaxValue));
        endless.Finished += manual => stopped = manual;
        game.Wait(0.2f);
        Assert.False(ended);
        Assert.Null(stopped);
        endless.Stop();
        game.Wait(0.04f);
        // After Stop and a short wait, Finished has been raised with true, marking a manual stop.
        Assert.True(stopped);
    }

    [Fact]
    public void EffectsDoWhatTheirCodeSays()
    {
        GameObject item = Resources.Load<GameObject>("Prefab/UI/Item/TweenGold");
        GameObject bar = Object.Instantiate(item);
        ((RectTransform)bar.transform).sizeDelta = new Vector2(200, 100);
        // The light is a second TweenGold clone, 50 by 50, placed inside the 200 by 100 bar and
        // raised 10.
        RectTransform light = (RectTransform)Object.Instantiate(item, bar.transform).transform;
        light.sizeDelta = new Vector2(50, 50);
        light.anchoredPosition = new Vector2(0, 10);
        FlowLight flow = light.gameObject.AddComponent<FlowLight>();
        flow.speed = 2;
        flow.delay = 0.3f;

        GameObject coin = new GameObject("Coin");
        GoldAnimation jump = coin.AddComponent<GoldAnimation>();
        jump.count = 1;
        jump.flyDuration = 0.5f;
        jump.MoveXMin = jump.MoveXMax = 10;
        GameObject arrived = null;
        Vector3 target = new Vector3(5, 300, 0);
        // Setting MoveXMin and MoveXMax both to 10 leaves no random spread in the sideways move;
        // the callback records which object arrives.
        jump.StartMove(target, go => arrived = go);

        GameObject shine = new GameObject("Shine");
        MeshRenderer mesh = shine.AddComponent<MeshRenderer>();
        GolderShan shan = shine.AddComponent<GolderShan>();
        shan.shanValueMax = 0.71f;

        GameObject view = new GameObject("View");
        Canvas canvas = view.AddComponent<Canvas>();
        canvas.sortingOrder = 100;
        GameObject panel = Child(view, "Panel");
        CanvasOrderInView panelOrder = panel.AddComponent<CanvasOrderInView>();
        panelOrder.canvas = canvas;
        panelOrder.orderInView = 3;
        GameObject effect = Child(view, "Effect");
        ParticleSystem[] particles = { Child(effect, "A").AddComponent<ParticleSystem>(), Child(effect, "B").AddComponent<ParticleSystem>() };
        EffectOrderInView effectOrder = effect.AddComponent<EffectOrderInView>();
        effectOrder.canvas = canvas;
        effectOrder.orderInView = 5;
        GameObject label = Child(view, "Label");
        label.AddComponent<LanguageText>().languageId = 7;
        label.GetComponent<Text>().text = "Play";
        GameObject plain = Child(view, "Plain");
        plain.AddComponent<LanguageText>();
        plain.GetComponent<Text>().text = "Play";
        try
        {
            foreach (Transform child in new[] { particles[0].transform, particles[1].transform, panel.transform, effect.transform, label.transform, plain.transform })
            {
                // The children are enabled only now, after their fields are set, so the sorting
                // and text checks below hold before any frame runs.
                child.gameObject.SetActive(true);
            }
            // Order in view is added to the canvas's order: 100 + 3 = 103 for the panel, and 100 +
            // 5 = 105 for each particle renderer.
            Assert.Equal(103, panel.GetComponent<Canvas>().sortingOrder);
            Assert.All(particles, p => Assert.Equal(105, p.GetComponent<Renderer>().sortingOrder));
            // Label, with language id 7, ends up with empty text, while Plain keeps "Play" under
            // the default id.
            Assert.Equal("", label.GetComponent<Text>().text);
            Assert.Equal("Play", plain.GetComponent<Text>().text);

            // First frame: the light starts off the bar's left edge and moves 2 sweeps a second.
            game.Wait(0.02f);
            // At 0.02 s a frame, -115 is 10 past -125, which is half the bar (100) plus half the
            // light (25) left of centre; a 250-unit sweep twice a second moves 10 a frame.
            Assert.Equal(-115f, light.anchoredPosition.x, 3);
            Assert.Equal(10f, light.anchoredPosition.y);
            Assert.True(panel.GetComponent<Canvas>().overrideSorting);
            game.Wait(0.08f);
            // _Size stays 0 until IsGolden is switched on.
            Assert.Equal(0f, mesh.material.GetFloat("_Size"));
            shan.IsGolden = true;

            // The coin's first bounce peaks at its height after half its jump time.
            game.Wait(0.14f);
            Assert.InRange(coin.transform.localPosition.y, 99, 100.01);
            Assert.Equal(2.4f, Math.Abs(coin.transform.localPosition.x), 3);

            // The shine rises from 0.3 to 0.71 and turns back at 0.02 a frame.
            game.Wait(0.36f);
            // This is 25 frames after IsGolden: 20 steps of 0.02 take 0.3 to 0.70, the 21st stops
            // at 0.71, and 4 steps back give 0.63.
            Assert.Equal(0.63f, mesh.material.GetFloat("_Size"), 3);
            shan.IsGolden = false;
            game.Wait(0.1f);
            // With IsGolden off, _Size stays where it was.
            Assert.Equal(0.63f, mesh.material.GetFloat("_Size"), 3);
            // The light reached 125, the mirror of its start, at 0.5 s and now sits out its 0.3 s
            // delay there; by 1 s a new sweep has begun from the left.
            Assert.Equal(125f, light.anchoredPosition.x, 3);

            game.Wait(0.3f);
            Assert.True(light.anchoredPosition.x < 0);
            game.Wait(0.7f);
            Assert.Same(coin, arrived);
            Assert.Equal(target, coin.transform.position);

            canvas.sortingOrder = 200;
            panel.SetActive(false);
            panel.SetActive(true);
            // Turning the panel off and on again applies the new canvas order, 200 + 3.
            Assert.Equal(203, panel.GetComponent<Canvas>().sortingOrder);
        }
        finally
        {
            Object.Destroy(bar);
            Object.Destroy(coin);
            Object.Destroy(shine);
            Object.Destroy(view);
            game.Wait(0.02f);
        }
    }

    /// <summary>
    /// An inactive child, so its scripts' fields can be set before they are enabled.
    /// </summary>
    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.SetActive(false);
        child.transform.SetParent(parent.transform);
        return child;
    }
}

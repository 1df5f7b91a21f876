using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, as the Unity editor would hold them: the boot scene with GameApp and the
/// main scene with the player and its camera.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Build index 0: GameApp with its UI root, UI camera and font text, both roots kept across
    /// scenes.
    /// </summary>
    public static void BuildBoot()
    {
        GameObject uiRoot = new GameObject("UIRoot");
        GameObject uiCamera = new GameObject("UICamera");
        Camera camera = uiCamera.AddComponent<Camera>();
        GameObject fontObj = new GameObject("FontText");
        fontObj.transform.SetParent(uiRoot.transform);
        Text fontText = fontObj.AddComponent<Text>();
        fontText.font = new Font("Arial");

        GameObject appObj = new GameObject("GameApp");
        appObj.SetActive(false);
        GameApp app = appObj.AddComponent<GameApp>();
        app.UIRoot = uiRoot.transform;
        app.UICamera = camera;
        app.fontText = fontText;
        app.ListDontDestroyObj.Add(uiRoot);
        app.ListDontDestroyObj.Add(uiCamera);
        appObj.SetActive(true);
    }

    /// <summary>
    /// Build index 1: the player with its gun point and turn limits, and the main camera following
    /// it.
    /// </summary>
    public static void BuildMain()
    {
        GameObject cameraObj = new GameObject("Main Camera");
        cameraObj.SetActive(false);
        cameraObj.tag = "MainCamera";
        Camera camera = cameraObj.AddComponent<Camera>();
        CameraFollow follow = cameraObj.AddComponent<CameraFollow>();
        follow.posOff = new Vector3(0, 1.6f, -0.5f);

        GameObject playerObj = new GameObject("Player");
        playerObj.SetActive(false);
        GameObject gunPoint = new GameObject("GunPoint");
        gunPoint.transform.SetParent(playerObj.transform);
        gunPoint.transform.localPosition = new Vector3(0, 1.2f, 0.3f);
        PlayerControl player = playerObj.AddComponent<PlayerControl>();
        player._camera = camera;
        player.GunPoint = gunPoint.transform;
        player.GunRotationSpeed = 1f;
        player.MaxGunRotation = new Vector2(10, 30);
        player.MinGunRotation = new Vector2(-10, -30);
        follow.Target = playerObj.transform;
        playerObj.SetActive(true);
        cameraObj.SetActive(true);
    }
}

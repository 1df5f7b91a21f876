/*
 * Singleton that owns the current level object. In the Ready state it clears and destroys any
 * previous level, loads the level prefab named from the current level data, instantiates it under
 * itself, loads its JSON and recolors the shared scene materials. In the Gameing state it starts
 * the level.
 */
using UnityEngine;

public class MapControl : SingletonMono<MapControl>
{
    private LevelItem currLevel;
    public LevelItem CurrLevel { get => currLevel; private set => currLevel = value; }

    Material[] sceneMaterial;

    private void Init()
    {
        //加载章节
        if (CurrLevel != null)
        {
            CurrLevel.ClearAll();
            Destroy(CurrLevel.gameObject);
        }
        int id = PlayerInfo.CurrLevelDataItem.GetLevelPrefabID;
        string levelName = "Lvl" + id;
        CurrLevel = ResourcesManager.Load<LevelItem>(levelName, GameConfig.LevelPath);
        CurrLevel = Instantiate(CurrLevel,transform);
        CurrLevel.transform.InitTrans();
        CurrLevel.LoadLevel(id);
        InitMaterial();
    }

    private void InitMaterial()
    {
        if (sceneMaterial == null)
        {
            // The five materials are loaded once and reused, and their order matches the per-slot
            // colors in each DicSceneColor entry.
            sceneMaterial = new Material[5];
            sceneMaterial[0] = ResourcesManager.Load<Material>("PingTai", GameConfig.MaterialPath);
            sceneMaterial[1] = ResourcesManager.Load<Material>("QiaoBian", GameConfig.MaterialPath);
            sceneMaterial[2] = ResourcesManager.Load<Material>("QiaoZhong", GameConfig.MaterialPath);
            sceneMaterial[3] = ResourcesManager.Load<Material>("Scenes01", GameConfig.MaterialPath);
            sceneMaterial[4] = ResourcesManager.Load<Material>("Scenes02", GameConfig.MaterialPath);
        }

        // Integer Random.Range excludes the upper bound, so keys run from 1 to the dictionary's
        // count; with 3 entries it picks 1, 2 or 3.
        int index = UnityEngine.Random.Range(1, GameConfig.DicSceneColor.Count + 1);
        for (int i = 0; i < sceneMaterial.Length; i++)
        {
            sceneMaterial[i].color = GameConfig.DicSceneColor[index][i];
        }
    }

    public void OnGameReady()
    {
        Init();
    }

    public void OnGameing()
    {
        CurrLevel.GameStart();
    }

    public void OnGameEnd()
    {
        
    }
}

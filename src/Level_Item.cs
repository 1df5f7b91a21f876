namespace LocalModels.Bean
{
    /// <summary>
    /// One row of the level table: the level, its group of five and its level prefab.
    /// </summary>
    [System.Serializable]
    public class Level_Item
    {
        public int ID;
        public int Group;
        public int PrefabId;
    }
}

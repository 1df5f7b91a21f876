namespace LocalModels.Bean
{
    /// <summary>
    /// One row of the weapon table: its gun prefab, how it unlocks and its fire interval.
    /// </summary>
    [System.Serializable]
    public class Weapon_Item
    {
        public int ID;
        public string PrefabName;
        public int UnlockType;
        public int UnlockValue;
        public float Insert;
    }
}

using LocalModels.Bean;

namespace LocalModels
{
    /// <summary>
    /// Gives one model per data table; each model reads its table on first use.
    /// </summary>
    public class LocalModelManager
    {
        private LocalModel<Level_Item> level_ItemModel = new LocalModel<Level_Item>();
        private LocalModel<Weapon_Item> weapon_ItemModel = new LocalModel<Weapon_Item>();

        public LocalModel<Level_Item> GetLevel_ItemModelInstance()
        {
            return level_ItemModel;
        }

        public LocalModel<Weapon_Item> GetWeapon_ItemModelInstance()
        {
            return weapon_ItemModel;
        }
    }
}

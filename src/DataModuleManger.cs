/*
 * Holds one data module per name and lets any caller fetch a module by its type.
 * RegisterDataModule must run before any lookup: it creates localModelManager first, because the
 * module constructors read it, and then registers the modules.
 */
using System.Collections.Generic;

public class DataModuleManger : SingleBase<DataModuleManger>
{
    public static LocalModels.LocalModelManager localModelManager;

    private Dictionary<string, DataModuleBase> dmDic = new Dictionary<string, DataModuleBase>();


    public void RegisterDataModule()
    {
        localModelManager = new LocalModels.LocalModelManager();
        Register(new LevelDataModule());
        Register(new WeaponDataModule());

    }

    void Register(DataModuleBase dataModule)
    {
        // Registering a second module under the same name unregisters the old one before replacing
        // it.
        if (dmDic.ContainsKey(dataModule.GetName()) && dmDic[dataModule.GetName()] != null)
        {
            dmDic[dataModule.GetName()].OnUnregister();
        }
        dmDic[dataModule.GetName()] = dataModule;
        dataModule.OnRegister();
    }

    public void Unregister(DataModuleBase dm)
    {
        if (dmDic.ContainsKey(dm.GetName()))
        {
            if (dmDic[dm.GetName()] != null)
            {
                dmDic[dm.GetName()].OnUnregister();
            }
            dmDic.Remove(dm.GetName());
        }
    }

    public void ClearAll()
    {
        foreach (var item in dmDic)
        {
            if (item.Value != null)
            {
                item.Value.OnUnregister();
            }
        }
        dmDic.Clear();
    }

    public static T GetDataModule<T>() where T : DataModuleBase
    {
        // The key is typeof(T).ToString(), which matches GetName's default, so a module that
        // overrides GetName is found only if its name equals this string; otherwise null is
        // returned.
        string key = typeof(T).ToString();
        if (DataModuleManger.getInstance.dmDic.ContainsKey(key))
        {
            return DataModuleManger.getInstance.dmDic[key] as T;
        }
        return null;
    }
}

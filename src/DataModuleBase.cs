/// <summary>
/// Base for data modules, keyed by their type name, with hooks for register and unregister.
/// </summary>
public class DataModuleBase
{
    public virtual string GetName()
    {
        return GetType().ToString();
    }

    public virtual void OnRegister()
    {
    }

    public virtual void OnUnregister()
    {
    }
}

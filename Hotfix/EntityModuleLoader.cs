/// <summary>
/// Static helpers that attach, find and destroy module components on an entity's GameObject.
/// AddModule calls Init so target is set before the module is returned. RemoveModule's Destroy
/// triggers OnRemove through OnDestroy at the end of the frame, so GetModule can still return the
/// module until then.
/// </summary>
public class EntityModuleLoader
{
    public static TModule AddModule<TEntity, TModule>(TEntity entity) where TEntity : EntityBase where TModule : EntityModuleBase<TEntity>
    {
        TModule module = entity.gameObject.AddComponent<TModule>();
        module.Init(entity);
        return module;
    }

    public static void RemoveModule<TEntity, TModule>(TEntity entity) where TEntity : EntityBase where TModule : EntityModuleBase<TEntity>
    {
        UnityEngine.Object.Destroy(entity.GetComponent<TModule>());
    }

    public static TModule GetModule<TEntity, TModule>(TEntity entity) where TEntity : EntityBase where TModule : EntityModuleBase<TEntity>
    {
        return entity.GetComponent<TModule>();
    }
}

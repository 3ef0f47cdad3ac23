using UnityEngine;

/// <summary>
/// An item lying on the map: its picture (the item's static picture id) and name label; clicking
/// it offers it through EntityInteractionPanel like other entities.
/// </summary>
public class ItemEntity : EntityBase
{
    private ItemEntityData m_Data;
    private RenderSystem renderSys;

    public ItemEntityData data
    {
        get { return m_Data; }
        set
        {
            m_Data = value;
            renderSys?.LoadSprite(m_Data.animationDataID);
            m_worldUI?.SetName(m_Data.name);
        }
    }

    public override void Init()
    {
        base.Init();
        renderSys = AddSystem<RenderSystem>();
    }

    public void OpenOcclusionShowEffect()
    {
        renderSys?.OpenOcclusionShowEffect();
    }

    public override string GetDescription()
    {
        return m_Data.name;
    }

    public override Color GetDescriptionColor()
    {
        return Color.white;
    }

    public override void OnDespawned()
    {
        base.OnDespawned();
        renderSys = null;
        m_Data = default;
    }
}

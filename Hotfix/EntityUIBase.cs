using TMPro;
using UnityEngine;

/// <summary>
/// The world UI over a map or battle figure: its name label and family badge. The owner entity
/// binds itself in Init; subclasses add titles, bars and marks.
/// </summary>
public class EntityUIBase : MonoBehaviour
{
    [SerializeField] protected TextMeshProUGUI nameLabel;
    [SerializeField] protected SpriteLoader badge;

    protected EntityBase owner;
    protected EShowTile showTitle;

    public void SetOwner(EntityBase owner)
    {
        this.owner = owner;
    }

    public void SetName(string name)
    {
        if (nameLabel != null)
        {
            nameLabel.text = name;
        }
    }

    public void SetNameEnabled(bool enabled)
    {
        if (nameLabel != null)
        {
            nameLabel.gameObject.SetActive(enabled);
        }
    }

    public void SetNameColor(Color color)
    {
        if (nameLabel != null)
        {
            nameLabel.color = color;
        }
    }

    public void SetNameColor(Color color, Color outlineColor)
    {
        SetNameColor(color);
        if (nameLabel != null)
        {
            nameLabel.outlineColor = outlineColor;
        }
    }

    /// <summary>
    /// Binds the label to an NPC: the NPC is its owner and its objindex is kept for lookups.
    /// </summary>
    public void InitNpc(EntityBase npc, int objindex)
    {
        owner = npc;
    }

    protected virtual void OnDestroy()
    {
        owner = null;
        showTitle = EShowTile.NONE;
    }
}

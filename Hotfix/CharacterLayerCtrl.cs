/*
 * Keeps a character's extra display layers, which are sibling objects named after ECharacterLayer
 * values, in front of or behind the character. The constructor gathers existing siblings, hides
 * them, and sizes an array holding one slot per signed layer position with the character in the
 * centre. GetDisplayer fetches or creates a layer object and then calls UpdateDisplayerSort, which
 * records the layer's slot. In 2D mode, order comes from small z offsets; otherwise it comes from
 * sibling index among the parent's children.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色层级管理控制
/// </summary>
internal class CharacterLayerCtrl
{
    /// <summary>
    /// 2D显示时，层级的距离差，如果不满足刚好显示特效光，尝试修改这个值
    /// </summary>
    private const float LayerDistance = 0.001f;

    private Dictionary<ECharacterLayer, GameObject> dicAllDisplayers;
    /// <summary>
    /// Slot indexOffset holds the character, and slot indexOffset+p holds the layer at signed
    /// position p, so layers behind (negative p) sit at lower indices.
    /// </summary>
    private Transform[] aryAllDisplayers;
    /// <summary>
    /// 数组偏移索引量
    /// </summary>
    private int indexOffset;
    private ERenderMode renderModel;
    private Transform parentTransform;

    public CharacterLayerCtrl(GameObject characterGameObject, ERenderMode renderModel)
    {
        this.renderModel = renderModel;
        this.parentTransform = characterGameObject.transform.parent;
        this.dicAllDisplayers = new Dictionary<ECharacterLayer, GameObject>();
        this.dicAllDisplayers.Add(ECharacterLayer.Character, characterGameObject);
        Array layerArys = Enum.GetValues(typeof(ECharacterLayer));
        foreach (ECharacterLayer layer in layerArys)
        {
            if (layer != ECharacterLayer.Character)
            {
                Transform result = this.parentTransform.Find(layer.ToString());
                if (result != null)
                {
                    result.gameObject.SetActive(false);
                    this.dicAllDisplayers.Add(layer, result.gameObject);
                }
            }
        }

        int arySize = layerArys.Length;
        this.indexOffset = arySize - 1;
        // With N enum values, indexOffset is N-1 and the array has 2N-1 slots. For example, N=4
        // gives offset 3 and 7 slots, covering positions -3..3.
        arySize = (this.indexOffset * 2) + 1;
        
        this.aryAllDisplayers = new Transform[arySize];
        this.aryAllDisplayers[this.indexOffset] = characterGameObject.transform;
        characterGameObject.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Lookup order is the cached entry (reactivated), then a child of the parent with the layer's
    /// name, then a new object. A new object gets a SpriteRenderer in 2D, or otherwise an
    /// ImagePopulateModify that takes raycasts only for the Ride layer. Every path finishes by
    /// sorting.
    /// </summary>
    public GameObject GetDisplayer(ECharacterLayer layer, ECharacterLayerDirection direction)
    {
        GameObject result;
        if (this.dicAllDisplayers.TryGetValue(layer, out result))
        {
            result.SetActive(true);
        }
        else
        {
            string name = layer.ToString();
            if (this.parentTransform != null)
            {
                var t = this.parentTransform.Find(name);
                if (t != null)
                {
                    result = t.gameObject;
                }
            }

            if (result == null)
            {
                if (this.renderModel == ERenderMode.Render2D)
                {
                    result = new GameObject(name, typeof(SpriteRenderer));
                }
                else
                {
                    result = new GameObject(name);
                    result.AddComponent<ImagePopulateModify>().raycastTarget = layer == ECharacterLayer.Ride;
                }
                result.transform.SetParent(this.parentTransform, false);
            }
            this.dicAllDisplayers.Add(layer, result);
        }

        this.UpdateDisplayerSort(layer, direction);
        return result;
    }

    /// <summary>
    /// Logs an error and returns if the layer was never created. The signed position is the layer's
    /// enum value times the direction value. Both mirror slots are cleared first, so a layer that
    /// switches sides leaves no stale entry.
    /// </summary>
    public void UpdateDisplayerSort(ECharacterLayer layer, ECharacterLayerDirection direction)
    {
        GameObject characterBG;
        if (!this.dicAllDisplayers.TryGetValue(layer, out characterBG))
        {
            Debug.LogError("还没有：" + layer.ToString() + "层显示对象，请先创建后再来调用此方法！");
            return;
        }
        ECharacterLayer layerIndex = layer;
        int dir = (int)direction;
        int index = (int)layerIndex + this.indexOffset;
        //进行清理数组
        this.aryAllDisplayers[index] = null;
        index = -(int)layerIndex + this.indexOffset;
        this.aryAllDisplayers[index] = null;

        int pos = (int)layerIndex * dir;
        index = pos + this.indexOffset;
        var characterBGTrans = characterBG.transform;
        this.aryAllDisplayers[index] = characterBGTrans;
        if (this.renderModel == ERenderMode.Render2D)
        {
            // Each position step moves z by LayerDistance, e.g. position 2 gives z = -0.002 and
            // position -2 gives z = 0.002.
            characterBGTrans.localPosition = new Vector3(0f, 0f, -pos * LayerDistance);
            return;
        }

        characterBGTrans.localPosition = Vector3.zero;
        //寻找前面最近的
        bool findFront = false;
        // Moves the object to just before the nearest occupied higher slot, or failing that, just
        // after the nearest lower one. The sibling index only changes when the object sits on the
        // wrong side of that neighbour.
        var selfSiblingIndex = characterBGTrans.GetSiblingIndex();
        for (int i = index + 1, max = this.aryAllDisplayers.Length; i < max; i++) 
        {
            var info = this.aryAllDisplayers[i];
            if (info != null)
            {
                var siblingIndex = info.GetSiblingIndex();
                if (selfSiblingIndex > siblingIndex)
                {
                    characterBGTrans.SetSiblingIndex(info.GetSiblingIndex());
				}
                findFront = true;
                break;
            }
        }

        //没有找到前面最近的，则寻找后面最近的
        if (!findFront)
        {
            for (int i = index - 1; i >= 0; i--)
            {
                var info = this.aryAllDisplayers[i];
                if (info != null)
                {
                    var siblingIndex = info.GetSiblingIndex();
                    if (selfSiblingIndex < siblingIndex)
                    {
                        characterBGTrans.SetSiblingIndex(info.GetSiblingIndex() + 1);
                    }
                    findFront = true;
                    break;
                }
            }
        }
    }

    public void Destroy()
    {
        // Safe to call twice: the nulled dictionary makes later calls return early.
        if (this.dicAllDisplayers == null)
            return;

        this.dicAllDisplayers = null;
        this.aryAllDisplayers = null;
        this.parentTransform = null;
    }
}

/*
 * Lists a role's banked pets and its carried pets as two columns of buttons cloned from one hidden
 * template. Each button sends a personal bank message with "取宠物" or "存宠物" and the pet's source
 * index. RoleManager bank events redraw both columns through Refresh. Buttons are pooled per
 * column and reused across refreshes; surplus buttons are hidden, not destroyed. The role is the
 * uid passed to Open, or the selected player when that uid is empty.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using cfg;

/// <summary>
/// The pets the character keeps in its bank ("更新宠物") beside the ones it carries: a stored pet is taken out and a carried one stored with a click.
/// </summary>
public class PetStoragePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petstoragepanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public GameObject m_Obj_Stored;
    public GameObject m_Obj_Carried;
    public CustomButton m_Btn_Pet;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as Button;
        m_Btn_Close = objs[1] as CustomButton;
        m_Obj_Stored = objs[2] as GameObject;
        m_Obj_Carried = objs[3] as GameObject;
        m_Btn_Pet = objs[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Obj_Stored = null;
        m_Obj_Carried = null;
        m_Btn_Pet = null;
    }

    private string m_Uid;
    private readonly List<CustomButton> m_Stored = new List<CustomButton>();
    private readonly List<CustomButton> m_Carried = new List<CustomButton>();

    public PetStoragePanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(string uid, Proto_SC_Bank info)
    {
        m_Uid = string.IsNullOrEmpty(uid) ? PlayerDataHolder.SelectPlayerUid : uid;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        // The template itself stays hidden; Fill clones it and activates only the clones it uses.
        m_Btn_Pet.gameObject.SetActive(false);
        // Only BANK_MESSAGE and ACCOUNT_BANK events matter here, and their payload is ignored
        // because Refresh rereads everything from RoleManager and PlayerDataHolder.
        TrustEventHandle(RoleManager.Instance.OnEvent.Add((type, obj) =>
        {
            if (type == ROLE_TYPE_EVENT.BANK_MESSAGE || type == ROLE_TYPE_EVENT.ACCOUNT_BANK) Refresh();
        }));
        Refresh();
    }

    protected override void OnDestroy()
    {
        m_Stored.Clear();
        m_Carried.Clear();
        RoleManager.Instance.OpenBankFromPet = false;
    }

    private void Refresh()
    {
        var data = RoleManager.Instance.GetBankDataByUid(m_Uid);
        Proto_SC_Bank bank;
        // Each entry pairs a display name with the pet's index in its source list, and that index
        // is what the button sends. For example, carried pets A (useFlag 1), B (0) and C (1) give
        // rows A and C with indexes 0 and 2.
        var stored = new List<(string, int)>();
        // With no bank data, or no "更新宠物" entry, the stored column ends up empty and all of its
        // buttons are hidden.
        if (data != null && data.TryGetValue("更新宠物", out bank))
        {
            for (int i = 0; i < bank.Pets.Count; i++) stored.Add((bank.Pets[i].Name, i));
        }
        var carried = new List<(string, int)>();
        var pets = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        // Testing pets in the loop condition makes a null list give zero carried rows. Null
        // entries and pets whose useFlag is not 1 are skipped.
        for (int i = 0; pets != null && i < pets.Count; i++)
        {
            if (pets[i] != null && pets[i].useFlag == 1) carried.Add((pets[i].data.Name, i));
        }
        Fill(m_Stored, m_Obj_Stored.transform, stored, "取宠物");
        Fill(m_Carried, m_Obj_Carried.transform, carried, "存宠物");
    }

    private void Fill(List<CustomButton> buttons, Transform parent, List<(string name, int index)> pets, string type)
    {
        for (int i = 0; i < pets.Count; i++)
        {
            // The pool grows only when a list is longer than any seen before, so clones are
            // created once and then reused.
            if (i >= buttons.Count)
            {
                buttons.Add(GameObject.Instantiate(m_Btn_Pet.gameObject, parent).GetComponent<CustomButton>());
            }
            // Copied to a local so each listener captures its own index rather than the shared
            // loop variable i.
            int index = pets[i].index;
            buttons[i].gameObject.SetActive(true);
            buttons[i].GetComponentInChildren<TextMeshProUGUI>().text = pets[i].name;
            // The button may be reused from an earlier refresh, so its old listener is cleared;
            // otherwise one click would also send the previous pet's index.
            buttons[i].onClick.RemoveAllListeners();
            buttons[i].onClick.AddListener(() => RoleManager.Instance.SendBankMessage(BANK_TYPE.PERSONAL_BANK, m_Uid, type, index));
        }
        for (int i = pets.Count; i < buttons.Count; i++)
        {
            buttons[i].gameObject.SetActive(false);
        }
    }
}

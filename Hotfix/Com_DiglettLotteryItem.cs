/*
 * One pet entry in the lottery panel. It shows the pet's model, name, race and four elemental
 * attribute values, all read from the enemy base config, plus a state text that holds either the
 * winner or a not-yet-drawn label. A UICharacterEntity drives the model; OnInit creates it from
 * the pet animator's displayer and OnClear destroys it, so it lives only between
 * InitGeneralObjects and ClearGeneralObjects. Clicking the info button opens the pet template for
 * the last pet id passed to SetData.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using cfg;

public class Com_DiglettLotteryItem : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_diglettlotteryitem.prefab";
	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_Name;
	public CustomButton m_Btn_ShowPetInfo;
	public Com_PetAnimator m_Com_PetAnimator;
	public Image m_Img_PetFire;
	public TextMeshProUGUI m_Txt_PetFireNum;
	public Image m_Img_PetLand;
	public TextMeshProUGUI m_Txt_PetLandNum;
	public Image m_Img_PetWater;
	public TextMeshProUGUI m_Txt_PetWaterNum;
	public Image m_Img_PetWind;
	public TextMeshProUGUI m_Txt_PetWindNum;
	public Com_Race m_Com_Race;
	public TextMeshProUGUI m_Txt_State;
	private UICharacterEntity mCharacterEntity;
	private int petId;
	private void OnInit()
	{
		m_Btn_ShowPetInfo.onClick.AddListener(OnClickShowPet);
		this.mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
	}

	private void OnClear()
	{
		this.mCharacterEntity.Destroy();
		this.mCharacterEntity = null;
	}

	public string GetResPath()
	{
		return RESPATH;
	}
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (tempCollector != null)
		{
			InitGeneralObjects(tempCollector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Txt_Name = objs[0] as TextMeshProUGUI;
		m_Btn_ShowPetInfo = objs[1] as CustomButton;
		// The nested components are built from their own ExportUI entries and are cleared again in
		// ClearGeneralObjects.
		this.m_Com_PetAnimator = new Com_PetAnimator();
		this.m_Com_PetAnimator.InitGeneralObjects((objs[2] as ExportUI));
		m_Img_PetFire = objs[3] as Image;
		m_Txt_PetFireNum = objs[4] as TextMeshProUGUI;
		m_Img_PetLand = objs[5] as Image;
		m_Txt_PetLandNum = objs[6] as TextMeshProUGUI;
		m_Img_PetWater = objs[7] as Image;
		m_Txt_PetWaterNum = objs[8] as TextMeshProUGUI;
		m_Img_PetWind = objs[9] as Image;
		m_Txt_PetWindNum = objs[10] as TextMeshProUGUI;
		this.m_Com_Race = new Com_Race();
		this.m_Com_Race.InitGeneralObjects((objs[11] as ExportUI));
		m_Txt_State = objs[12] as TextMeshProUGUI;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		// OnClear runs first, so the character entity is destroyed before the pet animator it was
		// built from is cleared.
		OnClear();
		this.collector = null;
		m_Txt_Name = null;
		m_Btn_ShowPetInfo = null;
		this.m_Com_PetAnimator.ClearGeneralObjects();
		this.m_Com_PetAnimator = null;
		m_Img_PetFire = null;
		m_Txt_PetFireNum = null;
		m_Img_PetLand = null;
		m_Txt_PetLandNum = null;
		m_Img_PetWater = null;
		m_Txt_PetWaterNum = null;
		m_Img_PetWind = null;
		m_Txt_PetWindNum = null;
		this.m_Com_Race.ClearGeneralObjects();
		this.m_Com_Race = null;
		m_Txt_State = null;
	}

	public void SetData(Award_s award)
	{
		// petId is stored even when the config lookup fails; in that case the name, model, race
		// and attributes keep their earlier values.
		petId = award.Id;
		var pet = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(award.Id);
		if (pet != null)
		{
			mCharacterEntity.SetData(pet.ETIMGNUMBER);
			m_Txt_Name.text = pet.ETNAME;
			m_Com_Race.SetData(pet.ETTRIBE);
			SetPetAttr(pet.ETFIREAT, pet.ETEARTHAT, pet.ETWATERAT, pet.ETWINDAT);
		}
	}

	public void SetWinner(string winner)
	{
		m_Txt_State.text = winner;
	}

	public void WaitOpen()
	{
		m_Txt_State.text = "未开奖";
	}

	private void SetPetAttr(int fire, int land, int water, int wind)
	{
		// Values are stored in tenths: 125 shows as 12.5.
		if (fire > 0)
		{
			m_Txt_PetFireNum.text = $"{fire / 10.0f}";
		}

		if (land > 0)
		{
			m_Txt_PetLandNum.text = $"{land / 10.0f}";
		}

		if (water > 0)
		{
			m_Txt_PetWaterNum.text = $"{water / 10.0f}";
		}

		if (wind > 0)
		{
			m_Txt_PetWindNum.text = $"{wind / 10.0f}";
		}

		// A zero or negative value hides that element's icon and leaves its text as it was.
		m_Img_PetFire.gameObject.SetActive(fire > 0);
		m_Img_PetLand.gameObject.SetActive(land > 0);
		m_Img_PetWater.gameObject.SetActive(water > 0);
		m_Img_PetWind.gameObject.SetActive(wind > 0);
	}

	private void OnClickShowPet()
	{
		Manager<PetManager>.Instance.ShowPetTemplate(petId);
	}
}

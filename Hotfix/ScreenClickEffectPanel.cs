/*
 * Plays one particle effect at the position of each click on a CustomButton or CustomToggle.
 * OnShow caches the ParticleSystem, raises its renderers' sorting order by the canvas order, and
 * subscribes playEffect to both static click events. OnDestroy removes those subscriptions.
 */
#pragma warning disable 1591

using Mellatix.ShortVideo;
using Moli;
using UnityEngine;
using UnityEngine.Events;

#region UI挂件控制脚本
//屏幕点击特效
public partial class ScreenClickEffectPanel : UIPanel, IUIGeneral
{
	public const string RESPATH = @"assets/res/prefabs/ui/panels/screenclickeffectpanel.prefab";
	public string GetResPath() 
	{
		return RESPATH;
	}

	public ReferenceCollector collector;
	public Transform m_ScreenClickEffect;

	public void InitGeneralObjects(GameObject collectorObj) 
	{ 
		var collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector != null) { InitGeneralObjects(collector); }
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_ScreenClickEffect = objs[0] as Transform;
	}

	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_ScreenClickEffect = null;
	}
}
#endregion

public partial class ScreenClickEffectPanel : UIPanel
{
		
	private ParticleSystem clickEffPa;
	public ScreenClickEffectPanel() : base(EUILayer.Null, EUIRepelType.None, EUIRepelType.Default, 0)
	{

	}

	protected override void OnShow()
	{
		clickEffPa = m_ScreenClickEffect.GetComponent<ParticleSystem>();
		// Renderer orders are offset by the canvas order so the particles sort relative to this
		// panel. Example: a canvas at 500 and a renderer at 2 give 502.
		var canvas = collector.GetComponent<Canvas>();
		if (canvas != null)
		{
			var sort = canvas.sortingOrder;
			var renders = m_ScreenClickEffect.GetComponentsInChildren<Renderer>();
			for (int i = 0, max = renders.Length; i < max; i++)
			{
				renders[i].sortingOrder = renders[i].sortingOrder + sort;
			}
		}

		// Removing before adding keeps exactly one subscription if OnShow runs again.
		CustomButton.OnClickEffect -= playEffect;
		CustomToggle.OnClickEffect -= playEffect;
		CustomButton.OnClickEffect += playEffect;
		CustomToggle.OnClickEffect += playEffect;

	}

	void playEffect(Vector3 worldPos)
	{
		// Clear(true) drops live particles, including those of child systems, so each click
		// restarts the effect at the new spot.
		clickEffPa.Clear(true);
		m_ScreenClickEffect.localPosition = UIManager.WorldToUIPostion(worldPos);
		clickEffPa.Play(true);


	}

	protected override void OnDestroy()
	{
		clickEffPa = null;
		// The events are static and would keep calling this panel after it is gone.
		CustomButton.OnClickEffect -= playEffect;
		CustomToggle.OnClickEffect -= playEffect;
	}
}
#pragma warning restore 1591

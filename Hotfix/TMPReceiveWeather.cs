/*
 * Keeps a TextMeshPro text's WeatherColor in step with the WeatherSystem sky color: it applies the
 * color in Awake, updates it on each weather change, and on destroy drops the subscription and
 * restores white.
 */
using Hotfix.Core;
using TMPro;
using UnityEngine;

[RequireComponent(typeof(TMP_Text))]
public class TMPReceiveWeather : MonoBehaviour
{
    private TMP_Text txt;
    private MEventHandle weatherChangeHandle;
    
	public void Awake()
	{
		txt = gameObject.GetComponent<TMP_Text>();
		txt.WeatherColor = Manager<WeatherSystem>.Instance.SkyColor;
        weatherChangeHandle = Manager<WeatherSystem>.Instance.OnWeatherChange.Add(onWeatherChange);
	}

    private void onWeatherChange()
    {
        txt.WeatherColor = Manager<WeatherSystem>.Instance.SkyColor;
    }

    private void OnDestroy()
    {
        weatherChangeHandle.Destroy();
        weatherChangeHandle = null;
        txt.WeatherColor = Color.white;
        txt = null;
    }
}

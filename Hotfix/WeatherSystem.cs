using Hotfix.Core;
using UnityEngine;

/// <summary>
/// The map's weather: the time of day it shows (in minutes) and its sky colour, which texts that
/// follow the weather take (TMPReceiveWeather). Closed during battles: the sky is plain white then.
/// </summary>
public class WeatherSystem : Manager<WeatherSystem>
{
    public bool IsOpen { get; private set; } = true;
    public Color SkyColor => IsOpen ? m_SkyColor : Color.white;
    public MEvent OnWeatherChange;

    private Color m_SkyColor = Color.white;

    protected override void OnInit()
    {
        OnWeatherChange = MEvent.Create();
    }

    public void SetWeatherState(int time, Color skyColor)
    {
        m_SkyColor = skyColor;
        OnWeatherChange.Dispatch();
    }

    public void OpenWeather()
    {
        IsOpen = true;
        OnWeatherChange.Dispatch();
    }

    public void CloseWeather()
    {
        IsOpen = false;
        OnWeatherChange.Dispatch();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        OnWeatherChange.Destroy();
        OnWeatherChange = null;
    }
}

/// <summary>
/// A component that shows its text in the current language and follows language changes.
/// </summary>
public interface ILocalizationComponent
{
    void OnLanguageChanged(LanguageType type);
}

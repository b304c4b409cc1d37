/// <summary>
/// Language picked by ChangeLanguage's switch button.
/// </summary>
public enum GameLanguage
{
    Chinese,
    English,
}

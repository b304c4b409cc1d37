/// <summary>
/// Which setting UpdateUILanguageEvent reports as changed.
/// </summary>
public enum OpenCloseSettign
{
    Sound,
    Music,
    UILanguage,
}

/// <summary>
/// Reward that UI_GameOver grants when the pending ad finishes.
/// </summary>
public enum AdEnum
{
    None,
    AddCoin,
    AddHint,
}

/// <summary>
/// Command carried by EventFightInfo.
/// </summary>
public enum EnumFightCMD
{
    PlayEggAnimation,
}

/// <summary>
/// How a level shows its path: odd and even cells, first and second half, or all at once flashing.
/// </summary>
public enum PathShowEnum
{
    SingleOrDouble,
    OneHalf,
    Flash,
}

/// <summary>
/// Class with no members, so it holds no state or behavior.
/// </summary>
internal class EmptyMarker
{
}

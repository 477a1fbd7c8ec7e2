/// <summary>
/// Axis an ObjectCustom moves along; no values are named yet.
/// </summary>
public enum Direction
{
}

/// <summary>
/// Which transform property an ObjectCustom drives; no values are named yet.
/// </summary>
public enum TransformProperty
{
}

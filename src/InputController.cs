/// <summary>
/// Throttle input of the in-level controls; nothing reads a member of it yet.
/// </summary>
public class InputController
{
}

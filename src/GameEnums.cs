/// <summary>
/// PlayerPrefs keys of the saved progress.
/// </summary>
public class GameEnums
{
	public const string Totalscore = "Totalscore";
	public const string TotalUnlockedLevs = "TotalUnlockedLevs";
	public const string Totalflights = "Totalflights";
}

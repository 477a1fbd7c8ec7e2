/// <summary>
/// Game state shared between the scenes: the finished level's score and coins, the saved total,
/// the chosen level and plane, and whether the menu is reached from a level page.
/// </summary>
public class MenuPage
{
	public static int lvlscore;
	public static int totalscore;
	public static int currentLevel;
	public static int lvlcoins;
	public static int planenumber;
	public static bool fromlvlpage;
}

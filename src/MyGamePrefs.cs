/// <summary>
/// PlayerPrefs key names of the game.
/// </summary>
public class MyGamePrefs
{
    /// <summary>
    /// Written once the first game has been played.
    /// </summary>
    public static string Is_NewGame = "Is_NewGame";
}

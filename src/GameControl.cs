/// <summary>
/// Shared game state kept in static fields, so every script reads and writes the same values
/// directly and they survive scene loads without references between objects. MainMenu reads and
/// changes flags such as first, soundon, scoreon, tutorial, tutwait and gcison, and the pickup
/// triggers set regenerate and rocket.
/// </summary>
[System.Serializable]
public class GameControl: UnityEngine.MonoBehaviour
{
    /// <summary>
    /// MainMenu.Awake clears this the first time it runs, so the white fade-in plays once per
    /// process.
    /// </summary>
    public static int first = 1;
    public static float PlayerX;
    public static float PlayerY;
    public static int goose;
    public static int[] mess = new[] { 1, 1, 1, 1, 1, 1 };
    public static int col;
    public static int tutorial = 1;
    public static int[] archiv = new int[18];
    public static float meters;
    public static int regenerate;
    public static int rocket;
    public static int rounds;
    /// <summary>
    /// MainMenu treats 1 as on; toggling multiplies by -1, and the value is stored under the
    /// "Sound" pref.
    /// </summary>
    public static int soundon;
    public static int scoreon;
    public static float tutwait;
    public static int specials;
    public static int onefish = 1;
    public static int deadfish;
    public static int[] chicks = new int[6];
    public static int lastchick = -1;
    public static int samechick;
    public static int tips;
    public static int score;
    public static int[] reachedmeters = new int[36];
    public static int[] reachedspecials = new int[36];
    public static int pausemode;
    public static int wasplayed;
    public static int localplayer;
    public static int gcison;
}

// The state that the scenes share.
public class GameConstants
{
    public static bool Iswin, Isfail, Iswater, IsControl, IsHome;
    public static int currentModeNumber, currentLevelNumber, EnemyCount, TotalEnemy, adid;
}

// Stand-in for NLeaderboard (the platform leaderboard): tells the score it would report.
public class NLeaderboard
{
    public static readonly NLeaderboard Instance = new NLeaderboard();

    public void reportScoreNormal(int score)
    {
        UnityEngine.Engine.Tell("leaderboard: score " + score + " reported");
    }
}

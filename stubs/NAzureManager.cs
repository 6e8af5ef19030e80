// Stand-in for NAzureManager (the online score server): signed in, every score send succeeds.
public class NAzureManager
{
    public static readonly NAzureManager Instance = new NAzureManager();

    public bool isLogin = true;

    public void UpdateScore(int level, int highScore, System.Action<bool> onDone)
    {
        UnityEngine.Engine.Tell("score server: level " + level + ", high score " + highScore + " sent");
        if (onDone != null)
        {
            onDone(true);
        }
    }
}

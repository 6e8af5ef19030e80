// Stand-in for NNewGame (cross-promotion of the studio's other games): tells the promotion it would show.
public class NNewGame
{
    public static readonly NNewGame Instance = new NNewGame();

    public void Show()
    {
        UnityEngine.Engine.Tell("new game: promotion of another game shown");
    }
}

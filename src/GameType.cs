namespace YatzyXNA
{
    // Different types of game. Used to select which game type the player wants to play.
    public enum GameType { Yatzy, PointYatzy }
}

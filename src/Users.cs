namespace Multiplayer
{
    /// <summary>
    /// The real user's score.
    /// </summary>
    public static class Users
    {
        public static int ScoreRealUser;
    }
}

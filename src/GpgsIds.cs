/// <summary>
/// Groups string constants for two leaderboard IDs and two achievement IDs, so callers refer to
/// them by field name instead of literals.
/// </summary>
public static class GpgsIds
{
    public const string leaderboard_fastes_win_time = "YOUR_LEADERBOARD_FASTEST_WIN_TIME_ID";
    public const string achievement_first_play = "YOUR_ACHIEVEMENT_FIRST_PLAY_ID";
    public const string leaderboard_high_score = "YOUR_LEADERBOARD_HIGH_SCORE_ID";
    public const string achievement_first_win = "YOUR_ACHIEVEMENT_FIRST_WIN_ID";
}

/// <summary>
/// Holds achievement and leaderboard identifiers as compile-time string constants, with one named
/// field per level achievement and one for the best-score leaderboard.
/// </summary>
public static class GPGSIds
{
    public const string achievement_level_1 = "ACHIEVEMENT_LEVEL_1_ID";
    public const string achievement_level_2 = "ACHIEVEMENT_LEVEL_2_ID";
    public const string achievement_level_3 = "ACHIEVEMENT_LEVEL_3_ID";
    public const string achievement_level_4 = "ACHIEVEMENT_LEVEL_4_ID";
    public const string achievement_level_5 = "ACHIEVEMENT_LEVEL_5_ID";
    public const string leaderboard_best_score = "LEADERBOARD_BEST_SCORE_ID";
}

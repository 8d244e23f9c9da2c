/// <summary>
/// Holds compile-time string constants naming five assassin-tier achievements and one kills
/// leaderboard, grouped in a static class with no instances.
/// </summary>
public static class LeaderResources
{
    public const string achievement_expert_assassin = "ACHIEVEMENT_EXPERT_ASSASSIN_ID";
    public const string achievement_moderate_assassin = "ACHIEVEMENT_MODERATE_ASSASSIN_ID";
    public const string achievement_master_assassin = "ACHIEVEMENT_MASTER_ASSASSIN_ID";
    public const string achievement_beginner_assassin = "ACHIEVEMENT_BEGINNER_ASSASSIN_ID";
    public const string achievement_advanced_assasssin = "ACHIEVEMENT_ADVANCED_ASSASSIN_ID";

    /// <summary>
    /// Being const, this value is copied into code that references it, which must be rebuilt after
    /// any change.
    /// </summary>
    public const string leaderboard_most_kills = "LEADERBOARD_MOST_KILLS_ID";
}

/// <summary>
/// Holds the string identifiers for one leaderboard and five score achievements as compile-time
/// constants, so callers can refer to them by name instead of repeating the literals.
/// </summary>
public static class GPIDConstants
{
    public const string leaderboard_most_points = "YOUR_LEADERBOARD_ID_MOST_POINTS";

    public const string achievement_hit_100 = "YOUR_ACHIEVEMENT_ID_HIT_100"; 
    public const string achievement_hit_50 = "YOUR_ACHIEVEMENT_ID_HIT_50"; 
    public const string achievement_hit_75 = "YOUR_ACHIEVEMENT_ID_HIT_75"; 
    public const string achievement_hit_25 = "YOUR_ACHIEVEMENT_ID_HIT_25";
    public const string achievement_hit_300 = "YOUR_ACHIEVEMENT_ID_HIT_300"; 
}

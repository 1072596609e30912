/// <summary>
/// Holds compile-time string identifiers for one leaderboard and a set of achievements, covering
/// smashed-egg counts, beaten levels, launched disasters and the use of the wardrobe and skip-level
/// features. None of this code reads them. Each member is a const, so the C# compiler copies its
/// value into every assembly that references it. Changing a value therefore takes effect only after
/// those callers are rebuilt. Each field name must be kept exactly as written, because callers
/// reach the values by those names.
/// </summary>
public static class Constants
{

    public const string leaderboard_smashed_eggs = "LEADERBOARD_ID_SMASHED_EGGS";

    public const string achievement_beat_level_10 = "ACHIEVEMENT_ID_BEAT_LEVEL_10";

    public const string achievement_launch_landslide = "ACHIEVEMENT_ID_LAUNCH_LANDSLIDE";

    public const string achievement_smash_2000_eggs = "ACHIEVEMENT_ID_SMASH_2000_EGGS";

    public const string achievement_smash_1000_eggs = "ACHIEVEMENT_ID_SMASH_1000_EGGS";

    public const string achievement_smash_10_eggs = "ACHIEVEMENT_ID_SMASH_10_EGGS";

    public const string achievement_launch_flood = "ACHIEVEMENT_ID_LAUNCH_FLOOD";

    public const string achievement_beat_level_50 = "ACHIEVEMENT_ID_BEAT_LEVEL_50";

    public const string achievement_use_skip_level = "ACHIEVEMENT_ID_USE_SKIP_LEVEL";

    public const string achievement_launch_epidemic = "ACHIEVEMENT_ID_LAUNCH_EPIDEMIC";

    public const string achievement_smash_5000_eggs = "ACHIEVEMENT_ID_SMASH_5000_EGGS";

    public const string achievement_launch_swarm = "ACHIEVEMENT_ID_LAUNCH_SWARM";

    public const string achievement_beat_level_30 = "ACHIEVEMENT_ID_BEAT_LEVEL_30";

    public const string achievement_smash_10000_eggs = "ACHIEVEMENT_ID_SMASH_10000_EGGS";

    public const string achievement_beat_level_100 = "ACHIEVEMENT_ID_BEAT_LEVEL_100";

    public const string achievement_smash_50_egs = "ACHIEVEMENT_ID_SMASH_50_EGGS";

    public const string achievement_use_wardrobe = "ACHIEVEMENT_ID_USE_WARDROBE";

    public const string achievement_smash_100_eggs = "ACHIEVEMENT_ID_SMASH_100_EGGS";

    public const string achievement_smash_500_eggs = "ACHIEVEMENT_ID_SMASH_500_EGGS";

    public const string achievement_launch_wind = "ACHIEVEMENT_ID_LAUNCH_WIND";
}

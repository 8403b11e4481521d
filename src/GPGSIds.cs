/// <summary>
/// Achievement and leaderboard ids of the game in Play Games. The Play Console ids are not known
/// here, so each constant holds its own name.
/// </summary>
public static class GPGSIds
{
	/// <summary>
	/// Twelve level achievements follow, one for each of levels 1 to 6 in easy and in difficult,
	/// paired by level.
	/// </summary>
	public const string achievement_level_1_easy = "achievement_level_1_easy";
	public const string achievement_level_1_difficult = "achievement_level_1_difficult";
	public const string achievement_level_2_easy = "achievement_level_2_easy";
	public const string achievement_level_2_difficult = "achievement_level_2_difficult";
	public const string achievement_level_3_easy = "achievement_level_3_easy";
	public const string achievement_level_3_difficult = "achievement_level_3_difficult";
	public const string achievement_level_4_easy = "achievement_level_4_easy";
	public const string achievement_level_4_difficult = "achievement_level_4_difficult";
	public const string achievement_level_5_easy = "achievement_level_5_easy";
	public const string achievement_level_5_difficult = "achievement_level_5_difficult";
	public const string achievement_level_6_easy = "achievement_level_6_easy";
	public const string achievement_level_6_difficult = "achievement_level_6_difficult";
	/// <summary>
	/// Training mode score achievements at 10, 50 and 100 points; the three competition ones below
	/// use the same steps.
	/// </summary>
	public const string achievement_training_mode_10_points = "achievement_training_mode_10_points";
	public const string achievement_training_mode_50_points = "achievement_training_mode_50_points";
	public const string achievement_training_mode_100_points = "achievement_training_mode_100_points";
	public const string achievement_competition_mode_10_points = "achievement_competition_mode_10_points";
	public const string achievement_competition_mode_50_points = "achievement_competition_mode_50_points";
	public const string achievement_competition_mode_100_points = "achievement_competition_mode_100_points";
	/// <summary>
	/// The only leaderboard id here. Since each value equals its name, the lists that
	/// PlayGamesPlatform prints show these names as written.
	/// </summary>
	public const string leaderboard_penalties = "leaderboard_penalties";
}

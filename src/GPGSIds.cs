/*
 * Holds the string identifiers of the game's achievements and leaderboards as compile-time
 * constants. The achievement names encode a threshold and a mode. Points-scored achievements cover
 * classic (5, 10, 15, 25, 50, 75, 110), hard (15, 25, 35, 50) and expert (15, 25, 35, 50).
 * Seconds-survived achievements cover timer (20, 30, 45, 60). There are four leaderboards:
 * classic, hard, expert and timer. The declarations are not in any sorted order. Because these are
 * const, each value is copied into every assembly that uses it, so changing one means rebuilding
 * those callers too.
 */
using System;
/// <summary>
/// Ids of achievements and leaderboards defined in the games
/// Play Developer Console.
/// </summary>
public static class GPGSIds
{
/// <summary>
/// Name suffix after the double underscore is the game mode; the number is the score threshold.
/// </summary>
public const string achievement_15_points_scored__classic = "ACHIEVEMENT_ID_15_POINTS_CLASSIC";
public const string achievement_50_points_scored__classic = "ACHIEVEMENT_ID_50_POINTS_CLASSIC";
public const string achievement_50_points_scored__hard = "ACHIEVEMENT_ID_50_POINTS_HARD";
public const string leaderboard_expert = "LEADERBOARD_ID_EXPERT";
public const string achievement_35_points_scored__expert = "ACHIEVEMENT_ID_35_POINTS_EXPERT";
/// <summary>
/// Timer-mode achievements count seconds survived rather than points.
/// </summary>
public const string achievement_30_sec_survived__timer = "ACHIEVEMENT_ID_30_SEC_TIMER";
public const string achievement_15_points_scored__hard = "ACHIEVEMENT_ID_15_POINTS_HARD";
public const string achievement_75_points_scored__classic = "ACHIEVEMENT_ID_75_POINTS_CLASSIC";
public const string leaderboard_classic = "LEADERBOARD_ID_CLASSIC";
public const string achievement_15_points_scored__expert = "ACHIEVEMENT_ID_15_POINTS_EXPERT";
public const string achievement_25_points_scored__hard = "ACHIEVEMENT_ID_25_POINTS_HARD";
public const string achievement_25_points_scored__expert = "ACHIEVEMENT_ID_25_POINTS_EXPERT";
public const string leaderboard_timer = "LEADERBOARD_ID_TIMER";
public const string achievement_45_sec_survived__timer = "ACHIEVEMENT_ID_45_SEC_TIMER";
public const string achievement_25_points_scored__classic = "ACHIEVEMENT_ID_25_POINTS_CLASSIC";
public const string achievement_35_points_scored__hard = "ACHIEVEMENT_ID_35_POINTS_HARD";
public const string achievement_10_points_scored__classic = "ACHIEVEMENT_ID_10_POINTS_CLASSIC";
public const string achievement_110_points_scored__classic = "ACHIEVEMENT_ID_110_POINTS_CLASSIC";
public const string achievement_60_sec_survived__timer = "ACHIEVEMENT_ID_60_SEC_TIMER";
public const string achievement_5_points_scored__classic = "ACHIEVEMENT_ID_5_POINTS_CLASSIC";
public const string leaderboard_hard = "LEADERBOARD_ID_HARD";
public const string achievement_50_points_scored__expert = "ACHIEVEMENT_ID_50_POINTS_EXPERT";
public const string achievement_20_sec_survived__timer = "ACHIEVEMENT_ID_20_SEC_TIMER";
}

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Interface Stats_LoadPlayerStatsResult.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
    {
/// <summary>
/// Gets the player stats.
/// </summary>
/// <returns>The player stats.</returns>
Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
    }
}

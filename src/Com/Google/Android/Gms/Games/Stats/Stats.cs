namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Interface Stats.
    /// </summary>
    public interface Stats
    {

/// <summary>
/// Loads the player stats.
/// </summary>
/// <returns>The player stats.</returns>
/// <param name="arg_GoogleApiClient_1">Argument google API client 1.</param>
/// <param name="arg_bool_2">If set to <c>true</c> arg_bool_2.</param>
Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
}

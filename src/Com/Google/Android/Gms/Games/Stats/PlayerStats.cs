namespace Com.Google.Android.Gms.Games.Stats
{
/// <summary>
/// Interface PlayerStats.
/// </summary>
public interface PlayerStats
{

    /// <summary>
    /// Gets the average session length.
    /// </summary>
    /// <returns>The average session length.</returns>
    float getAverageSessionLength ();
    
    /// <summary>
    /// Gets the churn probability.
    /// </summary>
    /// <returns>The churn probability.</returns>
    float getChurnProbability ();
    
    /// <summary>
    /// Gets the days since last played.
    /// </summary>
    /// <returns>The days since last played.</returns>
    int getDaysSinceLastPlayed ();
    
    /// <summary>
    /// Gets the number of purchases.
    /// </summary>
    /// <returns>The number of purchases.</returns>
    int getNumberOfPurchases ();
    
    /// <summary>
    /// Gets the number of sessions.
    /// </summary>
    /// <returns>The number of sessions.</returns>
    int getNumberOfSessions ();
    
    /// <summary>
    /// Gets the session percentile.
    /// </summary>
    /// <returns>The session percentile.</returns>
    float getSessionPercentile ();
    
    /// <summary>
    /// Gets the spend percentile.
    /// </summary>
    /// <returns>The spend percentile.</returns>
    float getSpendPercentile ();
    
    /// <summary>
    /// Gets the spend probability.
    /// </summary>
    /// <returns>The spend probability.</returns>
    float getSpendProbability ();
    
    /// <summary>
    /// Gets the high spender probability.
    /// </summary>
    /// <returns>The high spender probability.</returns>
    float getHighSpenderProbability ();
    
    /// <summary>
    /// Gets the total spend next28 days.
    /// </summary>
    /// <returns>The total spend next28 days.</returns>
    float getTotalSpendNext28Days ();
}
}

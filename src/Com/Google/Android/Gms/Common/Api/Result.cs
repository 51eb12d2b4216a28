namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Interface ResultCallback.
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {

        /// <summary>
        /// The result callback function.
        /// </summary>
        /// <param name="arg_Result_1">Argument 1.</param>
        void onResult(R arg_Result_1);
    }
    /// <summary>
    /// Interface Result.
    /// </summary>
    public interface Result
    {

/// <summary>
/// Gets the status.
/// </summary>
/// <returns>The status.</returns>
Com.Google.Android.Gms.Common.Api.Status getStatus();
    }
}

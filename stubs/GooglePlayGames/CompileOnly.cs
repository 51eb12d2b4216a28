// Stand-in for the Play Games plugin types that src/GooglePlayGames/IClientImpl.cs names:
// compile-only, names and nothing more.
namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
    }

    public enum CommonStatusCodes
    {
    }

    public enum Gravity
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }

    public class TokenClient
    {
    }
}

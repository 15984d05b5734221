/*
 * Declares the internal contracts a platform client supplies. These cover creating a token client
 * and a platform configuration, fetching player stats, and setting popup gravity through a native
 * API client pointer. The token client gathers email, auth code, ID token, scope and account
 * settings and exposes a FetchTokens call. A delegate type describes progress reports that carry
 * an id, a progress value and a completion callback.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        // Obtains a TokenClient used for fetching OAuth tokens.
        TokenClient CreateTokenClient(bool reset);

        PlatformConfiguration CreatePlatformConfiguration(
            PlayGamesClientConfiguration clientConfig);

        /// <summary>
        /// The outcome arrives through the callback as a status code paired with the stats object,
        /// not as a return value.
        /// </summary>
        void GetPlayerStats(
            IntPtr apiClientPtr,
            Action<CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);

        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }

    internal interface TokenClient
    {
        string GetEmail();

        string GetAuthCode();

        string GetIdToken();
        void GetAnotherServerAuthCode(bool reAuthenticateIfNeeded, Action<string> callback);

        void Signout();

        void SetRequestAuthCode(bool flag, bool forceRefresh);

        void SetRequestEmail(bool flag);

        void SetRequestIdToken(bool flag);

        void SetWebClientId(string webClientId);

        void SetAccountName(string accountName);

        void AddOauthScopes(string[] scopes);

        void SetHidePopups(bool flag);

        bool NeedsToRun();

        void FetchTokens(Action<int> callback);
    }

    internal delegate void ReportProgress(
        string id,
        double progress,
        System.Action<bool> callback);
}

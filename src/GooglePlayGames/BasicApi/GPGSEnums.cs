namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Describes the data source to load data from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>Use any data that's locally cached and in sync with the revision the server.
        /// If no data is cached, this will take some additional time to synchronize with the server.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>Only use data from the server</summary>
        ReadNetworkOnly,
    }

    /// <summary>
    /// Describes the gravity of popups to be forced by the trampoline Activity. This should be used
    /// only when it is known that such activity's orientation is fixed programatically in the
    /// AndroidManifest.
    /// These values correspond to the constants specified in android.view.Gravity
    /// </summary>
    public enum Gravity
    {
        /// <summary>
        /// Values must match the android.view.Gravity constants they are passed as, so they must
        /// not be renumbered.
        /// </summary>
        TOP = 48,

        BOTTOM = 80,

        LEFT = 3,

        RIGHT = 5,

        /// <summary>
        /// CENTER_HORIZONTAL is 1.
        /// </summary>
        CENTER_HORIZONTAL = 1
    }
}

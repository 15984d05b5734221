namespace BayatGames.SaveGameFree
{
    /// <summary>
    /// Path where to save the file.
    /// </summary>
    public enum SaveGamePath
    {

        /// <summary>
        /// Persistent data path.
        /// </summary>
        PersistentDataPath = 0,

        /// <summary>
        /// Data path.
        /// </summary>
        DataPath = 1

    }

}

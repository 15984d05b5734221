namespace BayatGames.SaveGameFree.Encoders
{
    /// <summary>
    /// Encoder or Decoder Interface.
    /// </summary>
    public interface ISaveGameEncoder
    {

        /// <summary>
        /// Encodes the specified string.
        /// </summary>
        /// <returns>The encoded string.</returns>
        /// <param name="input">Input string.</param>
        /// <param name="password">Password to encode the string.</param>
        string Encode(string input, string password);

        /// <summary>
        /// Decodes the specified string.
        /// </summary>
        /// <returns>The decoded string.</returns>
        /// <param name="input">Input string.</param>
        /// <param name="password">Password to decode the string.</param>
        string Decode(string input, string password);

    }
}

using System;
using System.IO;
using System.Text;

namespace BayatGames.SaveGameFree.Serializers
{
    /// <summary>
    /// Serializer interface.
    /// </summary>
    public interface ISaveGameSerializer
    {

        /// <summary>
        /// Serialize the specified object and stream.
        /// </summary>
        /// <returns>The serialized stream.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="obj">Object to serialize.</param>
        /// <param name="stream">Stream.</param>
        /// <param name="encoding">Encoding.</param>
        void Serialize<T>(T obj, Stream stream, Encoding encoding);

        /// <summary>
        /// Deserialize the specified stream.
        /// </summary>
        /// <returns>The deserialized object.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="stream">Stream.</param>
        /// <param name="encoding">Encoding.</param>
        T Deserialize<T>(Stream stream, Encoding encoding);

    }
}

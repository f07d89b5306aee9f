namespace Melmevan.FileIO
{
    /// <summary>
    /// The base class for all Ini parsers. This class provides all fields/properties needed by every specific parser.
    /// </summary>
    public class BaseConfigParser
    {
        /// <summary>
        /// Exposes the ConfigStoreReader passed to the constructor. The setter is private, so the
        /// reader cannot be swapped after construction.
        /// </summary>
        public ConfigStoreReader Reader { get; private set; }

        public BaseConfigParser(ConfigStoreReader reader)
        {
            Reader = reader;
        }
    }
}

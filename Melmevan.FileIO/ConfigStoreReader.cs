namespace Melmevan.FileIO
{
    /// <summary>
    /// The reader handed to every Ini parser (see <see cref="BaseConfigParser"/>); a parser keeps it
    /// for its whole life.
    /// </summary>
    public class ConfigStoreReader
    {
    }
}

using System.IO;

namespace Melmevan.FileIO
{
    public static class ConfigStoreFactory
    {
        /// <summary>
        /// Reads the given *.INI file into a ConfigStore
        /// </summary>
        public static ConfigStore ParseFiles(params string[] configFiles)
        {
            ConfigStore configStore = new ConfigStore();
            // The paths resolve against this assembly's folder, and includes are applied.
            configStore.Read(configFiles);
            return configStore;
        }

        /// <summary>
        /// Parses a *.INI string into a ConfigStore
        /// </summary>
        public static ConfigStore ParseText(string configString)
        {
            ConfigStore configStore = new ConfigStore();
            // Null or empty text gives an empty store instead of a parse.
            if (!string.IsNullOrEmpty(configString))
                configStore.Read(new StringReader(configString));
            return configStore;
        }
    }
}

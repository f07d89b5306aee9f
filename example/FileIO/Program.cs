using System;
using System.IO;
using System.Linq;

namespace Melmevan.FileIO.Example
{
    /// <summary>
    /// Reads the INI files named on the command line into one ConfigStore (later files override
    /// earlier ones, includes are followed) and prints its sections and options. After "--ram" it
    /// reads a RAM profile file and prints its non-zero words as "@address data" in hex.
    /// </summary>
    public static class Program
    {
        // every address a ushort can hold
        const int RamWordCount = 0x10000;

        public static int Main(string[] args)
        {
            int ram = Array.IndexOf(args, "--ram");
            if (args.Length == 0 || ram == args.Length - 1)
            {
                Console.Error.WriteLine("usage: Melmevan.FileIO.Example.exe [file.ini ...] [--ram profile.txt]");
                return 1;
            }
            try
            {
                string[] iniFiles = ram < 0 ? args : args.Take(ram).ToArray();
                if (iniFiles.Length > 0)
                {
                    // ConfigStore resolves relative paths against its own folder, so they are made
                    // absolute here.
                    ConfigStore store = ConfigStoreFactory.ParseFiles(iniFiles.Select(Path.GetFullPath).ToArray());
                    foreach (string section in store.GetSections())
                    {
                        Console.WriteLine("[{0}]", section);
                        foreach (string option in store.GetOptions(section))
                            Console.WriteLine("{0} = {1}", option, store.Get(section, option));
                    }
                }
                if (ram >= 0)
                {
                    ushort[] words = new ChipRamFileParser(RamWordCount).ReadRamProfileDataFromFile(args[ram + 1]);
                    for (int address = 0; address < words.Length; address++)
                    {
                        if (words[address] != 0)
                            Console.WriteLine("@{0:X4} {1:X4}", address, words[address]);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is FormatException)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            return 0;
        }
    }
}

/*
 * Reads a text memory image into a fixed-size array of 16-bit words. Each line whose first blank-
 * or tab-separated token starts with "@" gives a hex word address, and the next token is the hex
 * word stored there. Other lines are skipped and unset words stay zero.
 */
using System;
using System.Globalization;
using System.IO;

namespace Melmevan.FileIO
{
    public class ChipRamFileParser
    {
        private readonly int _ramWordCount;

        public ChipRamFileParser(int aRamWordCount)
        {
            _ramWordCount = aRamWordCount;
        }

        public ushort[] ReadRamProfileDataFromFile(string aFileName)
        {
            using (StreamReader streamReader = new StreamReader(aFileName))
            {
                return ReadRamProfileDataFromFile(streamReader);
            }
        }

        public ushort[] ReadRamProfileDataFromFile(StreamReader aStreamReader)
        {
            // Addresses at or beyond the constructor's word count throw inside the try, so they
            // surface as FormatException.
            ushort[] vRamProfile = new ushort[_ramWordCount];
            try
            {
                string inputFileLine;
                while ((inputFileLine = aStreamReader.ReadLine()) != null)
                {
                    //Commands(address and corresponding data words) are separated with blanks and are only read.
                    string[] vLineValues = inputFileLine.Split(new []{' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
                    if(vLineValues.Length > 0 && vLineValues[0].StartsWith("@"))
                    {
                        // For "@1A 00FF", address 0x1A is 26, so index 26 gets 0x00FF (255).
                        ushort vWordAddress = ushort.Parse(vLineValues[0].TrimStart('@'), NumberStyles.AllowHexSpecifier);
                        // A line with an address but no data token fails here. A repeated address
                        // overwrites the earlier value.
                        ushort vWordData = ushort.Parse(vLineValues[1], NumberStyles.AllowHexSpecifier);
                        vRamProfile[vWordAddress] = vWordData;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                throw new FormatException("Error reading in Ram data from file", ex);
            }
            return (vRamProfile);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Web;
using System.Data;
using Nini.Config;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Melmevan.FileIO
{
    /// <summary>
    /// Wraps a Nini IniConfigSource. Keys are case-insensitive, and values read through Get are
    /// trimmed and HTML-decoded.
    /// </summary>
    public class ConfigStore
    {
        readonly StringValueParser _parser;
        IniConfigSource _configSource;

        public IniConfigSource ConfigSource
        {
            get { return _configSource; }
        }        

        public ConfigStore()
        {
            // Clear must run before anything else, because every other member dereferences
            // _configSource.
            Clear();
            _parser = new StringValueParser();
        }

        /// <summary>
        /// Clears all data from the internal *.INI structure        
        /// </summary>
        public void Clear()
        {
            _configSource = new IniConfigSource();
            // Option lookups ignore case. Section names are matched exactly, so "[Main]" and "[main]"
            // are two sections.
            _configSource.CaseSensitive = false; // options are not case sensitive
        }

        /// <summary>
        /// Reads in the *.INI file from the execution assemby root directory.
        /// </summary>
        /// <param name="filePaths">The relatively addressed INI file path(s)</param>
        public void Read(params string[] filePaths)
        {
            // CodeBase is a URI, so it goes through Uri.LocalPath to get a file path. Relative
            // paths then resolve against the folder of this assembly, not the working directory.
            string myLocalDirectory = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            ReadFiles(filePaths, myLocalDirectory, false);
        }

        /// <summary>
        /// Reads the Ini from the given configuration folder
        /// </summary>
        /// <param name="directoryInfo">the configuration folder</param>
        /// <param name="filePaths">the (relatively addressed) INI file path(s)</param>
        public void Read(DirectoryInfo directoryInfo, params string[] filePaths)
        {
            ReadFiles(filePaths, directoryInfo.FullName, false);
        }

        public void Read(string filePath, DirectoryInfo directoryInfo)
        {
            ReadFiles(new[] { filePath }, directoryInfo.FullName, false);
        }

        /// <summary>
        /// Reads from the given reader
        /// </summary>
        /// <param name="reader">a text reader</param>
        public void Read(TextReader reader)
        {
            // Loading from a reader does not call HandleIncludes, so an [Includes] section in this
            // text is not followed.
            _configSource.Load(reader);
        }

        /// <summary>
        /// Reads from the given stream
        /// </summary>
        /// <param name="stream">the stream</param>
        public void Read(Stream stream)
        {
            _configSource.Load(stream);
        }

        /// <summary>
        /// Merges *.ini file(s) into the internal structure, e.g. to update a configuration.
        /// Same section/option-names will be overridden/updated, other ones will be added
        /// </summary>
        /// <param name="filePaths">The relatively addressed INI file path(s)</param>        
        public void Merge(params string[] filePaths)
        {
            string myLocalDirectory = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            // Passing merge=true keeps the existing content and skips include handling for these
            // files.
            ReadFiles(filePaths, myLocalDirectory, true);
        }

        /// <summary>
        /// expand all variables
        /// </summary>
        public void ExpandKeyValues()
        {
            _configSource.ExpandKeyValues();
        }

        /// <summary>
        /// Converts the current store into a .ini-string
        /// </summary>        
        public override string ToString()
        {
            // Nini's ToString and Save(TextWriter) leave a writer whose finalizer throws and ends the
            // process, so the text is written through Save(Stream). That forgets the file the source
            // was loaded from, which is handed back so that Save() still writes there.
            string savePath = _configSource.SavePath;
            var stream = new MemoryStream();
            _configSource.Save(stream);
            typeof(IniConfigSource).GetField("savePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_configSource, savePath);
            return System.Text.Encoding.UTF8.GetString(stream.ToArray());
        }
        /// <summary>
        /// Checks if 2 ConfigStores are the same
        /// </summary>        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            // Return true if the fields match:
            return Equals(obj as ConfigStore);
        }

        /// <summary>
        /// Checks if 2 ConfigStores are the same
        /// </summary>        
        public bool Equals(ConfigStore configStore)
        {
            // null-Check
            if (configStore == null)
            {
                return false;
            }
            // check if the sections are the same
            string[] localSections = EnumerateSections().ToArray();
            string[] configStoreSections = configStore.EnumerateSections().ToArray();

            // Sections, options and values are compared as sets, so order does not matter. Values
            // are checked both ways, so extra values on either side compare unequal.
            if (!(localSections.Count() == configStoreSections.Count()))
                return false;

            // iterate all localConfigSource sections and check if they exist in the configStoreSections
            if (localSections.Any(section => !configStoreSections.Contains(section)))
            {
                return false;
            }

            // iterate through all sections
            foreach (string section in localSections)
            {
                // first check if the options are the same
                string[] options = GetOptions(section);
                string[] configStoreOptions = configStore.GetOptions(section);

                if (!(options.Count() == configStoreOptions.Count()))
                    return false;

                // iterate all localConfigSource options and check if they exist in the configStoreOptions
                if (options.Any(option => !configStoreOptions.Contains(option)))
                {
                    return false;
                }

                // now iterate through all options in this section
                foreach (string option in options)
                {
                    // check if strings are the same
                    string[] strings = GetStrings(section, option);
                    string[] configStoreStrings = configStore.GetStrings(section, option);

                    // iterate all local strings and check if they exist in the configStoreStrings, and back
                    if (strings.Any(s => !configStoreStrings.Contains(s)) || configStoreStrings.Any(s => !strings.Contains(s)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// HashCode of the section names, which Equals compares
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            if (_configSource != null)
            {
                // Equals compares the section names as a set, so their hash codes are combined
                // regardless of order.
                return EnumerateSections().Aggregate(0, (hash, section) => hash ^ section.GetHashCode());
            }
            return 0;
        }

        /// <summary>
        /// Provides the sections (e.g. Logfiles, Requests, ...)
        /// </summary>
        /// <returns>an enumeration of strings containing the INI sections</returns>
        public IEnumerable<string> EnumerateSections() // provide sections
        {
            foreach (IConfig config in _configSource.Configs)
            {
                yield return config.Name;
            }
        }

        /// <summary>
        /// Provides the sections (e.g. Logfiles, Requests, ...) as a string array
        /// </summary>
        /// <returns>An array containing strings</returns>
        public string[] GetSections()
        {
            // provide sections
            List<string> result = new List<string>(EnumerateSections());
            return result.ToArray();
        }

        /// <summary>
        /// Provides the Option columns in a given section
        /// </summary>
        /// <param name="section">INI section</param>
        /// <returns>an array of strings containing all option keys of this section</returns>
        public string[] GetOptions(string section)
        {
            // columns
            IConfig config = _configSource.Configs[section];
            // A missing section yields an empty array rather than null.
            return config != null ? config.GetKeys() : new string[0];
        }

        /// <summary>
        /// Reads all values of a section
        /// </summary>
        /// <param name="section">The section name</param>
        /// <returns>An array containing the values</returns>
        public string[] GetValues(string section)
        {
            IConfig config = _configSource.Configs[section];
            return config != null ? config.GetValues() : new string[0];
        }

        // Collects all Values in a INI section and returns an array of string
        public string[] GetValues(string section, Regex filter)
        {
            var options = GetOptions(section);
            // The filter matches option names, not values. Values come back trimmed and
            // HTML-decoded through Get.
            var found = options.Where((option) => filter.IsMatch(option)).Select(key => Get(section, key));
            return found.ToArray();
        }

        /// <summary>
        /// Checks, if the named section exists in the read INI file(s)
        /// </summary>        
        public bool HasSection(string section)
        {
            return !(_configSource.Configs[section] == null);
        }

        /// <summary>
        /// Checks, if a certain option exists in the read INI file(s)
        /// </summary>
        /// <param name="section">INI section name</param>
        /// <param name="option">INI section Option</param>
        public bool HasOption(string section, string option)
        {
            if (HasSection(section))
                return _configSource.Configs[section].Contains(option);
            return false;
        }


        /// <summary>
        /// Gets a value of an INI stored option
        /// </summary>
        /// <param name="section">INI section to search in</param>
        /// <param name="option">INI section's Option to get</param>
        /// <returns>the INI value as a string</returns>
        public string Get(string section, string option)
        {
            IConfig config = _configSource.Configs[section];
            // A null return means the section or option is missing. An empty string is passed
            // through unchanged.
            string value = config != null ? config.Get(option) : null;
            if (!string.IsNullOrEmpty(value))
            {
                value = value.Trim();
                // Trimming happens before decoding, so "  &amp;x " becomes "&x".
                value = HttpUtility.HtmlDecode(value);
            }
            return value;
        }

        /// <summary>
        /// Gets a value of an INI stored option, throws an exception if entry is missing.
        /// </summary>
        /// <param name="section">INI section to search in</param>
        /// <param name="option">INI section's Option to get</param>
        /// <returns>the INI value as a string</returns>
        public string GetMandatoryValue(string section, string option)
        {
            string value = Get(section, option);
            // An option that is present but empty counts as missing.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException(String.Format("Missing mandatory option [{0}].{1}", section, option));
            }
            return value;
        }

        /// <summary>
        /// Gets a value from the INI file. Return the given defaultValue string, if the option is not defined.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Filter = 200)</param>
        /// <param name="defaultValue">Vallue to be returned if option is not defined in ini-file</param>
        public string Get(string section, string option, string defaultValue)
        {
            string inValue = Get(section, option);
            // Only null falls back to the default. An empty value is returned as "".
            if (inValue == null) inValue = defaultValue;
            return inValue;
        }

        public byte GetByte(string section, string option)
        {
            // Parser errors are rewrapped with the section and option names in the message, and
            // the original exception is kept as the inner one. The sibling typed getters follow
            // the same pattern.
            try { return _parser.ToByte(Get(section, option)); }
            catch (Exception e) { throw new FormatException(String.Format("while parsing [{0}].{1}: {2}", section, option, e.Message), e); }
        }


        /// <summary>
        /// Gets a Byte value from the INI file. Return the given defaultValue, if the option is not defined.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Filter = 200)</param>
        /// <param name="defaultValue">Vallue to be returned if option or value is not defined defined in ini-file</param>
        public byte GetByte(string section, string option, byte defaultValue)
        {
            // The default overloads leave it to the parser to decide when the default applies and
            // whether anything can throw.
            return _parser.ToByte(Get(section, option), defaultValue);
        }

        /// <summary>
        /// Gets a Int value from the INI file.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Filter = 200)</param>
        public int GetInt(string section, string option)
        {
            try { return _parser.ToInt(Get(section, option)); }
            catch (Exception e) { throw new FormatException(String.Format("while parsing [{0}].{1}: {2}", section, option, e.Message), e); }
        }

        /// <summary>
        /// Gets a Int value from the INI file. Return the given defaultValue, if the option is not defined.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Filter = 200)</param>
        /// <param name="defaultValue">Vallue to be returned if option or value is not defined defined in ini-file</param>
        public int GetInt(string section, string option, int defaultValue)
        {
            return _parser.ToInt(Get(section, option), defaultValue);
        }

        /// <summary>
        /// Gets a long value from the INI file.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Filter = 200)</param>
        public long GetLong(string section, string option)
        {
            try { return _parser.ToLong(Get(section, option)); }
            catch (Exception e) { throw new FormatException(String.Format("while parsing [{0}].{1}: {2}", section, option, e.Message), e); }
        }

        /// <summary>
        /// Gets a long value from the INI file. Return the given defaultValue, if the option is not defined.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Filter = 200)</param>
        /// <param name="defaultValue">Vallue to be returned if option or value is not defined defined in ini-file</param>
        public long GetLong(string section, string option, long defaultValue)
        {
            return _parser.ToLong(Get(section, option), defaultValue);
        }

        /// <summary>
        /// Gets a Bool value from the INI file.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. IsValid = 1)</param>
        public bool GetBool(string section, string option)
        {
            try { return _parser.ToBool(Get(section, option)); }
            catch (Exception e) { throw new FormatException(String.Format("while parsing [{0}].{1}: {2}", section, option, e.Message), e); }
        }

        /// <summary>
        /// Gets a Bool value from the INI file. Return the given defaultValue, if the option is not defined.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. IsValid = 1)</param>
        /// <param name="defaultValue">Vallue to be returned if option or value is not defined defined in ini-file</param>
        public bool GetBool(string section, string option, bool defaultValue)
        {
            return _parser.ToBool(Get(section, option), defaultValue);
        }

        /// <summary>
        /// Gets a Float value from the INI file.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Filter = 200)</param>
        public float GetFloat(string section, string option)
        {
            try { return _parser.ToFloat(Get(section, option)); }
            catch (Exception e) { throw new FormatException(String.Format("while parsing [{0}].{1}: {2}", section, option, e.Message), e); }
        }

        /// <summary>
        /// Gets a Float value from the INI file. Return the given defaultValue, if the option is not defined.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Filter = 200)</param>
        /// <param name="defaultValue">Value to be returned if option or value is not defined defined in ini-file</param>
        public float GetFloat(string section, string option, float defaultValue)
        {
            return _parser.ToFloat(Get(section, option), defaultValue);
        }

        /// <summary>
        /// Gets a Double value from the INI file.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Filter = 200)</param>
        public double GetDouble(string section, string option)
        {
            try { return _parser.ToDouble(Get(section, option)); }
            catch (Exception e) { throw new FormatException(String.Format("while parsing [{0}].{1}: {2}", section, option, e.Message), e); }
        }

        /// <summary>
        /// Gets a Double value from the INI file. Return the given defaultValue, if the option is not defined.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Filter = 200)</param>
        /// <param name="defaultValue">Value to be returned if option or value is not defined defined in ini-file</param>
        public double GetDouble(string section, string option, double defaultValue)
        {
            return _parser.ToDouble(Get(section, option), defaultValue);
        }

        /// <summary>
        /// Gets a TimeSpan (HH:MM:SS) value from the INI file.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Duration = 00:10:00)</param>
        public TimeSpan GetTimeSpan(string section, string option)
        {
            try { return _parser.ToTimeSpan(Get(section, option)); }
            catch (Exception e) { throw new FormatException(String.Format("while parsing [{0}].{1}: {2}", section, option, e.Message), e); }
        }

        /// <summary>
        /// Gets a value of an enum from the INI file. 
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Filter = 200)</param>
        public TEnum GetEnum<TEnum>(string section, string option) where TEnum : struct, IConvertible
        {
            if (!typeof(TEnum).IsEnum)
                throw new ArgumentException("T must be an enumerated type");
            try
            {
                string value = Get(section, option);
                // A missing option passes null to Enum.Parse, which throws. That lands in the
                // FormatException below.
                return (TEnum)Enum.Parse(typeof(TEnum),value);
            }
            catch (Exception e)
            {
                throw new FormatException(String.Format("while parsing [{0}].{1}: {2}", section, option, e.Message), e);
            }
        }

        /// <summary>
        /// Gets a TimeSpan (HH:MM:SS) value from the INI file.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Duration = 00:10:00)</param>
        /// <param name="defaultValue">Value to be returned if option or value is not defined defined in ini-file</param>
        public TimeSpan GetTimeSpan(string section, string option, TimeSpan defaultValue)
        {
            return _parser.ToTimeSpan(Get(section, option), defaultValue);
        }

        /// <summary>
        /// Gets a comma-separated index of strings from the INI file line and splits it, e.g. {1,2,3} -> {1,2,3}. 
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="option">Ini file option (e.g. Values = 1, 2, 3 or {1,2,3})</param>
        public string[] GetStrings(string section, string option)
        {
            IConfig config = _configSource.Configs[section];
            string value = config != null ? config.Get(option) : null;
            if (!string.IsNullOrEmpty(value))
            {
                value = value.Trim();
                if (value.StartsWith("{")) // braced definitions
                {
                    // This strips braces, single quotes and spaces from both ends. A quote inside
                    // the first or last item goes too if it touches the edge.
                    value = value.Trim('{', '}', '\'', ' ');
                    if (value.Contains("\\,")) // comma in text (escaped)
                    {
                        // The split happens only on commas not preceded by a backslash. For
                        // "a\,b,c" this gives "a,b" and "c".
                        string[] values = System.Text.RegularExpressions.Regex.Split(value, @"(?<!\\),");
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = values[i].Replace(@"\,", @",").Trim('\'', ' ');
                        }
                        return values;
                    }
                    else
                    {
                        string[] values = value.Split(',');
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = values[i].Trim('\'', ' ');
                        }
                        return values;
                    }
                }
                else // plain definitions
                {
                    if (value.Contains("\\,")) // comma in text (escaped)
                    {
                        string[] values = System.Text.RegularExpressions.Regex.Split(value, @"(?<!\\),");
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = values[i].Replace(@"\,", @",").Trim();
                        }
                        return values;
                    }
                    else
                    {
                        // Empty items are kept: "1,,2" gives three values, the middle one "".
                        string[] values = value.Split(',');
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = values[i].Trim();
                        }
                        return values;
                    }
                }
               
            }
            // A missing or empty option yields an empty array, never null.
            return new string[0];
        }
        /// <summary>
        /// Gets a multi-column table from the INI file and splits it, e.g. TableNXX = {a,b,c;d,e,f} -> {{a,b,c}{d,e,f}}. 
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="prefix">Numbered lines with this prefix will be concatenated in order</param>
        public string[][] GetStringTable(string section, string prefix)
        {
            var options = new List<string>();
            foreach (string option in GetOptions(section))
            {
                if (option.StartsWith(prefix)) options.Add(option);
            }
            // The sort is numeric on the suffix after the prefix, so Row10 comes after Row2. Names
            // with no number fall back to ordinal string order.
            options.Sort(new PrefixNumberComparer(prefix));
            var table = new string[options.Count][];
            int i = 0;
            foreach (string option in options)
            {
                // Rows may have different lengths, because each line is split independently.
                table[i++] = GetStrings(section, option);
            }
            return table;
        }

        /// <summary>
        /// Gets a multi-column table from the INI file and casts the columns according to the provided columns types.
        /// The table is read in as described in <see cref="GetStringTable( string, string )"/>
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenTest])</param>
        /// <param name="prefix">Numbered lines with this prefix will be concatenated in order</param>
        /// <param name="types">column types</param>
        public object[][] GetObjectTable(string section, string prefix, Type[] types)
        {
            return _parser.ToObjectTable(GetStringTable(section, prefix), types);
        }

        /// <summary>
        /// Constructs a DataTable from the given INI sections/prefix, e.g. TableNXX = {a,b,c;d,e,f} -> {col1 = a,d; col2 = b,e, col3 = c,f}. 
        /// The columns are ordered by rows and the header names are taken from the first line, unless the INI file defines a line starting with //.
        /// If the argument headers is provided, those header names are used instead.
        /// All columns are guessed to be of type string/double/int. The type can be explicitly defined using the last argument.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenMonitor])</param>
        /// <param name="prefix">Numbered lines with this prefix will be concatenated in order</param>
        public DataTable GetDataTable(string section, string prefix)
        {
            return GetDataTable(section, prefix, false);
        }
        /// <summary>
        /// Constructs a DataTable from the given INI sections/prefix, e.g. TableNXX = {a,b,c;d,e,f} -> {col1 = a,d; col2 = b,e, col3 = c,f}. 
        /// The columns are ordered by rows and the header names are taken from the first line, unless the INI file defines a line starting with //.
        /// If the argument headers is provided, those header names are used instead.
        /// All columns are guessed to be of type string/double/int. The type can be explicitly defined using the last argument.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenMonitor])</param>
        /// <param name="prefix">Numbered lines with this prefix will be concatenated in order</param>
        public DataTable GetDataTable(string section, string prefix, bool allowExploded)
        {
            DataTable table = null;
            var options = GetOptions(section);
            if (allowExploded)
            {
                object[] result = new object[options.Length];
                // The exploded form applies only when no option starts with the prefix. The whole
                // section then becomes one row with one column per option.
                if (!options.Any(o => o.StartsWith(prefix)))
                {
                    table = new DataTable(section);
                    for (int i = 0; i < options.Length; i++)
                    {
                        result[i] = _parser.ToGuessedType(Get(section, options[i]));
                        var column = new DataColumn();
                        // A null guessed value throws here on GetType, so the DBNull fallback
                        // below never sees a null.
                        column.DataType = result[i].GetType();
                        column.ColumnName = options[i];
                        table.Columns.Add(column);
                    }
                    var row = table.NewRow();
                    for (int i = 0; i < result.Length; i++)
                    {
                        row[i] = result[i] ?? DBNull.Value;
                    }
                    table.Rows.Add(row);
                }

            }
            if (table == null)
                table = GetDataTable(section, prefix, null, null);
            return table;
        }

        /// <summary>
        /// Constructs a DataTable from the given INI sections/prefix, e.g. TableNXX = {a,b,c;d,e,f} -> {col1 = a,d; col2 = b,e, col3 = c,f}. 
        /// The columns are ordered by rows and the header names are taken from the first line, unless the INI file defines a line starting with //.
        /// If the argument headers is provided, those header names are used instead.
        /// All columns are guessed to be of type string/double/int. The type can be explicitly defined using the last argument.
        /// </summary>
        /// <param name="section">Ini file section (e.g. [OxygenMonitor])</param>
        /// <param name="prefix">Numbered lines with this prefix will be concatenated in order</param>
        /// <param name="types">The types of the columns. Will be guessed if null.</param>
        /// <param name="headers">The header names of the columns. If var headers = null then section is checked for line starting with //, otherwise headers will be guessed as f1,f2,f3,..</param>
        /// <exception cref="FormatException">if types/headers/data does not match THROW</exception>
        public DataTable GetDataTable(string section, string prefix, Type[] types, string[] headers)
        {
            string[][] lines = GetStringTable(section, prefix);

            // An empty table throws, because column count and types are taken from the first row.
            if (lines.Length == 0) throw new FormatException(string.Format("No table data in {0}, {1}", section, prefix));

            // Each type is null here, which leaves the parser to guess it per column.
            if (types == null) types = new Type[lines[0].Length];

            object[][] objectTable;
            try
            {
                objectTable = _parser.ToObjectTable(lines, types);
            }
            catch (Exception e)
            {
                throw new FormatException(string.Format("while parsing table {1} in [{0}]: {2}", section, prefix, e.Message), e);
            }

            if (headers == null)
            {
                // the INI file may define a Headers option or a header line starting with // (e.g. //Voltage,Temperature)
                if (HasOption(section, "Headers"))
                {
                    headers = GetStrings(section, "Headers");
                    for (int i = 0; i < headers.Length; i++)
                    {
                        headers[i] = headers[i].Trim();
                    }
                }
                else
                {
                    // As GetOptions delivers them sorted this works if Header option is called "//"
                    foreach (string option in GetOptions(section))
                    {
                        if (option.StartsWith("//"))
                        {
                            headers = GetStrings(section, option);
                            break;
                        }
                    }
                }
            }

            if (headers == null)
            {
                // if column names are missing, assign numbers
                headers = new string[objectTable[0].Length];
                for (int i = 0; i < headers.Length; i++)
                {
                    headers[i] = string.Format("f{0}", i);
                }
            }

            // Every row's width is checked against the headers.
            object[] badRow = objectTable.FirstOrDefault(r => r.Length != headers.Length);
            if (badRow != null)
                throw new FormatException(string.Format("while parsing table {1} in [{0}]: number of columns {2}, expected {3}", section, prefix, badRow.Length, headers.Length));
            var table = new DataTable(section);

            for (var i = 0; i < headers.Length; i++)
            {
                var column = new DataColumn();
                // With guessed types, types[i] may still be null. DataColumn then keeps its
                // default type.
                column.DataType = types[i];
                column.ColumnName = headers[i];
                table.Columns.Add(column);
            }
            foreach (object[] objectRow in objectTable)
            {
                var row = table.NewRow();
                for (var i = 0; i < headers.Length; i++)
                {
                    row[i] = objectRow[i] ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Set a value in the INI file,  as long as the section exists.
        /// </summary>
        /// <param name="section">INI file section (e.g. [OxygenTest])</param>
        /// <param name="option">INI file option (e.g. IsValid = 1)</param>
        /// <param name="value">Value to be written into the INI file's line</param>
        public void Set(string section, string option, string value)
        {
            IConfig config = _configSource.Configs[section];
            // The write is silently ignored when the section does not exist. Unlike the DataTable
            // overload, this one never creates a section.
            if (config != null)
            {
                config.Set(option, value);
            }
        }

        /// <summary>
        /// Gets a value of an INI stored option.
        /// If it isn't set, it checks the subsection.
        /// If value is missing, defaultValue is used.
        /// </summary>
        /// <param name="section">INI section to search in</param>
        /// <param name="subSection">INI subsection to search in</param>
        /// <param name="option">INI section's Option to get</param>
        /// <param name="defaultValue">Value to be returned if option or value is not defined defined in ini-file</param>
        public T GetFallbackValue<T>(string section, string subSection, string option, T defaultValue) where T : IConvertible
        {
            string stringResult;
            // A null default makes the starting text "", which Convert.ChangeType then converts to
            // T.
            if (defaultValue == null)
                stringResult = "";
            else
                stringResult = defaultValue.ToString(CultureInfo.InvariantCulture);

            if (HasSection(section))
            {
                // Lookup order is: default, then [section], then [section.subSection]. The later
                // one wins when present.
                stringResult = Get(section, option, stringResult);
            }

            bool foundInSubsection = false;

            if (HasOption(section + "." + subSection, option))
            {
                stringResult = Get(section + "." + subSection, option, stringResult);
                foundInSubsection = true;
            }

            T result;

            try
            {
                // The text is parsed invariantly, as the default was formatted.
                result = (T)Convert.ChangeType(stringResult.Trim(), typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                var usedSection = foundInSubsection ? (section + "." + subSection) : section;

                string exceptionMessage = String.Format("GetFallbackValue: Invalid value in the configuration for option [{0}].{1}: {2}", usedSection, option, stringResult);
                // The failure is logged through SmartInspect before it is rethrown.
                Gurock.SmartInspect.SiAuto.Main.LogException(exceptionMessage, ex);

                throw new FormatException(exceptionMessage, ex);
            }

            return result;
        }

        /// <summary>
        /// Writes a DataTable into the INI file, adding the section if it does not exist.
        /// </summary>
        /// <param name="section">destination section name</param>
        /// <param name="prefix">destination option name</param>
        /// <param name="table">Data as DataTable</param>
        public void Set(string section, string prefix, DataTable table)
        {
            if (!HasSection(section))
                AddSection(section);
            string[] headers = new string[table.Columns.Count];
            for (int i = 0; i < headers.Length; i++)
            {
                headers[i] = table.Columns[i].ColumnName;
            }
            // This writes a Headers option, which GetDataTable reads back first, so the table
            // round-trips with its column names.
            Set(section, "Headers", string.Join(",", headers));
            // The rows of an earlier table (prefix and a number) go first, so none is left over.
            foreach (string option in GetOptions(section).Where(o => Regex.IsMatch(o, "^" + Regex.Escape(prefix) + "[0-9]+$")))
                RemoveOption(section, option);
            // One buffer is reused for every row and joined right away, so no row keeps a
            // reference to it.
            string[] values = new string[table.Columns.Count];
            for (int row = 0; row < table.Rows.Count; row++)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = _parser.FromObject(table.Rows[row][i]);
                }
                // Rows are named prefix0, prefix1 and so on, which PrefixNumberComparer sorts
                // numerically.
                Set(section, prefix + row, string.Join(",", values));
            }
        }

        /// <summary>
        /// Set a value in the INI file, as long as the section exists.
        /// </summary>
        /// <param name="section">INI file section (e.g. [OxygenMonitor])</param>
        /// <param name="option">INI file option (e.g. IsValid = 1)</param>
        /// <param name="value">Value to be written into the INI file's line</param>
        public void Set(string section, string option, object value)
        {
            Set(section, option, _parser.FromObject(value));
        } // Set

        /// <summary>
        /// Set a value in the INI file, as long as the section exists.
        /// </summary>
        /// <param name="section">INI file section (e.g. [OxygenMonitor])</param>
        /// <param name="option">INI file option (e.g. IsValid = 1)</param>
        /// <param name="value">Value to be written into the INI file's line</param>
        public void SetHex(string section, string option, long value)
        {
            // The hex digits are lowercase. A negative value gives its two's-complement form, so
            // -1 becomes 0xffffffffffffffff.
            Set(section, option, "0x" + value.ToString("x"));
        } // Set

        /// <summary>
        /// Used to remove the option from the Config source.
        /// </summary>
        /// <param name="section">INI file section (e.g. [OxygenMonitor])</param>
        /// <param name="option">INI file option (e.g. IsValid = 1)</param>
        public void RemoveOption(string section, string option)
        {
            IConfig config = _configSource.Configs[section];
            if (config != null)
            {
                config.Remove(option);
            }
        }

        /// <summary>
        /// Used to add a new section to the INI file source.
        /// </summary>
        /// <param name="section">Section to add to the INI file source</param>
        public void AddSection(string section)
        {
            _configSource.AddConfig(section);
        }

        /// <summary>
        /// Used to remove a section from the INI file source.
        /// </summary>
        /// <param name="section">Section to remove from INI file source</param>
        public void RemoveSection(string section)
        {
            var configs = _configSource.Configs;
            IConfig config = configs[section];
            if (config != null) configs.Remove(config);
        }

        /// <summary>
        /// Saves the INI settings into a file.
        /// </summary>
        /// <param name="path">File path to save ini file including the path and file name, e.g. "C:\Temp\Temp.ini"</param>
        public void Save(string path)
        {
            _configSource.Save(path);
        }
        /// <summary>
        /// Saves the INI settings into a file.
        /// </summary>
        public void Save()
        {
            // This saves back to the file the source was loaded from. A store filled from a stream
            // or text has no such path.
            _configSource.Save();
        }
        /// <summary>
        /// Saves the INI settings into a stream.
        /// </summary>
        public void Save(Stream stream)
        {
            _configSource.Save(stream);
        }

        /// <summary>
        /// Saves the INI settings into a text writer.
        /// </summary>
        public void Save(TextWriter writer)
        {
            writer.Write(ToString());
        }

        /// <summary>
        /// Adds another config store
        /// </summary>
        /// <param name="storeToAdd">The store to be added</param>
        public void Add(ConfigStore storeToAdd)
        {
            Gurock.SmartInspect.SiAuto.Main.LogWarning("Two ConfigStores are merged");
            _configSource.Merge(storeToAdd.ConfigSource);
        }

        /// <summary>
        /// The first file is loaded, replacing current content unless merge is set. Later files are
        /// merged on top, so later files override earlier ones.
        /// </summary>
        private void ReadFiles(IEnumerable<string> filePaths, string baseDir, bool merge)
        {
            // all subsequently read ini-files are merged into this instance
            string firstFileFullPath = null;

            foreach (string filePath in filePaths)
            {
                var absoluteFilePath = Path.IsPathRooted(filePath) ? filePath : Path.Combine(baseDir, filePath);
                // Any missing file aborts the read with FileNotFoundException. Files loaded before
                // it stay applied.
                if (File.Exists(absoluteFilePath))
                {
                    try
                    {
                        if (firstFileFullPath == null && !merge)
                        {
                            _configSource.Load(absoluteFilePath);
                        }
                        else
                        {
                            _configSource.Merge(new IniConfigSource(absoluteFilePath) { CaseSensitive = _configSource.CaseSensitive });
                        }
                    }
                    catch (Exception ex)
                    {
                        // Load and parse failures become FormatException, and the path is included
                        // in the message.
                        throw new FormatException(String.Format("beim Lesen der Datei {0}: {1}", absoluteFilePath, ex.Message), ex);
                    }

                    if (firstFileFullPath == null)
                    {
                        firstFileFullPath = absoluteFilePath;
                    }
                }
                else
                {
                    throw new FileNotFoundException(string.Format("INI-file {0} not found", absoluteFilePath));
                }
            }

            if (firstFileFullPath != null && !merge)
                HandleIncludes(Path.GetDirectoryName(firstFileFullPath));
        }


        private void HandleIncludes(string baseDir)
        {
            if (HasSection("Includes"))
            {
                var filePaths = new List<string>(GetOptions("Includes"));
                // The include options are ordered numerically by the number after "File", as in
                // File1, File2, File10. Later files override earlier ones.
                filePaths.Sort(new PrefixNumberComparer("File"));


                var includedPaths = new List<string>();
                foreach (var filePath in filePaths)
                {
                    // Include values go through Get, so they are trimmed and HTML-decoded. A
                    // missing value would be null and make Path.IsPathRooted throw.
                    includedPaths.Add(Get("Includes", filePath));
                }
                ReadFiles(includedPaths, baseDir, true);
            }
        }

        /// <summary>
        /// Orders names numerically by the integer after the prefix, falling back to ordinal
        /// comparison. Nulls sort first.
        /// </summary>
        class PrefixNumberComparer : IComparer<string>
        {
            readonly string _prefix;
            public PrefixNumberComparer(string prefix)
            {
                _prefix = prefix;
            }
            public int Compare(string lhs, string rhs)
            {
                if (lhs == null)
                {
                    return rhs == null ? 0 : -1;
                }
                if (rhs == null)
                {
                    return 1;
                }
                int lnum, rnum;
                // The prefix itself is not checked. The same-length substring of any name is
                // parsed, so both names must be longer than the prefix and numeric after it.
                if (lhs.Length > _prefix.Length && rhs.Length > _prefix.Length
                    && int.TryParse(lhs.Substring(_prefix.Length), out lnum)
                    && int.TryParse(rhs.Substring(_prefix.Length), out rnum))
                {
                    return lnum.CompareTo(rnum);
                }
                // Mixed pairs, with one numeric and one not, fall back to ordinal string comparison.
                return string.CompareOrdinal(lhs, rhs);
            }
        }
    } // class
} // namespace

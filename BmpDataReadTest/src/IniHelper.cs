namespace BmpDataReadTest {
    /// <summary>
    /// Reads and writes keys of the INI file at FilePath: "[Section]" lines, each followed by its
    /// "key=value" lines. Plain managed code, since the Windows profile API is not there under Mono.
    /// </summary>
    public static class IniHelper {
        public static string FilePath;
        public static string GetIniKeyValue(string section, string key) {
            return GetIniKeyValue(section, key, "");
        }
        public static string GetIniKeyValue(string section, string key, string defaultValue) {
            System.Collections.Generic.List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            return index < 0 ? defaultValue : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }
        /// <summary>
        /// Replaces the key's line in place, or adds the key at the end of its section, or adds the
        /// section with the key at the end of the file.
        /// </summary>
        public static void WriteIniKey(string section, string key, string value) {
            System.Collections.Generic.List<string> lines = ReadLines();
            string line = key + "=" + value;
            int index = FindKey(lines, section, key);
            if (index >= 0) {
                lines[index] = line;
            } else {
                int sectionIndex = lines.FindIndex(l => IsSection(l, section));
                if (sectionIndex < 0) {
                    lines.Add("[" + section + "]");
                    lines.Add(line);
                } else {
                    int end = lines.FindIndex(sectionIndex + 1, l => l.Trim().StartsWith("["));
                    lines.Insert(end < 0 ? lines.Count : end, line);
                }
            }
            System.IO.File.WriteAllLines(FilePath, lines.ToArray());
        }
        private static System.Collections.Generic.List<string> ReadLines() {
            return System.IO.File.Exists(FilePath) ? new System.Collections.Generic.List<string>(System.IO.File.ReadAllLines(FilePath)) : new System.Collections.Generic.List<string>();
        }
        private static bool IsSection(string line, string section) {
            return string.Equals(line.Trim(), "[" + section + "]", System.StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// The index of the key's line within its section, or -1.
        /// </summary>
        private static int FindKey(System.Collections.Generic.List<string> lines, string section, string key) {
            bool inSection = false;
            for (int index = 0; index < lines.Count; index++) {
                string line = lines[index].Trim();
                if (line.StartsWith("[")) {
                    inSection = IsSection(line, section);
                } else if (inSection && line.Contains("=") && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, System.StringComparison.OrdinalIgnoreCase)) {
                    return index;
                }
            }
            return -1;
        }
    }
}

/*
 * Keeps ini data in memory as a map from section name to a map of keys and values, filled by
 * parsing text and written back as text. Opening from a file or a string first clears everything
 * held, so changes made before opening are lost. Getters look up a section and key and fall back
 * to the given default when either is missing or the value does not parse. Setters store strings
 * formatted with the invariant culture, and WriteToSaveDir overwrites the whole file in the save
 * folder.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace RENLAVO
{
    /// <summary>
    /// Ini text: "[section]" lines and "key=value" lines; lines starting with ';' or '#' are
    /// comments. Keys before the first section belong to the global part (section ""), which the
    /// overloads without a section use. Files live in the save folder (DDFile).
    /// </summary>
    public class DDIni
    {
        /// <summary>
        /// Maps each section name to its keys, with the global part under the empty name; names
        /// compare case-sensitively, so "Key" and "key" are different keys.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> mSections = new Dictionary<string, Dictionary<string, string>>();

        public void OpenFromSaveDir(string aFileName)
        {
            string tPath = DDFile.getWritablePath(aFileName);
            // Cleared even when no file exists, so a missing file opens as empty data.
            mSections.Clear();
            if (File.Exists(tPath))
            {
                OpenFromString(File.ReadAllText(tPath, Encoding.UTF8));
            }
        }

        public void OpenFromString(string aText)
        {
            mSections.Clear();
            string tSection = string.Empty;
            // Trimming each split line also drops the '\r' left by "\r\n" line ends.
            foreach (string tRawLine in aText.Split('\n'))
            {
                string tLine = tRawLine.Trim();
                if (tLine.Length == 0 || tLine[0] == ';' || tLine[0] == '#')
                {
                    continue;
                }
                // A header must both start with '[' and end with ']'; a line like "[a" falls to
                // the key test below and, having no '=', is skipped.
                if (tLine[0] == '[' && tLine[tLine.Length - 1] == ']')
                {
                    tSection = tLine.Substring(1, tLine.Length - 2).Trim();
                    continue;
                }
                int tEqual = tLine.IndexOf('=');
                // No '=' (-1) or an empty key (0) skips the line; for "a=b=c" the key is "a" and
                // the value "b=c".
                if (tEqual <= 0)
                {
                    continue;
                }
                string tValue = tLine.Substring(tEqual + 1).Trim();
                // Strips one pair of surrounding quotes, so "\"x\"" gives x; a lone quote stays.
                if (tValue.Length >= 2 && tValue[0] == '"' && tValue[tValue.Length - 1] == '"')
                {
                    tValue = tValue.Substring(1, tValue.Length - 2);
                }
                // A repeated key keeps its last value, and a repeated section header adds to the
                // same section.
                mySet(tSection, tLine.Substring(0, tEqual).Trim(), tValue);
            }
        }

        public void WriteToSaveDir(string aFileName)
        {
            StringBuilder sb = new StringBuilder();
            // The global part first: keys after a [section] line would belong to that section.
            Dictionary<string, string> tGlobal;
            if (mSections.TryGetValue(string.Empty, out tGlobal))
            {
                myAppendKeys(sb, tGlobal);
            }
            foreach (KeyValuePair<string, Dictionary<string, string>> tSection in mSections)
            {
                if (tSection.Key.Length == 0)
                {
                    continue;
                }
                sb.Append('[').Append(tSection.Key).Append("]\n");
                // Values are written without quotes, so quotes stripped on reading are not put
                // back.
                myAppendKeys(sb, tSection.Value);
            }
            DDFile.writeToSavePath(aFileName, Encoding.UTF8.GetBytes(sb.ToString()));
        }

        public string GetStringWithSection(string aSection, string aKey, string aDefault)
        {
            Dictionary<string, string> tKeys;
            string tValue;
            // A missing section or key returns aDefault, which may be null.
            if (mSections.TryGetValue(aSection, out tKeys) && tKeys.TryGetValue(aKey, out tValue))
            {
                return tValue;
            }
            return aDefault;
        }

        public int GetInt(string aKey, int aDefault)
        {
            return GetInt(string.Empty, aKey, aDefault);
        }

        public int GetInt(string aSection, string aKey, int aDefault)
        {
            int tResult;
            // Integer style with the invariant culture: "12" parses, "1,000" and "1.5" fail and
            // give aDefault; a missing key passes null, which TryParse rejects.
            if (int.TryParse(GetStringWithSection(aSection, aKey, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out tResult))
            {
                return tResult;
            }
            return aDefault;
        }

        public float GetFloat(string aKey, float aDefault)
        {
            float tResult;
            // Reads only the global part; "1.5" parses whatever the device locale, "1,5" does not.
            if (float.TryParse(GetStringWithSection(string.Empty, aKey, null), NumberStyles.Float, CultureInfo.InvariantCulture, out tResult))
            {
                return tResult;
            }
            return aDefault;
        }

        /// <summary>
        /// "1" and "true" read as true, "0" and "false" as false (any case).
        /// </summary>
        public bool GetBool(string aSection, string aKey, bool aDefault)
        {
            // An empty default makes a missing key fail both tests and return aDefault.
            string tValue = GetStringWithSection(aSection, aKey, string.Empty).ToLowerInvariant();
            if (tValue == "1" || tValue == "true")
            {
                return true;
            }
            if (tValue == "0" || tValue == "false")
            {
                return false;
            }
            return aDefault;
        }

        public void SetValue(string aKey, float aValue)
        {
            // Invariant formatting keeps '.' as the decimal point, so GetFloat reads it back.
            mySet(string.Empty, aKey, aValue.ToString(CultureInfo.InvariantCulture));
        }

        public void SetValue(string aKey, int aValue)
        {
            mySet(string.Empty, aKey, aValue.ToString(CultureInfo.InvariantCulture));
        }

        public void SetValue(string aSection, string aKey, int aValue)
        {
            mySet(aSection, aKey, aValue.ToString(CultureInfo.InvariantCulture));
        }

        public void SetValue(string aSection, string aKey, string aValue)
        {
            mySet(aSection, aKey, aValue);
        }

        public void SetValue(string aSection, string aKey, bool aValue)
        {
            mySet(aSection, aKey, aValue ? "1" : "0");
        }

        void mySet(string aSection, string aKey, string aValue)
        {
            Dictionary<string, string> tKeys;
            if (!mSections.TryGetValue(aSection, out tKeys))
            {
                tKeys = new Dictionary<string, string>();
                mSections.Add(aSection, tKeys);
            }
            tKeys[aKey] = aValue;
        }

        static void myAppendKeys(StringBuilder sb, Dictionary<string, string> aKeys)
        {
            foreach (KeyValuePair<string, string> tKey in aKeys)
            {
                sb.Append(tKey.Key).Append('=').Append(tKey.Value).Append('\n');
            }
        }
    }
}

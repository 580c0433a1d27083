/*
 * Puts file names under the persistent data folder and writes whole byte arrays there.
 */
using System.IO;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// The one save folder: Application.persistentDataPath.
    /// </summary>
    public class DDFile
    {
        public static string getWritablePath(string aFileName)
        {
            return Path.Combine(Application.persistentDataPath, aFileName);
        }

        public static void writeToSavePath(string aFileName, byte[] aBytes)
        {
            // Creates the folder if absent; an existing folder is left as it is.
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllBytes(getWritablePath(aFileName), aBytes);
        }
    }
}

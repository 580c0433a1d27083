/*
 * Hashes bytes with SHA-1 and writes the 20-byte digest as lowercase hex, one byte at a time.
 */
using System.Text;
using System.Security.Cryptography;

namespace RENLAVO
{
/// <summary>
/// SHA-1加密类
/// </summary>
public class DDSha1
{
    /// <summary>
    /// 生成小写SHA-1编码 (40 hex characters)
    /// </summary>
    /// <param name="data">待生成数据.</param>
    public static string ComputeSha1LowerCase(byte[] data)
    {
        StringBuilder sb = new StringBuilder();
        using (SHA1 sha1 = SHA1.Create())
        {
            byte[] hash = sha1.ComputeHash(data);
            for (int i = 0; i < hash.Length; i++)
            {
                // x2 pads each byte to two digits: 10 gives "0a", which keeps the length fixed.
                sb.AppendFormat("{0:x2}", hash[i]);
            }
        }
        return sb.ToString();
    }
}
}

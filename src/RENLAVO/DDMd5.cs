using System.Text;
using System.Security.Cryptography;

namespace RENLAVO
{
/// <summary>
/// MD5加密类
/// </summary>
public class DDMd5
{
    /// <summary>
    /// 生成小写MD5编码
    /// </summary>
    /// <param name="data">待生成数据.</param>
    public static string ComputeMd5LowerCase(byte[] data)
    {
        StringBuilder sb = new StringBuilder();
        byte[] hash;
        using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
        {
            // MD5 always gives 16 bytes, so the result is always 32 lowercase hex characters.
            hash = md5.ComputeHash(data);
        }
        sb.Remove(0, sb.Length);
        // Loop through each byte of the hashed data 
        for (int i = 0; i < hash.Length; i++)
        {
            // x2 pads each byte to two digits; for example, 10 becomes "0a".
            sb.AppendFormat("{0:x2}", hash[i]);
        }
        return sb.ToString();
    }
}
}

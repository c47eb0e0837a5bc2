/*
 * Encrypts and decrypts byte arrays with AES, using a caller-supplied ASCII key and a fixed IV
 * built into both methods. Each call makes its own Aes instance and pushes the data through a
 * CryptoStream into a MemoryStream. Data encrypted by Encrypt is recovered only by Decrypt with
 * the same key string.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using SLua;

[CustomLuaClass]
public class AES
{
    public static byte[] Encrypt(string key, byte[] data)
    {
        Aes aes = Aes.Create();
        // The ASCII bytes become the key directly, so the key string must be 16, 24 or 32
        // characters or the Key setter throws.
        byte[] bytes_key = Encoding.ASCII.GetBytes(key);
        aes.Key = bytes_key;
        byte[] bytes_iv = Encoding.ASCII.GetBytes("o23KIh3-0JKisf3J");
        aes.IV = bytes_iv;
        ICryptoTransform encryptor = aes.CreateEncryptor();
        MemoryStream ms = new MemoryStream();
        CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
        cs.Write(data, 0, data.Length);
        cs.Flush();
        // Closing the CryptoStream writes the final padded block, so it has to happen before
        // ToArray; with the default PKCS7 padding, 20 input bytes come out as 32.
        cs.Close();
        byte[] encrypted_data = ms.ToArray();
        ms.Close();
        return encrypted_data;
    }

    public static byte[] Decrypt(string key, byte[] data)
    {
        Aes aes = Aes.Create();
        byte[] bytes_key = Encoding.ASCII.GetBytes(key);
        aes.Key = bytes_key;
        byte[] bytes_iv = Encoding.ASCII.GetBytes("o23KIh3-0JKisf3J");
        aes.IV = bytes_iv;
        // Mirrors Encrypt step for step, so the key and IV must match the ones used to encrypt.
        ICryptoTransform decryptor = aes.CreateDecryptor();
        MemoryStream ms = new MemoryStream();
        CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write);
        cs.Write(data, 0, data.Length);
        cs.Flush();
        cs.Close();
        byte[] decrypted_data = ms.ToArray();
        ms.Close();
        return decrypted_data;
    }
}

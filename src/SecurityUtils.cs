using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Encrypts the Lego save (UserData as JSON) with AES and Base64, and reads it back.
/// </summary>
public static class SecurityUtils
{
    private static readonly byte[] Key = Encoding.UTF8.GetBytes("LegoData_UserData_SaveKey_32Byte");
    private static readonly byte[] IV = Encoding.UTF8.GetBytes("LegoData_IV_16By");

    public static string Encrypt<T>(T data)
    {
        using (Aes aes = Aes.Create())
        using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, IV))
        {
            byte[] plain = Encoding.UTF8.GetBytes(JsonUtility.ToJson(data));
            return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
        }
    }

    /// <summary>
    /// The JSON held in an encrypted text; an empty text gives "{}".
    /// </summary>
    public static string Decrypt(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return "{}";
        }
        using (Aes aes = Aes.Create())
        using (ICryptoTransform decryptor = aes.CreateDecryptor(Key, IV))
        {
            byte[] cipher = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
        }
    }
}

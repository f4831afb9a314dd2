// Stand-in for the string extensions of Z.ExtensionMethods (not served here), which live in the global
// namespace: Split(string, StringSplitOptions), which net48 lacks, and EncryptRSA.
using System;
using System.Security.Cryptography;
using System.Text;

public static class StringExtensions
{
    public static string[] Split(this string text, string separator, StringSplitOptions options) => text.Split(new[] { separator }, options);

    /// <summary>RSA-encrypts the text with the key pair kept in the key container that key names; Base64 out.</summary>
    public static string EncryptRSA(this string text, string key)
    {
        using (var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key }))
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
    }
}

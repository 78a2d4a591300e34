/*
 * Protects key strings with Windows DPAPI at machine scope and reads them back. EncryptKey turns
 * UTF-8 text into a Base64 blob, and DecryptKey reverses it. LoadKeyFromFile trims a file's text
 * and then passes it to DecryptKey. Both directions must use the same entropy array and scope, or
 * Unprotect fails.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 自訂公私鑰加解密與檔案管理 (可與客戶端 / 服務端兩端重複使用)。
/// </summary>
public static class CustomKeyManager {

    // 使用固定的附加熵 (Additional Entropy)，DPAPI 保護時需使用相同的 Entropy。
    private static readonly byte[] s_additionalEntropy = new byte[]
    {
        0x00, 0x00, 0x00, 0x00,
        0x00, 0x00, 0x00, 0x00,
        0x00, 0x00, 0x00, 0x00,
        0x00, 0x00, 0x00, 0x00
    };

    /// <summary>
    /// 以本機範圍的 DPAPI 保護位元組，回傳 Base64 字串。
    /// </summary>
    public static string EncryptKey(string rawKey) {
        // The UTF-8 encoding here must match the decoding in DecryptKey so that non-ASCII keys
        // round-trip.
        byte[] rawBytes = Encoding.UTF8.GetBytes(rawKey);
        byte[] encrypted = ProtectedData.Protect(
            rawBytes,
            s_additionalEntropy,
            DataProtectionScope.LocalMachine
        );
        return Convert.ToBase64String(encrypted);
    }

    /// <summary>
    /// 以 DPAPI 解密 Base64 的密鑰。
    /// </summary>
    public static string DecryptKey(string encryptedBase64) {
        // Throws FormatException when the text is not valid Base64.
        byte[] encryptedBytes = Convert.FromBase64String(encryptedBase64);
        // Throws CryptographicException when the blob was protected on another machine or has been
        // altered.
        byte[] unprotected = ProtectedData.Unprotect(
            encryptedBytes,
            s_additionalEntropy,
            DataProtectionScope.LocalMachine
        );
        return Encoding.UTF8.GetString(unprotected);
    }

    /// <summary>
    /// 從檔案讀取加密後的密鑰字串，並解密回傳。
    /// </summary>
    public static string LoadKeyFromFile(string filePath) {
        if (!File.Exists(filePath)) {
            throw new FileNotFoundException("The key file was not found.");
        }

        // Trim removes surrounding whitespace, such as a trailing newline, before decoding.
        string encryptedBase64 = File.ReadAllText(filePath).Trim();
        return DecryptKey(encryptedBase64);
    }

}

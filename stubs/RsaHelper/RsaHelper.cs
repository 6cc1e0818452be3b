// Stands in for the native crypto library that the payment code calls through RsaHelper
// (RsaEncrypt, LibEncrypt, LibVersion, LibVersion2, LibDataDecrypt); that library can't be had.
// Encryption is real: a fresh AES-256-CBC key and IV seal the UTF-8 text, RSA-OAEP (SHA-1) with
// the stand-in public key below seals the AES key and IV, and the base64 of
// [256-byte RSA block][AES ciphertext] is written to the caller's buffer. The payment-server
// stand-in (stubs/PayServer) holds the matching private key and opens request_data with it.
// Global namespace, because the callers (QuariRel, ObneNex, DalreVo) use the name unqualified.
using System;
using System.Security.Cryptography;
using System.Text;

public static class RsaHelper
{
    /// <summary>Stand-in public key; its private half is in stubs/PayServer.</summary>
    const string PublicKey = "<RSAKeyValue><Modulus>j2Vc3FFH7uFvOKtlOkoAmBYnFLkHO6wed2DywDoohUO6aFJulGlNFeTcfMZaoY9TOzzhp9x8OLNxRtIHFw56kqCjN9jsMTo622nhauE4827iiS3MyYJJYbo9LH5sCS8ZSy/Gv1U5GNOYtTVFvoXqmgoLpx7nEwOEZHvTruuzM1zCq46w/zllAi9glR2isvLO8h13eaC9bWeq/aXbZA7ZUV1bb9xmOVZKOc7KjlQL6DUY5swbgwHqt6bjoGweGElR0ne0ID/Ka3SE055Z3h03W8/i55TfbHxw9qNpFdytzQLb6xkJazr37qJOQHHJfRdVXoRoRr75SoChaKM9QYJ1+Q==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

    /// <summary>Stand-in key shared with the till for LibDataDecrypt (base64 of [16-byte IV][AES-256-CBC ciphertext]).</summary>
    static readonly byte[] DataKey = Encoding.ASCII.GetBytes("till-data-key-stand-in-32-bytes!");

    /// <summary>Writes the interface version of the RsaEncrypt routine. Returns 0.</summary>
    public static int LibVersion(StringBuilder outData, int size)
    {
        return Put(outData, "RSAHELPER-STANDIN-1.0");
    }

    /// <summary>Writes the interface version of the LibEncrypt routine. Returns 0.</summary>
    public static int LibVersion2(StringBuilder outData, int size)
    {
        return Put(outData, "RSAHELPER-STANDIN-2.0");
    }

    /// <summary>Seals data for the payment server. Returns 0, or -1 with an empty buffer on failure.</summary>
    public static int RsaEncrypt(string data, StringBuilder outData, int size)
    {
        return Seal(data, outData);
    }

    /// <summary>The same sealing as RsaEncrypt, used together with LibVersion2.</summary>
    public static int LibEncrypt(string data, StringBuilder outData, int size)
    {
        return Seal(data, outData);
    }

    /// <summary>Opens a text the till sealed with the shared data key. Returns 0, or -1 with an empty buffer.</summary>
    public static int LibDataDecrypt(string data, StringBuilder outData, int size)
    {
        try
        {
            byte[] all = Convert.FromBase64String(data ?? "");
            using (Aes aes = Aes.Create())
            {
                aes.Key = DataKey;
                aes.IV = Sub(all, 0, 16);
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    byte[] plain = dec.TransformFinalBlock(all, 16, all.Length - 16);
                    return Put(outData, Encoding.UTF8.GetString(plain));
                }
            }
        }
        catch (Exception)
        {
            Put(outData, "");
            return -1;
        }
    }

    static int Seal(string data, StringBuilder outData)
    {
        try
        {
            byte[] plain = Encoding.UTF8.GetBytes(data ?? "");
            using (Aes aes = Aes.Create())
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                aes.KeySize = 256;
                aes.GenerateKey();
                aes.GenerateIV();
                byte[] body;
                using (ICryptoTransform enc = aes.CreateEncryptor())
                {
                    body = enc.TransformFinalBlock(plain, 0, plain.Length);
                }
                rsa.FromXmlString(PublicKey);
                byte[] head = rsa.Encrypt(Join(aes.Key, aes.IV), true);
                // The whole text is written: a managed StringBuilder grows past the size the caller gave.
                return Put(outData, Convert.ToBase64String(Join(head, body)));
            }
        }
        catch (Exception)
        {
            Put(outData, "");
            return -1;
        }
    }

    static int Put(StringBuilder outData, string text)
    {
        outData.Length = 0;
        outData.Append(text);
        return 0;
    }

    static byte[] Join(byte[] a, byte[] b)
    {
        byte[] r = new byte[a.Length + b.Length];
        Buffer.BlockCopy(a, 0, r, 0, a.Length);
        Buffer.BlockCopy(b, 0, r, a.Length, b.Length);
        return r;
    }

    static byte[] Sub(byte[] a, int start, int len)
    {
        byte[] r = new byte[len];
        Buffer.BlockCopy(a, start, r, 0, len);
        return r;
    }
}

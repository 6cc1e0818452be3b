// Part of the payment-server stand-in: the private half of the stand-in key pair whose public half
// is in stubs/RsaHelper, and the opening of request_data sealed there.
using System;
using System.Security.Cryptography;
using System.Text;

namespace PayServer
{
    static class StandInKey
    {
        const string PrivateKey = "<RSAKeyValue><Modulus>j2Vc3FFH7uFvOKtlOkoAmBYnFLkHO6wed2DywDoohUO6aFJulGlNFeTcfMZaoY9TOzzhp9x8OLNxRtIHFw56kqCjN9jsMTo622nhauE4827iiS3MyYJJYbo9LH5sCS8ZSy/Gv1U5GNOYtTVFvoXqmgoLpx7nEwOEZHvTruuzM1zCq46w/zllAi9glR2isvLO8h13eaC9bWeq/aXbZA7ZUV1bb9xmOVZKOc7KjlQL6DUY5swbgwHqt6bjoGweGElR0ne0ID/Ka3SE055Z3h03W8/i55TfbHxw9qNpFdytzQLb6xkJazr37qJOQHHJfRdVXoRoRr75SoChaKM9QYJ1+Q==</Modulus><Exponent>AQAB</Exponent><P>phShcnB7VTdYBn5kYEIRCSh2J/Xf58+2ETSyJ0ivV1pv9KxZnGk8aRdkmfJjWz15jKRByMkRDLejGXGA95C02nGz/ta9PclJ5ToAm+nX32WJsRllc6eSCScCHitmaM2PQgcHEkjf7PkLG3ZnmYFeG8eK4F6a5YxJNy1FnpzesCU=</P><Q>3QiPG60DKfMXRdnaH6sasjdigsut9aDAa2ODrvBYNBulUzC8E8aIhjC/ufg9iMI8P9jFsUVrCI7TMuzmtNMwkk/WjdmzcWVjmJ37l6tBgwXDw/gbItRAJfaTNdZAOSIqY3sHosXeh8YMtG5fsDPTugvMZmd9RlZulBHOrmDKTEU=</Q><DP>FymBaqhtSvExAZbXAOW14oUWFXShCX9acQPcZMYqThB61LDEvp+eoTl1+lJnsO3d6dNuqUYBbridsoq15dD0qBJ7e+sO8XMFL0brltMCHFHY5i4YjAyuvUAHd5Wt7qfcduTsA4zOTgpdljLpN+tm6JDnuWr4R1NNUripoPlXxVE=</DP><DQ>dytULPG80PM1Sv3HsmdH/2oI/MffxJyk4cFHkBwZEg8NtaqC3I6fsOm7lQKX+pHudeXjwE3TBUwr5jr/r+JlP5036kbDjpHBftk+emlk6sVC5PdxeffBljY47D/VZHhdLkF4vnO8JKvM0cLoaFGpB5ew3k1Rp4iWGdL4AeBBcZk=</DQ><InverseQ>ZIzIM6+OwREqeXB8LEjDvSsYlpR4wk7bREKshLUgJxEpHaPm9SIY99AVw11lDSiF4xYq1b/gB1XY7Jsia0MadAXY+fCw1a429WNBS9d+XBkXzdUpBxuBNF7lIFZKsxVw5vmGyFIvKsjEtoo7tYVuEbqLfUsy610oLdEnNnJ7Bo8=</InverseQ><D>HbRZsCoGRK3eZFbc+V4rEVZFcj2CChJ1nTUwFDH4AuMs0j+BOK03krl+Ezrju2P9UeAivqsl8Hj7ljgbz+Ln8Uflh8Qf6XKujpU4ZPOS4JqvwssCCRw8J0p1MapepuhizPhwq2H0Gfh7Qc5vTDBhkNdT4qK8K2wnGMmt6CZbUOAuIkfN4gTdZ/waNSHkCiRbIYmu/tKqI7OycMDr0SYKMsqTg2w2eXTq6fTt7qtGMRttsNtSttiihngSXVKeW0f2Q7Nc4AR/F/ACuk20sJtimQ/rwNUi5vfd/CC2rSElBAoOg2PoZeBFLKv70PFY1wfri+Eld4kWM9Gey60YiHWcgQ==</D></RSAKeyValue>";

        /// <summary>Opens base64 of [256-byte RSA-OAEP block holding AES key + IV][AES-256-CBC ciphertext].</summary>
        public static string Open(string sealedText)
        {
            byte[] all = Convert.FromBase64String(sealedText);
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            using (Aes aes = Aes.Create())
            {
                rsa.FromXmlString(PrivateKey);
                int n = rsa.KeySize / 8;
                byte[] head = new byte[n];
                Buffer.BlockCopy(all, 0, head, 0, n);
                byte[] keyIv = rsa.Decrypt(head, true);
                byte[] key = new byte[32], iv = new byte[16];
                Buffer.BlockCopy(keyIv, 0, key, 0, 32);
                Buffer.BlockCopy(keyIv, 32, iv, 0, 16);
                aes.Key = key;
                aes.IV = iv;
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(all, n, all.Length - n));
                }
            }
        }
    }
}

using System.Text;

/// <summary>
/// The encryption calls of MU, handed on to RsaHelper (the native crypto library).
/// </summary>
public static partial class MU
{
    /// <summary>
    /// Encrypts a request_data text with RsaHelper.RsaEncrypt.
    /// </summary>
    public static string DllEncrypt(string content)
    {
        StringBuilder sb = new StringBuilder(2048);
        RsaHelper.RsaEncrypt(content, sb, 2048);
        return sb.ToString();
    }

    /// <summary>
    /// The key version RsaHelper.LibVersion reports; sent as version with each request.
    /// </summary>
    public static string DllVersion()
    {
        StringBuilder sb = new StringBuilder(2048);
        RsaHelper.LibVersion(sb, 2048);
        return sb.ToString();
    }
}

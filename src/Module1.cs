namespace Obsalin
{
    /// <summary>
    /// The program hides its strings behind SERT. This build decodes none of them: SERT hands the text
    /// back as it is, so a hidden string reaches its caller as the encoded text, or empty.
    /// </summary>
    public static class Module1
    {
        public static string SERT(string text, int key) => text;
    }
}

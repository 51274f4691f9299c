namespace PdfEditor.BLL
{
    /// <summary>Build flavour of the program (AppEnvironment.VersionType).</summary>
    public enum VersionType
    {
        Release,
        Beta,
        Debug
    }
}

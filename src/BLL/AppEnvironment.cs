namespace PdfEditor.BLL
{
    public static class AppEnvironment
    {
        public static readonly VersionType VersionType =
#if BETA
                VersionType.Beta;
#elif DEBUG 
                VersionType.Debug;
#else
                VersionType.Release;
#endif
    }
}

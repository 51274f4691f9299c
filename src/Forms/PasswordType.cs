namespace PdfEditor.Forms
{
    /// <summary>
    /// Which password PasswordForm asks for.
    /// </summary>
    public enum PasswordType
    {
        Unknow,
        Owner,
        Both,
        OpenDocumentWithOwnerPassword
    }
}

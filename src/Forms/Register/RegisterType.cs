namespace PdfEditor.Forms.Register
{
    /// <summary>
    /// Registered is 0 and Unregistered is 1, by declaration order.
    /// </summary>
    public enum RegisterType
    {
        Registered,
        Unregistered
    }
}

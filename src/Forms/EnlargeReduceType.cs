namespace PdfEditor.Forms
{
    /// <summary>
    /// Enlarge is 0 and Reduce is 1, by declaration order.
    /// </summary>
    public enum EnlargeReduceType
    {
        Enlarge,
        Reduce
    }
}

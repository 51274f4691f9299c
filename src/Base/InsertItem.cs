/*
 * Pairs an InsertItemType with a string value; as a struct, it is copied on each assignment.
 */
using System.Security.AccessControl;
namespace PdfEditor.Base
{
    public struct InsertItem
    {

        public InsertItemType InsertItemType;

        public string Value;

        public InsertItem(InsertItemType charType, string val)
        {
            this.InsertItemType = charType;
            Value = val;
        }
    }
}

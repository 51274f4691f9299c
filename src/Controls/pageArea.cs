namespace PdfEditor.Controls
{
    /// <summary>
    /// Holds a start and end page number as a value type, so assigning it copies both numbers; the
    /// default value has both set to zero.
    /// </summary>
    public struct pageArea
    {
       private int startPageNum;
       private int endPageNum;



       public int StartPageNum
       {
           get
           {
               return this.startPageNum;
           }
           set
           {
               this.startPageNum = value;
           }
       }

       public int EndPageNum
       {
           get
           {
               return this.endPageNum;
           }
           set
           {
               this.endPageNum = value;
           }
       }

       /// <summary>
       /// Stores both numbers exactly as given, with no check that start is at most end.
       /// </summary>
       public pageArea(int startPageNum,int endPageNum)
       {
           this.startPageNum = startPageNum;
           this.endPageNum = endPageNum;
       }
           
              
    }
}

/*
 * Holds the settings for one conversion job: the source and output paths, the source passwords,
 * the output format and the pages to convert.
 */
using System.Collections.Generic;

namespace PdfEditor.BLL
{
    //转换文件设置类
    public class ConverterFileInfo
    {
        public ConverterFileInfo()
        {
            // PageList is created here and has a private setter, so callers fill this one list
            // instead of replacing it.
            PageList = new List<int>();
        }

        public string SrcFile { get; set; }   //源文件路径
        public string OutFile { get; set; }   //目标文件路径
        public string OwnerPassWord { get; set; }   //源文件拥有者的口令。
        public string UserPassWord { get; set; }    //源文件的唯一口。
        public FileFormat OutFormat;          //输出类型
        public List<int> PageList { get; private set; }  //要转换的页列表，空则全部转换
    }
}

/*
 * The conversion control flags are static fields, so they act as process-wide settings shared by
 * every caller rather than as values carried by each instance of the struct.
 */
using System;
using System.Runtime.InteropServices;

namespace PdfEditor.BLL
{
    ///<summary>文件控制标志</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TFileCtrlFlag
    {
        //jpeg压缩选项
        public static UInt32 CtrlJpegRatio;

        //生成图片选项
        public static UInt32 CtrlGenImage;

        //设置背景色
        public static UInt32 CtrlSetBKColor;

        //生成跳转链接
        public static UInt32 CtrlGenLink = 1;
        public static bool IsOption = false;
    }
}

// Stand-in for the document converter wsBusinessFilesLib: the value types, enums and call-back interface of its API.
using System;
using System.Runtime.InteropServices;

namespace wsBusinessFilesLib
{
    public enum TCapability { cRead, cWrite }

    public enum TNoteType { ntStatus, ntInfo, ntWarning, ntError }

    public enum TInfo { iStart, iDone, iCancel }

    /// <summary>Kinds of a progress report; the numbers are the converter's message flags (Failed = its error flag 2).</summary>
    public enum ProgressType { Progress = 0, Finished = 1, Failed = 2 }

    /// <summary>One notification: mLevel is the percentage of the current page for ntStatus, mInfo the event for ntInfo.</summary>
    public struct TNotify
    {
        public TInfo mInfo;
        public int mLevel;
    }

    /// <summary>What a document plug-in is: its name ("PDF documents iterator" ...), the file type and its version.</summary>
    public struct TFileObjectInfo
    {
        public string mName;
        public string mFileType;
        public string mFileVersion;
    }

    /// <summary>Password block handed to DocObject.Control(emCtrlSetPasswd); the strings are BSTRs.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TPasswdInfo
    {
        public IntPtr mName;
        public IntPtr mOwerPasswd;
        public IntPtr mUserPasswd;
        public int mPages;
    }

    /// <summary>One line of the trial notice handed to DocObject.Control(emCtrlRegisterInfo); the strings are BSTRs, mSizeY the size in points.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public class RegisterInfo
    {
        public IntPtr Caption;
        public IntPtr mFont;
        public int mPosX;
        public int mPosY;
        public int mSizeX;
        public int mSizeY;
    }

    /// <summary>A message of the converter; progress reports that carry none pass null.</summary>
    public class MsgItem
    {
    }

    /// <summary>Receives the notifications of a running OperationCtrl.</summary>
    public interface IRevNotify
    {
        void Rev(TNoteType NoteType, ref TNotify Notify);
    }

    public interface IDocObject
    {
        void Control(int code, IntPtr data);
    }
}

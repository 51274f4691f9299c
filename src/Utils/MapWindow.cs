/*
 * Hidden 1×1 form whose window receives WM_COPYDATA messages carrying a file list from another
 * instance and passes it to the editor to open. It hides itself on load and again when shown, so
 * it never appears on screen.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace PdfEditor.Utils
{
    public class MapWindow : Form
    {
        //构造函数
        public MapWindow()
        {

            this.Width = 1;
            this.Height = 1;
        }

        //重载加载事件
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.Visible = false;
        }

        //重载显示事件
        protected override void OnShown(EventArgs e)
        {
            //进行显示处理。
            base.OnShown(e);
            this.Hide();

        }

        //接收消息
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case SingletonUtil.WM_COPYDATA:
                    // Only WM_COPYDATA whose wParam is CM_OPENFILE is handled; all other messages
                    // go to the base handler.
                    switch (m.WParam.ToInt32())
                    {
                        case SingletonUtil.CM_OPENFILE:
                            CopyData cd = (CopyData)Marshal.PtrToStructure(m.LParam, typeof(CopyData));
                            string strLpDate = cd.lpData;
                            // lpData holds paths joined by '*'; for example, "a.pdf*b.pdf" opens
                            // two files.
                            string[] filesInfo = strLpDate.Split('*');
                            EditorFormMgr.Instance.OpenPDFFiles(filesInfo);
                            // Returning here skips base.DefWndProc, so the message counts as
                            // handled.
                            return;
                    }
                    break;
            }

            base.DefWndProc(ref m);
        }
    }
}

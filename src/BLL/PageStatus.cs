using System;

namespace PdfEditor.BLL
{
    /// <summary>
    /// Editing state shared by the page views of a document: the current tool and the step each tool is at.
    /// Changing the tool remembers the one before (OldToolType, and the last reading tool in OldReadType),
    /// puts the annotation tool's step back to InitStatus when that tool is left, and
    /// raises PageStatusChanged. The annotation tool takes effect with its status, which the program sets right
    /// after the tool: its change is raised when the status is set (or before the next change of tool), so the
    /// page views act on the new tool with its new status.
    /// </summary>
    public class PageStatus
    {
        private ToolType toolType = ToolType.Read;
        private AnnotationEditStatus annotationStatus;
        private PageStatusChangedArgs pendingArgs;

        public PageStatus()
        {
            this.OldToolType = ToolType.Read;
            this.OldReadType = ToolType.Read;
        }

        public event EventHandler<PageStatusChangedArgs> PageStatusChanged;

        public ToolType ToolType
        {
            get { return this.toolType; }
            set
            {
                if (value == this.toolType)
                {
                    return;
                }
                this.RaisePending();
                PageStatusChangedArgs args = new PageStatusChangedArgs(this.toolType, this.StatusOf(this.toolType));
                this.OldToolType = this.toolType;
                if (this.toolType == ToolType.Read || this.toolType == ToolType.Hand)
                {
                    this.OldReadType = this.toolType;
                }
                else if (this.toolType == ToolType.AnnotationEdit)
                {
                    // A later switch back (as Insert Note to Text makes) finds no text markup pending.
                    this.AnnotationStatus = AnnotationEditStatus.InitStatus;
                }
                this.toolType = value;
                if (value == ToolType.AnnotationEdit)
                {
                    this.pendingArgs = args;
                    return;
                }
                this.OnPageStatusChanged(args);
            }
        }

        /// <summary>The tool in use before the current one.</summary>
        public ToolType OldToolType { get; set; }

        /// <summary>The reading tool (Read or Hand) last in use, where drawing tools return to.</summary>
        public ToolType OldReadType { get; set; }

        public AnnotationEditStatus AnnotationStatus
        {
            get { return this.annotationStatus; }
            set
            {
                this.annotationStatus = value;
                this.RaisePending();
            }
        }

        public LinkEditStatus LinkEditStatus { get; set; }

        public TextEditStatus TextEditStatus { get; set; }

        /// <summary>Raises the change to the annotation tool that waits for its status.</summary>
        private void RaisePending()
        {
            PageStatusChangedArgs args = this.pendingArgs;
            this.pendingArgs = null;
            if (args != null)
            {
                this.OnPageStatusChanged(args);
            }
        }

        private void OnPageStatusChanged(PageStatusChangedArgs args)
        {
            if (this.PageStatusChanged != null)
            {
                this.PageStatusChanged(this, args);
            }
        }

        private int StatusOf(ToolType tool)
        {
            switch (tool)
            {
                case ToolType.AnnotationEdit:
                    return (int)this.AnnotationStatus;
                case ToolType.LinkEdit:
                    return (int)this.LinkEditStatus;
                case ToolType.TextEdit:
                    return (int)this.TextEditStatus;
                default:
                    return 0;
            }
        }

        /// <summary>The tool left and the step it was at.</summary>
        public class PageStatusChangedArgs : EventArgs
        {
            public PageStatusChangedArgs(ToolType orgToolType, int orgStatus)
            {
                this.OrgToolType = orgToolType;
                this.OrgStatus = orgStatus;
            }

            public ToolType OrgToolType { get; private set; }

            public int OrgStatus { get; private set; }
        }
    }
}

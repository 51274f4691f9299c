namespace PdfEditor.Forms
{
    /// <summary>
    /// Passes document, edit-mode, selection and permission changes on to the window, which
    /// enables its ribbon and menus to match (EditorForm.ModifyMenuState).
    /// </summary>
    public class MenuStateMgr
    {
        public delegate void StateChangeEventHandler(StateType stateType);

        public event StateChangeEventHandler StateChange;

        public void SetMenuState(StateType stateType)
        {
            StateChangeEventHandler handler = StateChange;
            if (handler != null)
                handler(stateType);
        }
    }
}

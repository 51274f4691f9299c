/*
 * Declares the editor form's menu captions as static read-only strings, each built from an
 * ML.GetText call with a key and an English text, plus one static flag shared by the form class.
 */
using System.Windows.Forms;

using WUL.Ctrls;
using WUL.RibbonCtrls;
using WUL.Localization;

using PdfEditor.Controls;

namespace PdfEditor.Forms
{
	/// <summary>
	/// 编辑窗体
	/// </summary>
	public partial class EditorForm : BaseForm
	{
		/// <summary>
		/// These values are computed once, when EditorForm's static fields are first initialized,
		/// and keep those values afterwards, whatever ML.GetText would return on a later call.
		/// </summary>
		static readonly string saveKey = ML.GetText("Menu_Save", "Save");
		static readonly string saveAsKey = ML.GetText("Menu_SaveAs", "Save As");
		static readonly string emailKey = ML.GetText("Menu_Email", "Attach to Email");
		static readonly string exportKey = ML.GetText("Menu_ToWord", "Export to Word");
		static readonly string openKey = ML.GetText("Menu_Open", "Open");
		static readonly string closeKey = ML.GetText("Menu_Close", "Close");
		static readonly string infoKey = ML.GetText("Menu_Info", "Info");
		static readonly string recentKey = ML.GetText("Menu_Recent", "Recent");
		static readonly string printKey = ML.GetText("Menu_Print", "Print");
		static readonly string helpKey = ML.GetText("Menu_Help", "Help");
		static readonly string optionKey = ML.GetText("Menu_Options", "Options");
		static readonly string exitKey = ML.GetText("Menu_Exit", "Exit");

		/// <summary>
		/// Being static, this flag is shared by every EditorForm instance; it stays false until
		/// some code sets it.
		/// </summary>
		static bool canUpgradeGloble = false;
	}
}

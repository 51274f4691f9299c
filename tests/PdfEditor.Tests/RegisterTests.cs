/*
 * Fills in the registration dialog, presses Register and collects the one dialog text it produces.
 * The tests then check that text against the form's message constants and confirm that
 * RegisterMgr.Singleton still reports it is not registered.
 */
using PdfEditor.BLL;
using PdfEditor.Forms;
using WUL.Ctrls;
using Xunit;

namespace PdfEditor.Tests
{
    /// <summary>Registering is refused by the licence server; the program stays on trial.</summary>
    public class RegisterTests
    {
        static string Register(string email, string code)
        {
            using (var form = new RegisterForm())
            {
                form.Show();
                Gui.Field<GEdit>(form, "edtEmail").Text = email;
                Gui.Field<GEdit>(form, "edtCode").Text = code;
                // Assert.Single requires exactly one dialog, so a second message or none fails the
                // test.
                var dialogs = Gui.WithDialogs(() => Gui.Click(form, "btnRegister_Click"));
                Assert.Single(dialogs);
                return dialogs[0];
            }
        }

        [Fact]
        public void WellFormedRegistrationIsRefusedByTheServer()
        {
            Assert.Contains(RegisterForm.Str_RegFailed, Register("someone@example.com", "ANY-CODE-1234"));
            Assert.False(RegisterMgr.Singleton.Registered);
            // Calling DoRegistration directly with an empty middle argument also returns false.
            Assert.False(RegisterMgr.Singleton.DoRegistration("someone@example.com", "", "ANY-CODE-1234"));
        }

        [Fact]
        public void MalformedEmailIsRejectedBeforeTheServerIsAsked()
        {
            // An address without the expected form gets the invalid-email message instead of the
            // failure message.
            Assert.Contains(RegisterForm.Str_InvalidEmail, Register("not-an-email", "ANY-CODE-1234"));
            Assert.False(RegisterMgr.Singleton.Registered);
        }
    }
}

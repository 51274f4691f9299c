/*
 * Holds one RegisterType value, set once in the constructor and exposed only for reading.
 */
namespace PdfEditor.Forms.Register
{
    public class RegisterEventArgs
    {
        private RegisterType registerType;

        public RegisterEventArgs(RegisterType registerType)
        {
            this.registerType = registerType;
        }

        public RegisterType RegisterType
        {
            get { return registerType; }
        }
    }
}

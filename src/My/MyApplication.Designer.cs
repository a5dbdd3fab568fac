using System.ComponentModel;
using System.CodeDom.Compiler;

namespace GetDPI.My {
    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("MyTemplate", "10.0.0.0")]
    internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.ConsoleApplicationBase {
        public MyApplication() {}
    }
}

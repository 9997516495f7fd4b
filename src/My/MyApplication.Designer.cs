namespace CR13.My;

[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
[System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerHidden()]
    [System.STAThread()]
    internal static void Main(string[] Args)
    {
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(UseCompatibleTextRendering);
        MyProject.Application.Run(Args);
    }

    public MyApplication() : base(Microsoft.VisualBasic.ApplicationServices.AuthenticationMode.Windows)
    {
        IsSingleInstance = true;
        EnableVisualStyles = true;
        SaveMySettingsOnExit = true;
        ShutdownStyle = Microsoft.VisualBasic.ApplicationServices.ShutdownMode.AfterMainFormCloses;
    }

    protected override void OnCreateMainForm()
    {
        MainForm = global::CR13.My.MyProject.Forms.Form1;
    }
}

namespace CR13.My;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::Microsoft.VisualBasic.HideModuleName()]
[global::Microsoft.VisualBasic.CompilerServices.StandardModule()]
internal sealed class MySettingsProperty
{
    [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
    internal static global::CR13.My.MySettings Settings
    {
        get
        {
            return MySettings.Default;
        }
    }
}

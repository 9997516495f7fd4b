namespace CR13.My.Resources;

/// <summary>
///  Indica la stringa di ricerca fortemente tipizzata, localizzata, ecc.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::Microsoft.VisualBasic.HideModuleName()]
[global::Microsoft.VisualBasic.CompilerServices.StandardModule()]
internal sealed class Resources
{
    private static global::System.Resources.ResourceManager? s_resourceMan;
    private static global::System.Globalization.CultureInfo? s_resourceCulture;

    /// <summary>
    ///  Restituisce l'istanza memorizzata nella cache di ResourceManager usata da questa classe.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (ReferenceEquals(s_resourceMan, null))
            {
                var manager = new global::System.Resources.ResourceManager("CR13.Resources", typeof(Resources).Assembly);
                s_resourceMan = manager;
            }
            return s_resourceMan;
        }
    }

    /// <summary>
    ///  Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le ricerche di risorse eseguite utilizzando
    ///  questa classe fortemente tipizzata.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo? Culture
    {
        get
        {
            return s_resourceCulture;
        }
        set
        {
            s_resourceCulture = value;
        }
    }
}

namespace CR13.My;

using global::Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[global::Microsoft.VisualBasic.HideModuleName()]
[global::Microsoft.VisualBasic.CompilerServices.StandardModule()]
[global::System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
internal sealed class MyProject
{
    private static readonly ThreadSafeObjectProvider<global::CR13.My.MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<global::CR13.My.MyComputer>();
    private static readonly ThreadSafeObjectProvider<global::CR13.My.MyApplication> m_AppObjectProvider = new ThreadSafeObjectProvider<global::CR13.My.MyApplication>();
    private static readonly ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.User> m_UserObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.User>();
    private static ThreadSafeObjectProvider<MyForms> m_MyFormsObjectProvider = new ThreadSafeObjectProvider<MyForms>();
    private static readonly ThreadSafeObjectProvider<MyWebServices> m_MyWebServicesObjectProvider = new ThreadSafeObjectProvider<MyWebServices>();

    [global::System.ComponentModel.Design.HelpKeyword("My.Computer")]
    internal static global::CR13.My.MyComputer Computer
    {
        [global::System.Diagnostics.DebuggerHidden()]
        get
        {
            return m_ComputerObjectProvider.GetInstance;
        }
    }

    [global::System.ComponentModel.Design.HelpKeyword("My.Application")]
    internal static global::CR13.My.MyApplication Application
    {
        [global::System.Diagnostics.DebuggerHidden()]
        get
        {
            return m_AppObjectProvider.GetInstance;
        }
    }

    [global::System.ComponentModel.Design.HelpKeyword("My.User")]
    internal static Microsoft.VisualBasic.ApplicationServices.User User
    {
        [global::System.Diagnostics.DebuggerHidden()]
        get
        {
            return m_UserObjectProvider.GetInstance;
        }
    }

    [global::System.ComponentModel.Design.HelpKeyword("My.Forms")]
    internal static global::CR13.My.MyProject.MyForms Forms
    {
        [global::System.Diagnostics.DebuggerHidden()]
        get
        {
            return m_MyFormsObjectProvider.GetInstance;
        }
    }

    [global::System.ComponentModel.Design.HelpKeyword("My.WebServices")]
    internal static global::CR13.My.MyProject.MyWebServices WebServices
    {
        [global::System.Diagnostics.DebuggerHidden()]
        get
        {
            return m_MyWebServicesObjectProvider.GetInstance;
        }
    }

    [global::Microsoft.VisualBasic.MyGroupCollection("System.Windows.Forms.Form", "Create__Instance__", "Dispose__Instance__", "My.MyProject.Forms")]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal sealed class MyForms
    {
        public global::CR13.Form1? m_Form1;

        [global::System.ThreadStatic()]
        private static Hashtable? m_FormBeingCreated;

        public global::CR13.Form1 Form1
        {
            get
            {
                m_Form1 = Create__Instance__(m_Form1);
                return m_Form1!;
            }
            set
            {
                if (ReferenceEquals(value, m_Form1))
                {
                    return;
                }
                if (value != null)
                {
                    throw new ArgumentException("Property can only be set to Nothing");
                }
                Dispose__Instance__(ref m_Form1);
            }
        }

        [global::System.Diagnostics.DebuggerHidden()]
        private static T? Create__Instance__<T>(T? Instance) where T : global::System.Windows.Forms.Form, new()
        {
            if (Instance == null || Instance.IsDisposed)
            {
                if (m_FormBeingCreated != null)
                {
                    if (m_FormBeingCreated.ContainsKey(typeof(T)))
                    {
                        throw new InvalidOperationException(global::Microsoft.VisualBasic.CompilerServices.Utils.GetResourceString("WinForms_RecursiveFormCreate"));
                    }
                }
                else
                {
                    m_FormBeingCreated = new Hashtable();
                }
                m_FormBeingCreated.Add(typeof(T), null);
                try
                {
                    return Activator.CreateInstance<T>();
                }
                catch (global::System.Reflection.TargetInvocationException ex) when (ex.InnerException != null)
                {
                    string message = global::Microsoft.VisualBasic.CompilerServices.Utils.GetResourceString("WinForms_SeeInnerException", ex.InnerException.Message);
                    throw new InvalidOperationException(message, ex.InnerException);
                }
                finally
                {
                    m_FormBeingCreated.Remove(typeof(T));
                }
            }
            return Instance;
        }

        [global::System.Diagnostics.DebuggerHidden()]
        private void Dispose__Instance__<T>(ref T? instance) where T : global::System.Windows.Forms.Form
        {
            instance!.Dispose();
            instance = default;
        }

        [global::System.Diagnostics.DebuggerHidden()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public MyForms() : base()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override bool Equals(object? o)
        {
            return base.Equals(o);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal new Type GetType()
        {
            return typeof(MyForms);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override string ToString()
        {
            return base.ToString();
        }
    }

    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::Microsoft.VisualBasic.MyGroupCollection("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
    internal sealed class MyWebServices
    {
        [global::System.Diagnostics.DebuggerHidden()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override bool Equals(object? o)
        {
            return base.Equals(o);
        }

        [global::System.Diagnostics.DebuggerHidden()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [global::System.Diagnostics.DebuggerHidden()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal new Type GetType()
        {
            return typeof(MyWebServices);
        }

        [System.Diagnostics.DebuggerHidden()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override string ToString()
        {
            return base.ToString();
        }

        [global::System.Diagnostics.DebuggerHidden()]
        private static T Create__Instance__<T>(T instance) where T : new()
        {
            if (instance == null)
            {
                return Activator.CreateInstance<T>();
            }
            return instance;
        }

        [global::System.Diagnostics.DebuggerHidden()]
        private void Dispose__Instance__<T>(ref T instance)
        {
            instance = default!;
        }

        [System.Diagnostics.DebuggerHidden()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public MyWebServices() : base()
        {
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal sealed class ThreadSafeObjectProvider<T> where T : new()
    {
        [ThreadStatic()]
        private static T m_ThreadStaticValue = default!;

        internal T GetInstance
        {
            [System.Diagnostics.DebuggerHidden()]
            get
            {
                if (m_ThreadStaticValue == null)
                {
                    m_ThreadStaticValue = Activator.CreateInstance<T>();
                }
                return m_ThreadStaticValue;
            }
        }

        [System.Diagnostics.DebuggerHidden()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ThreadSafeObjectProvider() : base()
        {
        }
    }
}

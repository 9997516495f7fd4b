namespace CR13;

using global::Microsoft.VisualBasic;
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Drawing;
using global::System.Runtime.CompilerServices;
using global::System.Windows.Forms;

[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
public partial class Form1 : global::System.Windows.Forms.Form
{
    // Form esegue l'override del metodo Dispose per pulire l'elenco dei componenti.
    [global::System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    // Richiesto da Progettazione Windows Form
    private global::System.ComponentModel.IContainer components = default!;

    [AccessedThroughProperty("Button1")]
    private global::System.Windows.Forms.Button _Button1 = default!;

    [AccessedThroughProperty("Label1")]
    private global::System.Windows.Forms.Label _Label1 = default!;

    [AccessedThroughProperty("Button2")]
    private global::System.Windows.Forms.Button _Button2 = default!;

    // NOTA: la procedura che segue è richiesta da Progettazione Windows Form
    // Può essere modificata in Progettazione Windows Form.  
    // Non modificarla nell'editor del codice.
    [global::System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::CR13.Form1));
        Button1 = new global::System.Windows.Forms.Button();
        Label1 = new global::System.Windows.Forms.Label();
        Button2 = new global::System.Windows.Forms.Button();
        SuspendLayout();
        // 
        // Button1
        // 
        Button1.Location = new global::System.Drawing.Point(26, 81);
        Button1.Name = "Button1";
        Button1.Size = new global::System.Drawing.Size(114, 27);
        Button1.TabIndex = 0;
        Button1.Text = "Avvia Installazione";
        Button1.UseVisualStyleBackColor = true;
        Button1.Visible = false;
        // 
        // Label1
        // 
        Label1.Location = new global::System.Drawing.Point(13, 13);
        Label1.Name = "Label1";
        Label1.Size = new global::System.Drawing.Size(291, 65);
        Label1.TabIndex = 1;
        Label1.Text = "Label1";
        // 
        // Button2
        // 
        Button2.Location = new global::System.Drawing.Point(167, 81);
        Button2.Name = "Button2";
        Button2.Size = new global::System.Drawing.Size(114, 27);
        Button2.TabIndex = 2;
        Button2.Text = "Esci";
        Button2.UseVisualStyleBackColor = true;
        Button2.Visible = false;
        // 
        // Form1
        // 
        AutoScaleDimensions = new global::System.Drawing.SizeF(6.0f, 13.0f);
        AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new global::System.Drawing.Size(316, 120);
        Controls.Add(Button2);
        Controls.Add(Label1);
        Controls.Add(Button1);
        Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "Form1";
        ShowInTaskbar = false;
        Text = "Installazione di CrystalReport13 per NegoziCS";
        TopMost = true;
        ResumeLayout(false);
    }

    internal virtual global::System.Windows.Forms.Button Button1
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Button1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [System.Diagnostics.DebuggerNonUserCode()]
        set
        {
            var handler = new EventHandler(Button1_Click);
            if (_Button1 != null)
            {
                _Button1.Click -= handler;
            }
            _Button1 = value;
            if (_Button1 != null)
            {
                _Button1.Click += handler;
            }
        }
    }

    internal virtual global::System.Windows.Forms.Label Label1
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Label1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [System.Diagnostics.DebuggerNonUserCode()]
        set
        {
            _Label1 = value;
        }
    }

    internal virtual global::System.Windows.Forms.Button Button2
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Button2;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        [System.Diagnostics.DebuggerNonUserCode()]
        set
        {
            var handler = new EventHandler(Button2_Click);
            if (_Button2 != null)
            {
                _Button2.Click -= handler;
            }
            _Button2 = value;
            if (_Button2 != null)
            {
                _Button2.Click += handler;
            }
        }
    }
}

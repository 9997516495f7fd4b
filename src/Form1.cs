/*
 * Checks whether the 13.x runtime is present and, if not, downloads the matching 32- or 64-bit MSI
 * into the root of C:\ and installs it silently with msiexec. Main drives the whole flow, calling
 * IsSys64Bit, getInstalled, download and installa in that order. Each step logs to CR13.txt in the
 * current directory and reports failure as false rather than throwing. On success the app ends; on
 * failure the window returns with buttons to retry or exit.
 */
namespace CR13;

using global::System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using global::System.Windows.Forms;
using global::Microsoft.VisualBasic;
using global::Microsoft.VisualBasic.CompilerServices;
using global::Microsoft.Win32;

public partial class Form1 : Form
{
    public Form1()
    {
        // The Load handler calls Main, so the install begins as the form loads, before it is first
        // shown; Button1 runs the same Main again.
        Load += new EventHandler(Form1_Load);
        InitializeComponent();
    }

    private bool IsSys64Bit()
    {
        string? architecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
        string? wowArchitecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
        // A 32-bit process on 64-bit Windows sees "x86" here but also has PROCESSOR_ARCHITEW6432
        // set, so only plain x86 with no WOW value counts as 32-bit; any other value, even a
        // missing one, gives true.
        if (architecture == "x86" && wowArchitecture == null)
        {
            return false;
        }
        return true;
    }

    private bool getInstalled(bool sys64)
    {
        bool installed;
        try
        {
            string valueName = "CRRuntime32Version";
            if (sys64)
            {
                valueName = "CRRuntime64Version";
            }
            // Only a version string beginning "13." counts as installed; a missing value falls
            // back to the empty default and gives false.
            installed = Conversions.ToString(Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\SAP BusinessObjects\\Crystal Reports for .NET Framework 4.0\\Crystal Reports", valueName, "")).StartsWith("13.");
        }
        catch (Exception ex)
        {
            My.MyProject.Computer.FileSystem.WriteAllText(".\\CR13.txt", Conversions.ToString(DateAndTime.Now) + ": err. registro:" + ex.Message + "\r\n", true, Encoding.Default);
            // A registry failure is logged and treated as not installed, which leads Main to
            // attempt the download.
            installed = false;
        }
        return installed;
    }

    private bool download(string fileName)
    {
        bool result;
        try
        {
            // An MSI already in C:\ is reused without a new download and counted as success, so a
            // bad leftover file is only replaced after a failed install deletes it.
            if (!My.MyProject.Computer.FileSystem.FileExists("C:\\" + fileName))
            {
                My.MyProject.Computer.FileSystem.WriteAllText(".\\CR13.txt", Conversions.ToString(DateAndTime.Now) + ": inizio download " + fileName + "\r\n", true, Encoding.Default);
                // Arguments are no credentials, no progress UI, a 500000 ms connection timeout and
                // overwrite enabled.
                My.MyProject.Computer.Network.DownloadFile("http://downloads.example/documents/CR13/" + fileName, "C:\\" + fileName, "", "", false, 500000, true);
                My.MyProject.Computer.FileSystem.WriteAllText(".\\CR13.txt", Conversions.ToString(DateAndTime.Now) + ": termine download " + fileName + "\r\n", true, Encoding.Default);
                // After a short pause the file's presence is checked again, and only that decides
                // the result.
                Thread.Sleep(500);
                if (My.MyProject.Computer.FileSystem.FileExists("C:\\" + fileName))
                {
                    result = true;
                }
                else
                {
                    Label1.Text = "Errore nel Download del file.";
                    result = false;
                }
            }
            else
            {
                My.MyProject.Computer.FileSystem.WriteAllText(".\\CR13.txt", Conversions.ToString(DateAndTime.Now) + ": file già presente " + fileName + "\r\n", true, Encoding.Default);
                result = true;
            }
        }
        catch (Exception ex)
        {
            My.MyProject.Computer.FileSystem.WriteAllText(".\\CR13.txt", Conversions.ToString(DateAndTime.Now) + ": err. downl.: " + ex.Message + "\r\n", true, Encoding.Default);
            result = false;
        }
        return result;
    }

    private bool installa(string fileName)
    {
        bool result;
        try
        {
            My.MyProject.Computer.FileSystem.WriteAllText(".\\CR13.txt", Conversions.ToString(DateAndTime.Now) + ": inizio installazione " + fileName + "\r\n", true, Encoding.Default);
            // /qn runs the installer with no UI, and WaitForExit blocks the UI thread until
            // msiexec ends.
            Process process = Process.Start("msiexec.exe", "/i \"c:\\" + fileName + "\" /qn");
            process.WaitForExit();
            My.MyProject.Computer.FileSystem.WriteAllText(".\\CR13.txt", Conversions.ToString(DateAndTime.Now) + ": fine installazione " + fileName + "\r\n", true, Encoding.Default);
            // Exit code 0 is success and 3010 is success with a reboot required; anything else
            // counts as failure.
            result = process.ExitCode == 0 || process.ExitCode == 3010;
            if (!result)
            {
                // Deleting the MSI after a failure forces a fresh download on the next attempt.
                My.MyProject.Computer.FileSystem.DeleteFile("C:\\" + fileName);
            }
        }
        catch (Exception ex)
        {
            My.MyProject.Computer.FileSystem.WriteAllText(".\\CR13.txt", Conversions.ToString(DateAndTime.Now) + ": err. installaz.: " + ex.Message + "\r\n", true, Encoding.Default);
            result = false;
        }
        return result;
    }

    private void Button1_Click(object? sender, EventArgs e)
    {
        Main();
    }

    private void Main()
    {
        bool success = false;
        Button1.Visible = false;
        Label1.Text = "Dowload in corso .... Non scollegarsi da internet.";
        try
        {
            Cursor = Cursors.WaitCursor;
            WindowState = FormWindowState.Minimized;
            bool sys64 = IsSys64Bit();
            // This write opens the log with append false, so each run of Main starts a new
            // CR13.txt; every later write appends.
            My.MyProject.Computer.FileSystem.WriteAllText(".\\CR13.txt", Conversions.ToString(DateAndTime.Now) + ": sistema " + (sys64 ? "x64" : "x86") + "\r\n", false, Encoding.Default);
            if (!getInstalled(sys64))
            {
                Interaction.MsgBox("Avvio installazione CR13: restate collegati ad Internet fino al termine dell'installazione.", MsgBoxStyle.Exclamation | MsgBoxStyle.SystemModal, "Installazione di CrystalReport13 per NegoziCS");
                string fileName;
                if (sys64)
                {
                    fileName = "CRRuntime_64bit_13_0_2.msi";
                }
                else
                {
                    fileName = "CRRuntime_32bit_13_0_2.msi";
                }
                if (download(fileName))
                {
                    success = installa(fileName);
                }
            }
            else
            {
                success = true;
                My.MyProject.Computer.FileSystem.WriteAllText(".\\CR13.txt", Conversions.ToString(DateAndTime.Now) + ": CR13 già installato.\r\n", true, Encoding.Default);
            }
        }
        catch (Exception ex)
        {
            My.MyProject.Computer.FileSystem.WriteAllText(".\\CR13.txt", Conversions.ToString(DateAndTime.Now) + ": errore " + ex.Message + "\r\n", true, Encoding.Default);
        }
        finally
        {
            Cursor = Cursors.Default;
            // On success the form closes and the app ends; otherwise both buttons are shown so the
            // user can retry through Button1 or leave through Button2.
            if (success)
            {
                Interaction.MsgBox("Installazione CR13 completata.", MsgBoxStyle.Information | MsgBoxStyle.SystemModal, "Installazione di CrystalReport13 per NegoziCS");
                Close();
                ProjectData.EndApp();
            }
            else
            {
                Label1.Text = "Installazione CR13 non riuscita.";
                // Lets the label repaint before the modal message box blocks the thread.
                Application.DoEvents();
                Button1.Visible = true;
                Button2.Visible = true;
                WindowState = FormWindowState.Normal;
                Interaction.MsgBox("Installazione di Crystal Report 13 per NegoziCS: Installazione NON RIUSCITA !\r\nPremi il tasto 'Avvia Installazione' per ri-eseguire l'installazione.", MsgBoxStyle.SystemModal, "Installazione di CrystalReport13 per NegoziCS");
            }
        }
    }

    private void Form1_Load(object? sender, EventArgs e)
    {
        Main();
    }

    private void Button2_Click(object? sender, EventArgs e)
    {
        // The app ends only when the user answers Yes; No leaves the form open.
        if (Interaction.MsgBox("Sei sicura di voler uscire?", MsgBoxStyle.YesNo | MsgBoxStyle.SystemModal, "Installazione di CrystalReport13 per NegoziCS") == MsgBoxResult.Yes)
        {
            Close();
            ProjectData.EndApp();
        }
    }
}

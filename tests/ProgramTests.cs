/*
 * End-to-end tests that launch CR13.exe under mono in a fresh temporary folder, drive its windows
 * through xdotool, and then check its exit code, its log and the files it leaves behind. A test
 * seeds a file-backed registry and, when it needs one, a python download server on a free loopback
 * port that the program reaches through http_proxy. It then starts the program and presses buttons
 * in order. Press, Answer and AwaitRetryWindow all poll through Until, so each step waits up to 60
 * seconds for its window, and Dispose kills leftover processes and removes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CR13.Tests;

// Starts the built program as a user does: `mono CR13.exe` in a folder of its own, on the display that
// xvfb-run gives, with the stand-ins of stubs/ on PATH and behind http_proxy. Its windows are answered
// with xdotool: Mono names each X window after its text.
public sealed class ProgramTests : IDisposable
{
    const string Package64 = "CRRuntime_64bit_13_0_2.msi";
    const string Package32 = "CRRuntime_32bit_13_0_2.msi";
    /// <summary>
    /// This is resolved once, when the type initializes, so a missing stubs folder makes every test
    /// fail with the exception FindStubs throws.
    /// </summary>
    static readonly string Stubs = FindStubs();
    static readonly string Packages = Path.Combine(Stubs, "packages");
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own root and never sees
    /// another test's files.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "cr13-" + Guid.NewGuid().ToString("N"));
    readonly string run, served, registry;
    Process? program, server;
    int port;

    public ProgramTests()
    {
        run = Directory.CreateDirectory(Path.Combine(root, "run")).FullName;
        served = Directory.CreateDirectory(Path.Combine(root, "served")).FullName;
        // This folder is only named here; only tests that seed a key create it.
        registry = Path.Combine(root, "registry");
    }

    public void Dispose()
    {
        foreach (var process in new[] { program, server })
        {
            if (process != null && !process.HasExited)
            {
                process.Kill();
            }
        }
        Directory.Delete(root, true);
    }

    [Fact]
    public void AlreadyInstalledRuntimeIsNotDownloaded()
    {
        // The key is laid out as folders under the hive, with its values in values.xml. With a
        // version value present, the program should report the runtime as installed and skip the
        // download.
        var key = Directory.CreateDirectory(Path.Combine(registry, "LocalMachine", "software", "sap businessobjects", "crystal reports for .net framework 4.0", "crystal reports"));
        File.WriteAllText(Path.Combine(key.FullName, "values.xml"), "<values>\n<value name=\"CRRuntime64Version\" type=\"string\">13.0.2.000</value>\n</values>\n");
        StartProgram();
        Answer("OK"); // "Installazione CR13 completata."
        Assert.Equal(0, ExitCode());
        AssertLogged("sistema x64", "CR13 già installato.");
        Assert.False(File.Exists(Run("C:\\" + Package64)));
    }

    [Fact]
    public void FreshInstallDownloadsAndInstallsThe64BitPackage()
    {
        StartServer(Packages);
        StartProgram();
        Answer("OK"); // the warning before the download
        Answer("OK"); // "Installazione CR13 completata."
        Assert.Equal(0, ExitCode());
        AssertLogged("sistema x64", "inizio download " + Package64, "termine download " + Package64, "inizio installazione " + Package64, "fine installazione " + Package64);
        Assert.Equal(File.ReadAllBytes(Path.Combine(Packages, Package64)), File.ReadAllBytes(Run("C:\\" + Package64)));
        // The msiexec found first on PATH is the one in stubs/, and the test expects it to have
        // written its arguments to this log.
        Assert.Equal("/i c:\\" + Package64 + " /qn\n", File.ReadAllText(Run("msiexec.log")));
    }

    [Fact]
    public void On32BitSystemThe32BitPackageIsInstalled()
    {
        StartServer(Packages);
        StartProgram("x86");
        Answer("OK");
        Answer("OK");
        Assert.Equal(0, ExitCode());
        AssertLogged("sistema x86", "termine download " + Package32, "fine installazione " + Package32);
        Assert.True(File.Exists(Run("C:\\" + Package32)));
        Assert.Equal("/i c:\\" + Package32 + " /qn\n", File.ReadAllText(Run("msiexec.log")));
    }

    [Fact]
    public void PackageAlreadyDownloadedIsNotAskedFor()
    {
        File.Copy(Path.Combine(Packages, Package64), Run("C:\\" + Package64));
        StartServer(Packages);
        StartProgram();
        Answer("OK");
        Answer("OK");
        Assert.Equal(0, ExitCode());
        AssertLogged("file già presente " + Package64, "fine installazione " + Package64);
        // Killing the server closes its stderr, so ReadToEnd can return. An absent GET in its
        // request log shows the program never asked for the package.
        server!.Kill();
        Assert.DoesNotContain("GET", server.StandardError.ReadToEnd());
    }

    [Fact]
    public void FailedDownloadShowsTheRetryWindow()
    {
        FailInstall();
        // A failed download leaves the program running behind the retry window instead of exiting.
        Assert.False(program!.HasExited);
    }

    [Fact]
    public void FailedSilentInstallShowsTheRetryWindow()
    {
        // A truncated package is already present, so no download happens and the silent install
        // fails.
        File.WriteAllText(Run("C:\\" + Package64), "cut short");
        StartProgram();
        Answer("OK"); // the warning before the install
        Answer("OK"); // "Installazione NON RIUSCITA !"
        AwaitRetryWindow();
        AssertLogged("file già presente " + Package64, "inizio installazione " + Package64);
    }

    [Fact]
    public void RetryInstallsOnceThePackageIsServed()
    {
        FailInstall();
        // The server started by FailInstall still serves this folder, so the retry's download now
        // succeeds.
        File.Copy(Path.Combine(Packages, Package64), Path.Combine(served, Package64));
        Press("Avvia Installazione");
        Answer("OK");
        Answer("OK");
        Assert.Equal(0, ExitCode());
        AssertLogged("termine download " + Package64, "fine installazione " + Package64);
    }

    [Fact]
    public void ExitAsksBeforeEndingTheProgram()
    {
        FailInstall();
        Press("Esci");
        Answer("No");
        // After "No" the program must still be running one second later.
        Assert.False(program!.WaitForExit(1000));
        Press("Esci");
        Answer("Yes");
        Assert.Equal(0, ExitCode());
    }

    // Runs an install whose download fails (the stand-in serves an empty folder) up to the window that offers a retry.
    void FailInstall()
    {
        // The served folder is empty here, so the requested package is not found.
        StartServer(served);
        StartProgram();
        Answer("OK"); // the warning before the download
        Answer("OK"); // "Installazione NON RIUSCITA !"
        AwaitRetryWindow();
        AssertLogged("inizio download " + Package64, "err. downl.");
    }

    /// <summary>
    /// The retry state counts as reached only when the window title and both of its buttons are
    /// visible together.
    /// </summary>
    void AwaitRetryWindow() => Until(() => new[] { "Installazione CR13 non riuscita.", "Avvia Installazione", "Esci" }.All(name => Windows(name).Any()), "the window that offers a retry");

    static string FindStubs()
    {
        // The search climbs from the test binaries' folder toward the filesystem root until a
        // folder holds stubs/.
        for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
        {
            if (Directory.Exists(Path.Combine(dir.FullName, "stubs")))
            {
                return Path.Combine(dir.FullName, "stubs");
            }
        }
        throw new DirectoryNotFoundException("stubs/");
    }

    /// <summary>
    /// On Linux a name such as "C:\\CRRuntime_64bit_13_0_2.msi" is not rooted, so it becomes a
    /// single odd file name inside the run folder.
    /// </summary>
    string Run(string fileName) => Path.Combine(run, fileName);

    void StartServer(string folder)
    {
        // Binding to port 0 lets the OS choose a free port. The listener is stopped right away so
        // the python server can bind that same port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(Stubs, "download_server.py")}\" {port} \"{folder}\"") { UseShellExecute = false, RedirectStandardError = true });
        // The server counts as ready once a TCP connection to it succeeds.
        Until(() =>
        {
            try
            {
                using var client = new TcpClient("127.0.0.1", port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }, "the download stand-in");
    }

    void StartProgram(string? architecture = null)
    {
        var info = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CR13.exe")}\"") { UseShellExecute = false, WorkingDirectory = run };
        info.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
        // Stubs go first on PATH so their commands shadow any real ones.
        info.EnvironmentVariables["PATH"] = Stubs + Path.PathSeparator + info.EnvironmentVariables["PATH"];
        // In tests that start no server, port is still 0 here.
        info.EnvironmentVariables["http_proxy"] = $"http://127.0.0.1:{port}";
        // Any no_proxy inherited from the runner could let requests bypass the proxy, so it is
        // removed.
        info.EnvironmentVariables.Remove("no_proxy");
        // Both architecture variables are cleared so the runner's values never leak in. Without an
        // argument the tests expect the program to report x64.
        info.EnvironmentVariables.Remove("PROCESSOR_ARCHITECTURE");
        info.EnvironmentVariables.Remove("PROCESSOR_ARCHITEW6432");
        if (architecture != null)
        {
            info.EnvironmentVariables["PROCESSOR_ARCHITECTURE"] = architecture;
        }
        program = Process.Start(info);
    }

    int ExitCode()
    {
        Assert.True(program!.WaitForExit(30000), "the program did not end");
        return program.ExitCode;
    }

    void AssertLogged(params string[] steps)
    {
        // The backslash is part of the name on Linux, so this reads a file literally called
        // ".\\CR13.txt" in the run folder.
        var log = File.ReadAllText(Run(".\\CR13.txt"));
        // Each step is searched from where the previous one was found, so the steps must appear in
        // this order, though other lines may come between them.
        var at = 0;
        foreach (var step in steps)
        {
            at = log.IndexOf(step, at, StringComparison.Ordinal);
            Assert.True(at >= 0, $"\"{step}\" is not logged in its place:\n{log}");
        }
    }

    // Clicks the visible window of that name, once there is one.
    string Press(string name)
    {
        string[] found = [];
        Until(() => (found = Windows(name)).Length > 0, $"a window named \"{name}\"");
        // Mono gives each control its own X window, so clicking 5,5 inside a button's window
        // presses that button.
        Xdotool($"mousemove --window {found[0]} 5 5 click 1");
        return found[0];
    }

    // Answers a message box with that button and waits until the box is gone.
    void Answer(string button)
    {
        var window = Press(button);
        // Only the clicked window's id is awaited, since a later box may show another button with
        // the same name.
        Until(() => !Windows(button).Contains(window), $"the box answered with \"{button}\" to close");
    }

    static string[] Windows(string name)
    {
        string output;
        // Only output on stderr containing "X Error" counts as a failure. A search that finds
        // nothing still returns true with empty output.
        while (!Xdotool($"search --onlyvisible --name \"^{name}$\"", out output))
        {
            Thread.Sleep(100); // a window went away while xdotool looked at it
        }
        return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    static void Xdotool(string arguments) => Xdotool(arguments, out _);

    static bool Xdotool(string arguments, out string output)
    {
        using var xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true })!;
        // Stderr is read asynchronously while stdout is read to its end, so neither pipe can fill
        // and stall xdotool.
        var error = xdotool.StandardError.ReadToEndAsync();
        output = xdotool.StandardOutput.ReadToEnd();
        xdotool.WaitForExit();
        return !error.Result.Contains("X Error");
    }

    static void Until(Func<bool> condition, string what)
    {
        // Each wait polls every 200 ms and gives up after 60 seconds with a TimeoutException
        // naming what it waited for.
        var deadline = DateTime.Now.AddSeconds(60);
        while (!condition())
        {
            if (DateTime.Now > deadline)
            {
                throw new TimeoutException("waited in vain for " + what);
            }
            Thread.Sleep(200);
        }
    }
}

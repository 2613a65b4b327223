/*
 * Sets up process-wide state for the WPF application. The static constructor builds one shared
 * enumerator, feeds it to the monitor, and hooks assembly resolution before any instance code
 * runs. On startup the app forces software rendering, lowers its own priority to idle, loads
 * settings and subscribes to session ending. Settings are saved when the session ends and again on
 * exit, but neither save happens when AppState.RunOnce is set. Newtonsoft.Json is loaded from an
 * embedded resource only when normal loading fails.
 */
using Intelligent_standby_list_cleaner_ISLC.Contracts;
using Intelligent_standby_list_cleaner_ISLC.Models;
using Intelligent_standby_list_cleaner_ISLC.Methods;
using ISLC.Core.Services;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;

namespace Intelligent_standby_list_cleaner_ISLC;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App
{
    /// <summary>
    /// Stays null until OnStartup assigns it, so code that reads it earlier sees null and the save
    /// paths may write null.
    /// </summary>
    public static AppSettings AppSettings { get; private set; }
    public static IAppMonitor Monitor { get; }
    private static readonly AppEnumeratorApi _apiEnumerator;

    static App()
    {
        _apiEnumerator = new AppEnumeratorApi();

        // Set up the monitor using WMI

        Monitor = new AppMonitorWMI(_apiEnumerator);
        // The handler runs only after the runtime fails to find an assembly by normal probing.
        AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
    }

    protected override void OnStartup(StartupEventArgs e)
    {
        RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
        // Idle priority means the process gets CPU time only when higher-priority work is waiting
        // on nothing.
        Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Idle;
        AppSettings = SettingsManager.Load();
        SystemEvents.SessionEnding += SystemEvents_SessionEnding;
        base.OnStartup(e);
    }

    private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
    {
        if (!AppState.RunOnce)
        {
            // Save settings when Windows (user) is shutting down
            SettingsManager.Save(AppSettings);
        }
    }

    protected override void OnExit(ExitEventArgs e)
    {
        // Saved again here, as the session end may have been cancelled and settings changed since.
        if (!AppState.RunOnce)
        {
            SettingsManager.Save(AppSettings);
        }

        base.OnExit(e);
    }

    // Simple handler to load embedded assembly
    private static Assembly? CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
    {
        try
        {
            AssemblyName assemblyName = new AssemblyName(args.Name);
            string assemblyNameString = assemblyName.Name;

            // Handle only "Newtonsoft.Json"
            string resourceName = null;
            // Any name other than Newtonsoft.Json returns null, so the runtime's own load failure
            // goes ahead for those assemblies.
            if (assemblyNameString == "Newtonsoft.Json")
            {
                resourceName = "Intelligent_standby_list_cleaner_ISLC.Resources.Newtonsoft.Json.dll";
            }
            else
            {
                Console.WriteLine("Unexpected assembly requested: " + assemblyNameString);
                return null;
            }

            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            string[] resourceNames = currentAssembly.GetManifestResourceNames();

            // Verify the resource exists
            if (!resourceNames.Contains(resourceName))
            {
                // Lists every embedded resource name so a mismatched resource path is visible in
                // the console.
                Console.WriteLine("Resource not found: " + resourceName + ". Available resources: " + string.Join(", ", resourceNames));
                return null;
            }

            using (Stream stream = currentAssembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    Console.WriteLine("Failed to load resource stream: " + resourceName);
                    return null;
                }

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    stream.CopyTo(memoryStream);
                    // Assembly.Load takes the raw image as bytes, so the whole resource is copied
                    // into memory before both streams are disposed.
                    byte[] assemblyData = memoryStream.ToArray();
                    Console.WriteLine($"Loaded {assemblyData.Length} bytes for {assemblyNameString}");
                    return Assembly.Load(assemblyData);
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception yields null instead of escaping the resolve event.
            Console.WriteLine("Error resolving assembly " + args.Name + ": " + ex.Message);
            return null;
        }
    }
}

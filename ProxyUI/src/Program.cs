/*
 * Parses switch arguments, optionally stops or starts a helper, and runs a service command.
 * Otherwise it keeps a single UI instance through a named mutex. A later instance signals the
 * running one to close or activate through MainForm's events and then exits. With the wait switch,
 * it instead blocks until the first instance releases the mutex and then runs its own window.
 */
using System;
using System.Threading;

using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        bool waitForPrevious = false;
        bool closeRunning = false;
        bool stopHelper = false;
        bool startHelper = false;
        bool serviceCommand = false;

        // Any unrecognized argument ends the program before anything runs.
        foreach (string arg in args)
        {
            if (arg == StringTable.acq(1034144465))
            {
                waitForPrevious = true;
            }
            else if (arg == StringTable.acq(1034144451))
            {
                closeRunning = true;
            }
            else if (arg == StringTable.acq(1034144500))
            {
                stopHelper = true;
            }
            else if (arg == StringTable.acq(1034144486))
            {
                startHelper = true;
            }
            else if (arg == StringTable.acq(1034144535))
            {
                serviceCommand = true;
            }
            else
            {
                return;
            }
        }

        if (stopHelper)
        {
            StopRunningInstance();
        }

        if (startHelper)
        {
            System.Diagnostics.Process.Start(AppRuntime.GetApplicationDirectory() + StringTable.acq(1034144525));
        }

        if (serviceCommand)
        {
            AppRuntime.GetServiceHost().amj();
            AppRuntime.GetServiceHost().ami();
            return;
        }

        bool createdNew = false;

        // Ownership is granted only when this call creates the mutex; otherwise another instance
        // already holds it.
        Mutex instanceMutex = new Mutex(true, StringTable.acq(1034144549), out createdNew);

        if (!createdNew)
        {
            if (closeRunning)
            {
                MainForm.GetCloseEvent().Set();
            }
            else
            {
                MainForm.GetActivateEvent().Set();
            }

            if (waitForPrevious)
            {
                // The running instance releases the mutex after its window closes, so this call
                // returns then and this process takes over.
                instanceMutex.WaitOne();
            }
            else
            {
                return;
            }
        }
        else if (stopHelper || closeRunning)
        {
            // No instance was running, so a close or stop request has nothing to act on; without
            // the wait switch the program exits.
            if (!waitForPrevious)
            {
                instanceMutex.ReleaseMutex();

                return;
            }
        }

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new MainForm());

        instanceMutex.ReleaseMutex();
    }

    /// <summary>
    /// Uses a separate named mutex as a liveness check: if this call created it, nothing is
    /// running. Otherwise it sets the stop event and blocks until the holder releases the mutex.
    /// </summary>
    private static void StopRunningInstance()
    {
        bool createdNew = false;

        Mutex runningMutex = new Mutex(false, StringTable.acq(1034144626), out createdNew);

        if (createdNew)
        {
            return;
        }

        EventWaitHandle stopEvent = new EventWaitHandle(false, EventResetMode.AutoReset, StringTable.acq(1034144671));

        stopEvent.Set();
        runningMutex.WaitOne();
        runningMutex.ReleaseMutex();
    }
}

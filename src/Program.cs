/*
 * Reads an operation and an optional task index from the command line, looks up that startup task
 * of the current package, then enables, disables or only reads it. The resulting task state
 * becomes the process exit code through ToInt, and any failure becomes -1.
 */
using System;
using Windows.ApplicationModel;
using System.Threading.Tasks;

namespace CentennialStartupHelper
{
    static class Program
    {
        static int Main(string[] CommandLine)
        {
            try
            {
                // With no arguments, the program only reports the state of the first task.
                string Operation = "/status";
                if (CommandLine.Length >= 1)
                {
                    Operation = CommandLine[0];
                }
                int TaskIndex = 0;
                if (CommandLine.Length >= 2)
                {
                    // A non-numeric index throws here, and an index past the task list throws on
                    // the next line; both end as exit code -1.
                    TaskIndex = int.Parse(CommandLine[1]);
                }
                StartupTask startupTask = StartupTask.GetForCurrentPackageAsync().AsTask().Result[TaskIndex];
                switch (Operation)
                {
                    case "/enable":
                        {
                            // The enable request completes with the task's resulting state, which
                            // may still be a disabled state.
                            return startupTask.RequestEnableAsync().AsTask().Result.ToInt();
                        }
                    case "/disable":
                        {
                            startupTask.Disable();
                            return startupTask.State.ToInt();
                        }
                    case "/status":
                        {
                            return startupTask.State.ToInt();
                        }
                    default:
                        throw new ArgumentException();
                }
            }
            catch (Exception)
            {
                // -1 stays apart from the state codes 0 to 2.
                return -1;
            }
        }

        private static int ToInt(this StartupTaskState state)
        {
            switch (state)
            {
                case StartupTaskState.Enabled:
                    {
                        return 0;
                    }
                case StartupTaskState.Disabled:
                    {
                        return 1;
                    }
                case StartupTaskState.DisabledByUser:
                    {
                        return 2;
                    }
                default:
                    // Any other state, such as one set by policy, throws, so Main returns -1 for
                    // it.
                    throw new ArgumentOutOfRangeException(nameof(state));
            }
        }
    }
}

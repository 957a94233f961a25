// Stands in for Windows' startup task API, which only packaged apps on Windows have. The package's
// tasks are the lines of StartupTasks.txt beside the program, each holding that task's state name.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Windows.ApplicationModel
{
    public enum StartupTaskState
    {
        Enabled,
        Disabled,
        DisabledByUser
    }

    public class StartupTask
    {
        private static readonly string StatesPath = Path.Combine(AppContext.BaseDirectory, "StartupTasks.txt");

        private readonly int Index;

        private StartupTask(int Index)
        {
            this.Index = Index;
        }

        public static Task<StartupTask[]> GetForCurrentPackageAsync()
        {
            int Count = File.ReadAllLines(StatesPath).Length;
            return Task.FromResult(Enumerable.Range(0, Count).Select(Index => new StartupTask(Index)).ToArray());
        }

        public StartupTaskState State
        {
            get
            {
                return Enum.Parse<StartupTaskState>(File.ReadAllLines(StatesPath)[Index]);
            }
            private set
            {
                // Only this task's line changes; the others keep their states.
                string[] Lines = File.ReadAllLines(StatesPath);
                Lines[Index] = value.ToString();
                File.WriteAllLines(StatesPath, Lines);
            }
        }

        public Task<StartupTaskState> RequestEnableAsync()
        {
            // A task the user disabled can only be turned back on by the user.
            if (State != StartupTaskState.DisabledByUser)
            {
                State = StartupTaskState.Enabled;
            }
            return Task.FromResult(State);
        }

        public void Disable()
        {
            if (State == StartupTaskState.Enabled)
            {
                State = StartupTaskState.Disabled;
            }
        }
    }
}

namespace System
{
    static class StartupTaskExtensions
    {
        // The real API returns async operations; here the calls return tasks already.
        public static Task<T> AsTask<T>(this Task<T> Operation)
        {
            return Operation;
        }
    }
}

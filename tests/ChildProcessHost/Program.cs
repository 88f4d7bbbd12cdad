using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ChildProcessHost
{
    /// <summary>
    /// Runs one public static method of a test assembly in a process of its own, so that a test can
    /// give it its own HOME: Mono reads HOME once per process, e.g. for its registry under
    /// ~/.mono/registry, so a test process can never point that at a scratch folder itself.
    ///
    /// ChildProcessHost.exe [assembly path] [type name] [method name]
    /// Exit code 0 when the method returns; 1, with the exception on stderr, when it throws.
    /// </summary>
    public static class Program
    {
        // Leaves without running finalizers: Mono's WinForms can crash finalizing forms at shutdown.
        [DllImport("libc")]
        private static extern void _exit(int status);

        [STAThread]
        public static void Main(string[] args)
        {
            int code = 0;
            try
            {
                Assembly.LoadFrom(args[0]).GetType(args[1], true).GetMethod(args[2]).Invoke(null, null);
            }
            catch (TargetInvocationException ex)
            {
                Console.Error.WriteLine(ex.InnerException);
                code = 1;
            }
            Console.Out.Flush();
            Console.Error.Flush();
            _exit(code);
        }
    }
}

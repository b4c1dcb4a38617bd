using System.Diagnostics;

namespace SS.Util
{
    /// <summary>
    /// Debug trace output.
    /// </summary>
    public static class DBG
    {
        public static void WriteLine2(string message)
        {
            Debug.WriteLine(message);
        }
    }
}

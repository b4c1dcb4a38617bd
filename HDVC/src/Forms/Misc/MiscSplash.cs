namespace HDVC.Forms.Misc
{
    /// <summary>
    /// Splash screen of the start-up. The program ships no splash image and opens no splash
    /// window, so there is nothing to close.
    /// </summary>
    public static class MiscSplash
    {
        public static void StopSplashScreen()
        {
        }
    }
}

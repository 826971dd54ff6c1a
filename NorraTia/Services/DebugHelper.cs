namespace NorraTia.Services
{
    public static class DebugHelper
    {
        /// <summary>
        /// Always false, so any check on it takes the non-debug branch.
        /// </summary>
        public static bool IsDebug
        {
            get
            {
                return false;
            }
        }

        
    }
}

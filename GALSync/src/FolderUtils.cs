/*
 * Returns the Windows system folder path that Environment.SystemDirectory reports.
 */
using System;

namespace GALSync
{
    public static class FolderUtils
    {
        public static string GetSystemDirectoryName()
        {
            return Environment.SystemDirectory;
        }
    }
}

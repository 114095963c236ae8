// A plain stand-in for install-filter.exe, the Windows installer of the board's USB filter driver,
// which Initial starts from the working directory: it says what it would install and exits 0.
using System;

static class InstallFilter
{
    static int Main(string[] args)
    {
        Console.WriteLine("install-filter: " + string.Join(" ", args) + " (stand-in: no driver is installed here)");
        return 0;
    }
}

// Stand-in for the Java runtime's bin\javaw.exe (Minecraft itself is not rebuilt here).
// It records the arguments that it was started with into javaw-launch.txt in its working
// directory, one per line, and ends.
using System;
using System.IO;

class JavawStandIn
{
    static void Main(string[] args)
    {
        File.WriteAllLines("javaw-launch.txt", args);
    }
}

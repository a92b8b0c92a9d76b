using System;
using System.IO.Packaging;
using com.ibm.team.process.ui;

namespace com.ibm.team.process.example
{
    /// <summary>
    /// Prints the pack URI of each icon name on the command line.  It does a WPF host's part: it registers
    /// the pack URI scheme, and App.config sends traces to the console at trace level Warning.
    /// </summary>
    static class Example
    {
        static void Main(String[] args)
        {
            // Touching PackUriHelper registers the pack URI scheme, as a WPF application does.
            Console.WriteLine("Icons (" + PackUriHelper.UriSchemePack + " URIs):");
            foreach (String name in args)
            {
                Uri uri = ProcessImageCollection.GetImageUri(name);
                Console.WriteLine(uri == null ? "no URI for that name" : uri.ToString());
            }
        }
    }
}

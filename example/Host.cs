// The example's host: it does the web server's part, and no more, with System.Web's own hosting
// classes (xsp4 does not start under Debian's Mono). It asks ASP.NET for Default.aspx in this
// folder and writes the rendered page to standard output.
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace ExtendControl2.Example
{
    public class Host : MarshalByRefObject
    {
        public void Render(string page)
        {
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, "", Console.Out));
        }

        static void Main()
        {
            // The exe lies in example/bin, so the application folder is the one above it.
            string folder = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", folder);
            host.Render("Default.aspx");
        }
    }
}

/*
 * Writes error entries to ErrorLog.txt: each call maps the configured virtual folder to a disk
 * path, creates the folder when it is absent, then appends one line with the time, message, page
 * and user, followed by the exception text.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web.Hosting;

namespace Cylaza.Sysatro.CAS.Core
{
    public class GenFunction
    {
        // Appends a dated entry to ErrorLog.txt in the folder of the "LogFolder" setting in Web.config.
        public void AddToLogFile(string message, Exception ex, string pageName, string userId)
        {
            string folder = HostingEnvironment.MapPath(ConfigurationManager.AppSettings["LogFolder"]);
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, "ErrorLog.txt"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + " " + pageName + " " + userId + Environment.NewLine + ex + Environment.NewLine);
        }
    }
}

/*
 * Works out once, on first use, whether the current process is a web host or a desktop program,
 * and keeps the answer in static fields for later reads.
 */
using System;
using System.Diagnostics;

namespace TELSALIA.App
{
    public class App
    {
        private static AppType m_AppType;

        public static AppType AppType
        {
            get
            {
                // Only the first read looks at the process name; every later read returns the
                // stored value.
                if (!m_Loaded)
                {
                    Process p = Process.GetCurrentProcess();
                    //Mono VS en w3wp, arrancando como webserver en vez de sobre w3wp ;-(
                    if (p.ProcessName.ToLower().Contains(".webserver") 
                        || p.ProcessName.ToLower().Contains("w3wp")
                        || p.ProcessName.ToLower().Contains("aspnet_wp"))
                    {
                        m_AppType = AppType.Webform;
                    }
                    else
                    {
                        m_AppType = AppType.Winform;
                    }
                    m_Loaded = true;
                }
                return m_AppType;
            }
        }
        /// <summary>
        /// Starts false, so the first read of AppType runs the detection.
        /// </summary>
        static bool m_Loaded = false;
    }


    public enum AppType
    {
        Winform,
        Webform
    }

}

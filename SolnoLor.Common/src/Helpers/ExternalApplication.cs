/*
 * Abstract contract for checking whether another app is installed, launching it with optional
 * string parameters, or opening its store page.
 */
using System.Collections.Generic;

namespace SolnoLor.Common.Helpers
{
    public abstract class ExternalApplication
    {
        public abstract bool AppInstalled(string applicationId);
        public abstract bool OpenApp(string applicationId, Dictionary<string, string> parameters = null);
        public abstract void OpenStore(string applicationId);
    }
}

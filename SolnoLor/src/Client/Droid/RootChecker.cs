/*
 * Two root-access checks. Both run synchronously on the calling thread and return already
 * completed tasks. One starts su and asks it for the current user id; the other looks for a named
 * binary in a fixed list of system directories.
 */
using System;
using System.Threading.Tasks;
using Android.Util;
using Java.IO;
using Java.Lang;

namespace SolnoLor.Client.Droid
{
    public static class RootChecker
    {
        public static Task<bool> CanRunRootCommands()
        {
            TaskCompletionSource<bool> _task = new TaskCompletionSource<bool>();
            bool retval = false;
            try
            {
                // If su cannot be started, Exec throws and the catch below yields false.
                Java.Lang.Process suProcess = Runtime.GetRuntime().Exec("su");
                DataOutputStream os = new DataOutputStream(suProcess.OutputStream);
                DataInputStream osRes = new DataInputStream(suProcess.InputStream);
                if (null != os && null != osRes)
                {
                    os.WriteBytes("id\n");
                    os.Flush();

                    // ReadLine blocks until su answers or closes its output. A null line means su
                    // gave no answer; an id line containing uid=0 means commands run as root; any
                    // other uid means su ran without root.
                    string currUid = osRes.ReadLine();
                    bool exitSu = false;
                    if (null == currUid)
                    {
                        retval = false;
                        exitSu = false;
                        Log.Info("RootAccess", "Can't get root access or denied by user");
                    }
                    else if (true == currUid.Contains("uid=0"))
                    {
                        retval = true;
                        exitSu = true;
                        Log.Info("RootAccess", "Root access granted");
                    }
                    else
                    {
                        retval = false;
                        exitSu = true;
                        Log.Info("RootAccess", "Root access rejected: " + currUid);
                    }
                    
                    // Exit is sent only when su answered, to end the shell it opened.
                    if (exitSu)
                    {
                        os.WriteBytes("exit\n");
                        os.Flush();
                    }
                }
            }
            catch (Java.Lang.Exception e)
            {
                retval = false;
                Log.Info("RootAccess", "Root access rejected [" + e.Class.Name + "] : " + e.Message);
            }
            _task.TrySetResult(retval);
            return _task.Task;
        }
        public static Task<bool> HasBinary(string binaryName)
        {
            TaskCompletionSource<bool> _task = new TaskCompletionSource<bool>();
            var suBinary = false;
            // Example: HasBinary("su") checks /sbin/su, then /system/bin/su and so on, stopping at
            // the first file that exists. Only the file's existence is tested.
            string[] places = { "/sbin/", "/system/bin/", "/system/xbin/", "/data/local/xbin/", "/data/local/bin/", "/system/sd/xbin/", "/system/bin/failsafe/", "/data/local/" };
            for (int i = 0; i < places.Length; ++i)
            {
                if (new File(places[i] + binaryName).Exists())
                {
                    suBinary = true;
                    break;
                }
            }
            _task.TrySetResult(suBinary);
            return _task.Task;
        }
    }
}

/*
 * Silently runs up to two installers found under an Export folder of the working directory, then
 * offers a restart. Each installer runs only when both of its files exist. ExecuteShellCommand
 * waits for the launched process to exit, so the Data2 setup starts only after the Data1 install
 * finishes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace setupSCM_Remind
{
    class Program
    {
        /// <summary>
        /// Set once from the working directory, not from the executable's folder. For example,
        /// running from C:\Kit gives C:\Kit\Export.
        /// </summary>
        static string str_sourcePath = Directory.GetCurrentDirectory() + @"\Export";

        static void Main(string[] args)
        {
            if (
                File.Exists(str_sourcePath + @"\Data1\msiexec.exe") &&
                File.Exists(str_sourcePath + @"\Data1\SCMx64Setup.msi")
               )
            {
                ExecuteShellCommand(
                    str_sourcePath + @"\Data1\msiexec.exe",
                    @"/i """ + str_sourcePath + @"\Data1\SCMx64Setup.msi"" /norestart /qn"
                                   );
            }

            if (
                File.Exists(str_sourcePath + @"\Data2\setup.exe") &&
                File.Exists(str_sourcePath + @"\Data2\setup.iss")
               )
            {
                // setup.iss is only checked for existence here. It is not passed on the command
                // line.
                ExecuteShellCommand(
                    str_sourcePath + @"\Data2\setup.exe",
                    "/s"
                                   );
            }

            // Passing any argument skips the prompt, because the && short-circuits before
            // MessageBox.Show is called.
            if (args.Length <= 0 && MessageBox.Show("You must restart your system for configuration." + Environment.NewLine + "Click Yes to restart now or No if you plan to manually restart later.", "SCM installation", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                Process.Start("ShutDown", "-r -t 0");
            }
        }

        static string ExecuteShellCommand(string _FileToExecute, string _CommandLine)
        {
            string ls_FileName = _FileToExecute;
            ProcessStartInfo lo_ProcessStartInfo = new System.Diagnostics.ProcessStartInfo(ls_FileName, _CommandLine);
            lo_ProcessStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            Process lo_Process = Process.Start(lo_ProcessStartInfo);
            lo_Process.WaitForExit();
            // Main discards this exit-code string, so a failed install does not stop the next
            // step.
            return Convert.ToString(lo_Process.ExitCode);
        }
    }
}

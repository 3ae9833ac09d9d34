/*
 * Starts a Windows Forms message loop with no main form, after hooking a handler for any exception
 * left unhandled in the application domain. The handler builds a text report of the exception and
 * its first inner exception and appends it to unhandled.txt. It also shows the report in a message
 * box when the runtime is terminating.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Skolan
{
    static class Program
    {

        [STAThread]
        static void Main()
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            // Registered before anything else, so failures while getting the Checker are also
            // caught.
            currentDomain.UnhandledException +=
                new UnhandledExceptionEventHandler(myCurrentDomain_UnhandledException);
            
            Application.EnableVisualStyles();
            Checker c = Checker.GetCheckerObject();
       
            // With no form passed, the loop does not end when a window closes; it runs until
            // Application.Exit or ExitThread is called.
            Application.Run();
            c = null;
        }

        static void myCurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Starts empty, so the catch and finally blocks can show whatever part of the report
            // was built before a failure.
            string str = "";
            try
            {
                // If the thrown object is not an Exception, this cast throws and the catch block
                // reports that error instead.
                Exception ex = (Exception)e.ExceptionObject;
                str = "++++++++++++++++++++++++++++UNHANDELD EXCEPTION++++++++++++++++++++++++++++++++++++++++++++" + "\r\n";
                str = str + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss:fff") + "\r\n";
                str = str + "CLS Terminating = " + e.IsTerminating.ToString() + "\r\n";
                str += "------------------------------------------------------------------------------------------" + "\r\n";
                str += "Exception:" + "\r\n";
                str = str + "Message: " + ex.Message + "\r\n";
                str = str + "Source:  " + ex.Source + "\r\n";
                str = str + "StackTrace:  " + ex.StackTrace + "\r\n";
                str += "==========================================================================================" + "\r\n";
                str += "Innerexception Message: " + "\r\n";
                // Only one level of inner exception is written.
                if (ex.InnerException != null)
                {
                    str = str + ex.InnerException.Message + "\r\n";
                    str = str + "Source:  " + ex.InnerException.Source + "\r\n";
                    str = str + "StackTrace:  " + ex.InnerException.StackTrace + "\r\n";
                }
                str += "==========================================================================================" + "\r\n";
                // Passing true appends, so reports from earlier runs accumulate; the relative path
                // resolves against the current working directory.
                using (StreamWriter sw = new StreamWriter(@"unhandled.txt", true))
                {
                    sw.WriteLine(str);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(str + " additional problem: " + ex.Message);
            }
            finally
            {
                // Runs even after a failed write, so on termination the user may see two message
                // boxes.
                if (e.IsTerminating)
                {
                    MessageBox.Show(str);
                }
            }
        }
    }
}

using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using System.Security;
using Microsoft.Win32;
using System.Windows.Controls;

namespace adHoc_8
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            //Initiales the Ui Components
            InitializeComponent();
        }

        private void Create_Click(object sender, RoutedEventArgs e)
        {
            //Retrives the password and puts it in a string
            string buffer = PasswordBox.Password;

            //Creates a new Sting and adds the password as a char to it
            //This is done as SecureString doesnt accept and normal string
            SecureString secstr = new SecureString();
            foreach (char c in buffer)
            {
                secstr.AppendChar(c);
            }

            // The SecureString takes no more characters after this and is only read from here on.
            secstr.MakeReadOnly();

            IntPtr ptr = Marshal.SecureStringToBSTR(secstr);
            string bstr = Marshal.PtrToStringBSTR(ptr);
            // This zeroes and frees the unmanaged BSTR copy; the managed string bstr still holds
            // the key.
            Marshal.ZeroFreeBSTR(ptr);

            //Checks for empty/invalid SSID and Pswd and displays messages
            if (SSID.Text =="" || bstr == "" || SSID.Text.Contains("\"") || bstr.Contains("\""))
            {
                Remark.Text = "Please enter a valid SSID and Key";
            }
            else
            {
                // Only exceptions from launching the processes land in the catch; netsh errors do
                // not throw here, they are read from the exit codes below.
                try
                {
                    //All the commands needed for setting mode,set ssid and key and finally starting the connection
                    //Using Process Start to run these commands; ssid and key go to netsh directly as quoted arguments.
                    string setup = "wlan set hostednetwork mode=allow ssid=\"" + SSID.Text + "\" key=\"" + bstr + "\"";
                    // Process.Start can return null instead of a process, so the wait is guarded.
                    Process setupProcess = Process.Start("netsh", setup);
                    if (setupProcess != null)
                    {
                        // Wait for the setup to finish so the start command never runs before the
                        // mode, SSID and key are set.
                        setupProcess.WaitForExit();
                        int setupExitCode = setupProcess.ExitCode;
                        setupProcess.Dispose();
                        // netsh fails, for example, without administrator rights; then nothing is started.
                        if (setupExitCode != 0)
                        {
                            Remark.Text = "Cannot Create ad-Hoc Connection.";
                            return;
                        }
                    }

                    string start = "netsh wlan start hostednetwork";
                    // This is awaited too, so the success text means netsh reported success.
                    Process startProcess = Process.Start("cmd", "/c " + start);
                    if (startProcess != null)
                    {
                        startProcess.WaitForExit();
                        int startExitCode = startProcess.ExitCode;
                        startProcess.Dispose();
                        if (startExitCode != 0)
                        {
                            Remark.Text = "Cannot Create ad-Hoc Connection.";
                            return;
                        }
                    }

                    Remark.Text = "Succesfully created ad-Hoc Connection.";
                }
                catch
                {
                    Remark.Text = "Cannot Create ad-Hoc Connection.";
                }
            }
            
        }

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            //Function that simply stops the connection
            try
            {
                string stop = "netsh wlan stop hostednetwork";
                Process stopProcess = Process.Start("cmd", "/c " + stop);
                // As with start, netsh is awaited so this text reflects its own outcome.
                if (stopProcess != null)
                {
                    stopProcess.WaitForExit();
                    int stopExitCode = stopProcess.ExitCode;
                    stopProcess.Dispose();
                    if (stopExitCode != 0)
                    {
                        Remark.Text = "Cannot terminate ad-Hoc Connection.";
                        return;
                    }
                }
                Remark.Text = "Succesfully terminated ad-Hoc Connection.";
            }
            catch
            {
                Remark.Text = "Cannot terminate ad-Hoc Connection.";
            }
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            //Message box displaying details about the application
            System.Windows.MessageBox.Show("adHoc 8 Version 0.1.2013.0419 alpha\nCreated By: Jane Doe\nFor Comments and Queries: contact@author.example\nTwitter: twitter.com/example_author");
        }

        }
}

/*
 * Declares SubFuncion, a delegate that takes no arguments and returns nothing.
 */
using System.Management;
using System.Net.Mail;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Media;

internal delegate void SubFuncion();

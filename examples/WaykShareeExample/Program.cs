// Example host of the remote-assistance viewer (096; the client's session view is not in the code
// base): it does the host view's part with a WaykView as renderer, opens a session to the sharer
// that stubs/NowSharer plays (settings from WaykShareeExample.exe.config, Name=Value arguments win),
// then runs each job: screen and displays, mouse and keyboard, access requests, commands, file
// transfer, chat, certificate trust, invitation links, licence, and closes the session.
// `WaykShareeExample.exe [Name=Value ...] [--screenshot file.png]`
namespace WaykShareeExample
{
    using System;
    using System.Configuration;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using Daldevel.Wayk.Native;
    using Daldevel.Wayk.Net;

    public static class Program
    {
        public static int Main(string[] args)
        {
            var settings = new WaykShareeSettings();
            foreach (var key in ConfigurationManager.AppSettings.AllKeys)
            {
                Set(settings, key, ConfigurationManager.AppSettings[key]);
            }

            string screenshot = null;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--screenshot" && i + 1 < args.Length)
                {
                    screenshot = args[++i];
                }
                else if (args[i].Contains("="))
                {
                    Set(settings, args[i].Substring(0, args[i].IndexOf('=')), args[i].Substring(args[i].IndexOf('=') + 1));
                }
            }

            using (var view = new WaykView())
            {
                var sharee = new WaykSharee.WaykSharee(settings) { Renderer = view };
                return Run(sharee, view, screenshot);
            }
        }

        private static int Run(WaykSharee.WaykSharee sharee, WaykView view, string screenshot)
        {
            var session = IntPtr.Zero;
            var chatChannel = IntPtr.Zero;
            var updates = 0;
            var output = new StringBuilder();
            var execDone = new AutoResetEvent(false);
            var transferDone = new AutoResetEvent(false);
            var terminated = new ManualResetEvent(false);

            view.Updated += rect => updates++;
            sharee.OnVerifyCertificate += (iface, cert, result, flags) =>
            {
                var data = IntPtr.Zero;
                var length = (int)sharee.GetRawData(cert, ref data);
                Console.WriteLine("Certificate (" + (result == 0 ? "trusted" : "not trusted yet") + "): " + Marshal.PtrToStringAnsi(data, length));
                if (result != 0)
                {
                    sharee.AddException(sharee.GetCertStore(), cert, sharee.Settings.Hostname, 0);
                    sharee.ReleaseCertStore();
                }
                return 1;
            };
            sharee.OnAssociateInfo += (ctx, sharer, info) =>
            {
                session = sharer;
                Console.WriteLine("Associate info: flags " + sharee.GetAssociateInfoFlags(info) + ", request accepted " + sharee.SendAssociateRequest(sharer, info));
                return 1;
            };
            sharee.OnSync += (ctx, timestamp, capabilities, name, presence, status) =>
            {
                chatChannel = ctx;
                Console.WriteLine("Chat: " + WaykMarshaller.GetUtf8String(name) + " is " + presence + " (" + WaykMarshaller.GetUtf8String(status) + ")");
            };
            sharee.OnText += (ctx, flags, timestamp, id, text) => Console.WriteLine("Chat reply: " + WaykMarshaller.GetUtf8String(text));
            sharee.AccessControlEnable += (ctx, access, id) => { Console.WriteLine("Access " + id + " granted"); return 1; };
            sharee.AccessControlFailure += (ctx, access, id, reason) => { Console.WriteLine("Access " + id + " refused: " + sharee.GetReasonText(id, reason)); return 1; };
            sharee.MousePosition += (ctx, input, flags, x, y) => 1;
            sharee.OnOutput += (channel, exec, data, length, eof, param) =>
            {
                var bytes = new byte[length];
                Marshal.Copy(data, bytes, 0, (int)length);
                output.Append(Encoding.UTF8.GetString(bytes));
                return 1;
            };
            sharee.OnExecResult += (channel, exec, status, param) => { output.Append("[exit " + status + "]"); execDone.Set(); return 1; };
            sharee.OnExecAbort += (channel, exec, status, param) => { output.Append("[aborted " + status + "]"); execDone.Set(); return 1; };
            sharee.FileTransferFinish += (channel, transfer) => { transferDone.Set(); return 1; };
            sharee.FileTransferAbort += (channel, transfer, abort) => { Console.WriteLine("Transfer aborted"); transferDone.Set(); return 1; };
            sharee.FileTransferSuspendRsp += (channel, transfer, rsp) => { Console.WriteLine("Transfer suspended at " + sharee.GetTransferSize(transfer)); return 1; };
            sharee.FileTransferResumeRsp += (channel, transfer, rsp) => { Console.WriteLine("Transfer resumed"); return 1; };
            sharee.OnTerminated += (ctx, sharer) => { terminated.Set(); return 1; };
            sharee.OnPfpChallenge += (ctx, pfp, challenge) => { Console.WriteLine("Challenge: " + sharee.GetQuestion()); return true; };

            var opened = sharee.Open();
            if (!opened.Succeeded)
            {
                Console.WriteLine("Session failed: " + opened.Error.Message);
                sharee.Shutdown();
                return 1;
            }

            // screen and displays
            Console.WriteLine("Connected; screen " + view.Width + "x" + view.Height + ", " + updates + " update(s), cursor " + sharee.CursorImage?.Size.Width + "x" + sharee.CursorImage?.Size.Height);
            Console.WriteLine("Displays: " + string.Join(", ", sharee.GetAvailableDisplays().Keys) + "; current " + sharee.GetSurfaceId());
            Console.WriteLine("Pixel (10,10) BGRA: " + Pixel(view, 10, 10));

            // mouse and keyboard
            sharee.HandleMouseDown(MouseButtons.Left, MouseButtons.Left, 100, 100);
            sharee.HandleMouseMove(MouseButtons.Left, 104, 100);
            sharee.HandleMouseUp(MouseButtons.None, MouseButtons.Left, 104, 100);
            Console.WriteLine("After a drag, pixel (102,100): " + Pixel(view, 102, 100) + " (" + updates + " updates)");
            sharee.HandleMouseScroll(MouseButtons.None, 0, 0, 40);
            Console.WriteLine("After scrolling 40 rows, pixel (102,60): " + Pixel(view, 102, 60));
            var capabilities = sharee.GetCapabilities();
            Console.WriteLine("Action 1 offered " + (sharee.GetInputActionDef(capabilities, 1) != IntPtr.Zero) + ", sent " + sharee.SendActionEvent(0, 1) + "; action 9 offered " + (sharee.GetInputActionDef(capabilities, 9) != IntPtr.Zero));

            // access control, keyboard and commands
            Console.WriteLine("Commands enabled " + sharee.GetAccessControlEnabled(5) + ", can be enabled " + sharee.GetAccessControlCanEnabled(5));
            sharee.SendCommand("echo refused");
            execDone.WaitOne(5000);
            Console.WriteLine("Command without access: " + output);
            sharee.SendRequest(5);
            sharee.SendRequest(7);
            sharee.SendCommand("rm -f typed.txt");
            execDone.WaitOne(10000);
            sharee.HandleVirtualKeyCodeDown(WaykSharee.WaykSharee.VK_LSHIFT);
            Type(sharee, 4);
            sharee.HandleVirtualKeyCodeUp(WaykSharee.WaykSharee.VK_LSHIFT);
            foreach (var keycode in new uint[] { 14, 37, 37, 31, 36 })
            {
                Type(sharee, keycode);
            }
            sharee.ToggleViewOnlyMode();
            Type(sharee, 0);
            Console.WriteLine("View only: " + sharee.GetViewOnlyMode() + " (the 'a' typed now is not sent)");
            sharee.ToggleViewOnlyMode();
            output.Clear();
            sharee.SendCommand("cat typed.txt; uname -s");
            execDone.WaitOne(10000);
            Console.WriteLine("Command output: " + output.ToString().Replace("\n", " | "));
            output.Clear();
            sharee.SendShell("echo $0 runs this; exit 3", "/bin/sh");
            execDone.WaitOne(10000);
            Console.WriteLine("Shell script: " + output.ToString().Replace("\n", " | "));
            output.Clear();
            sharee.SendPowerShell("Get-Date");
            execDone.WaitOne(10000);
            Console.WriteLine("PowerShell: " + output);

            // file transfer
            sharee.SendRequest(4);
            var file = Path.Combine(Path.GetTempPath(), "now-example.bin");
            File.WriteAllBytes(file, Enumerable.Range(0, 2 << 20).Select(i => (byte)i).ToArray());
            var transfer = IntPtr.Zero;
            sharee.SendFile(ref transfer, file);
            Thread.Sleep(100);
            sharee.SuspendFileTransfer(transfer);
            Thread.Sleep(200);
            sharee.ResumeFileTransfer(transfer);
            transferDone.WaitOne(10000);
            Console.WriteLine("Sent " + Marshal.PtrToStringAnsi(sharee.GetFileName(transfer)) + " (session " + sharee.GetSessionId(transfer) + "): " + sharee.GetTransferSize(transfer) + " of " + sharee.GetFileSize(transfer) + " bytes; same session by id " + (sharee.GetSessionById(sharee.GetSessionId(transfer)) == transfer));

            // chat
            sharee.SetFriendlyChatName(chatChannel, "Viewer");
            sharee.SendText("Hello from the viewer", 0);
            Console.WriteLine("Chatting with " + sharee.GetRemoteFriendlyName(chatChannel));

            if (screenshot != null)
            {
                SaveScreenshot(view, screenshot);
                Console.WriteLine("Screen saved to " + screenshot);
            }

            // relay, displays, links, licence, translation
            fnDenClientOnStateChange denState = (ctx, state) => { Console.WriteLine("Relay state: " + state); return 1; };
            sharee.RegisterCallback("OnStateChange", denState);
            sharee.EditEnter();
            sharee.SetUrl("https://den.example.lan");
            sharee.SetEnabled(true);
            sharee.SetOnDemand(false);
            Console.WriteLine("Relay settings changed " + sharee.EditLeave() + ", started " + sharee.StartDen());
            sharee.SetSettings();
            GC.KeepAlive(denState);
            sharee.SetSurface(2);
            Console.WriteLine("Display 2 now shown: " + sharee.GetSurfaceId() + ", pixel (10,10) " + Pixel(view, 10, 10));
            var invitation = sharee.CreateInvitation("now://den.example.lan/482913570");
            Console.WriteLine("Invitation opened " + sharee.OpenLink(invitation, "now://den.example.lan/482913570") + ": target " + Marshal.PtrToStringAnsi(sharee.GetTargetID(invitation)) + " through " + Marshal.PtrToStringAnsi(sharee.GetDenUrl(invitation)));
            Console.WriteLine("Licence accepted " + sharee.ParseLicense("0000-1111-2222-3333") + ", enterprise " + sharee.GetIsEnterpriseVersion() + ", translated: " + sharee.T("Connected"));

            // close
            sharee.Close(session, 0);
            terminated.WaitOne(5000);
            Console.WriteLine("Closed: closing " + sharee.Closing(session) + ", status " + Marshal.PtrToStringAnsi(sharee.GetText((int)sharee.GetStatus(session))));
            sharee.Shutdown();
            sharee.ReleaseApp();
            return 0;
        }

        private static void Type(WaykSharee.WaykSharee sharee, uint macKeyCode)
        {
            var virtualKeyCode = sharee.GetVirtualKeyCodeFromKeyCode(macKeyCode, 0);
            sharee.HandleVirtualKeyCodeDown(virtualKeyCode);
            sharee.HandleVirtualKeyCodeUp(virtualKeyCode);
        }

        private static string Pixel(WaykView view, int x, int y)
        {
            var pixels = view.GetPixels();
            var offset = y * view.Stride + x * 4;
            return BitConverter.ToString(pixels, offset, 4);
        }

        private static void SaveScreenshot(WaykView view, string path)
        {
            using (var bitmap = new Bitmap((int)view.Width, (int)view.Height, PixelFormat.Format32bppArgb))
            {
                var data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                var pixels = view.GetPixels();
                for (var row = 0; row < bitmap.Height; row++)
                {
                    Marshal.Copy(pixels, row * view.Stride, data.Scan0 + row * data.Stride, bitmap.Width * 4);
                }
                bitmap.UnlockBits(data);
                bitmap.Save(path, ImageFormat.Png);
            }
        }

        private static void Set(WaykShareeSettings settings, string name, string value)
        {
            var property = typeof(WaykShareeSettings).GetProperty(name);
            if (property == null)
            {
                throw new ArgumentException("No setting " + name);
            }

            property.SetValue(settings, Convert.ChangeType(value, property.PropertyType));
        }
    }
}

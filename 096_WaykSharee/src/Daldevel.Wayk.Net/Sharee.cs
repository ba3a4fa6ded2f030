using System;
using System.Runtime.InteropServices;
using CoreGraphics;

namespace Daldevel.Wayk.Net
{
    /// <summary>
    /// A viewer session: Open runs Initialize, Connect and Start, Shutdown runs Stop, Disconnect
    /// and Uninitialize; each stops at the first step that fails and hands back its result.
    /// </summary>
    public abstract class Sharee
    {
        public WaykView.Result Open()
        {
            return Run(Initialize, Connect, Start);
        }

        public WaykView.Result Shutdown()
        {
            return Run(Stop, Disconnect, Uninitialize);
        }

        protected virtual WaykView.Result Initialize()
        {
            return WaykView.Result.Success;
        }

        protected virtual WaykView.Result Connect()
        {
            return WaykView.Result.Success;
        }

        protected virtual WaykView.Result Start()
        {
            return WaykView.Result.Success;
        }

        protected virtual WaykView.Result Stop()
        {
            return WaykView.Result.Success;
        }

        protected virtual WaykView.Result Disconnect()
        {
            return WaykView.Result.Success;
        }

        protected virtual WaykView.Result Uninitialize()
        {
            return WaykView.Result.Success;
        }

        private static WaykView.Result Run(params Func<WaykView.Result>[] steps)
        {
            WaykView.Result result = WaykView.Result.Success;

            foreach (Func<WaykView.Result> step in steps)
            {
                result = step();
                if (!result.Succeeded)
                {
                    break;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// The host view of a session: it is the renderer of its sharee, holding the remote screen as
    /// 32-bit BGRA rows in unmanaged memory (Buffer, Stride) that the codec decodes into; Updated
    /// tells which part changed.
    /// </summary>
    public class WaykView : IRenderer, IDisposable
    {
        public class Error
        {
            public Error(string message)
            {
                Message = message;
            }

            public string Message { get; }
        }

        public class Result
        {
            public static readonly Result Success = new Result(true, new Error(string.Empty));

            public Result(bool succeeded, Error error)
            {
                Succeeded = succeeded;
                Error = error;
            }

            public bool Succeeded { get; }

            public Error Error { get; }
        }

        public event Action<CGRect> Updated;

        public uint Width { get; set; }

        public uint Height { get; set; }

        public int Stride { get; private set; }

        public IntPtr Buffer => NativeBuffer;

        public IntPtr NativeBuffer { get; private set; }

        public void InitializeRender()
        {
            DoRender((int)Width, (int)Height);
        }

        public void DoRender(int width, int height)
        {
            BuildView(width, height);
        }

        public void Update(CGRect rect)
        {
            Updated?.Invoke(rect);
        }

        /// <summary>The pixels of the view, BGRA rows from the top.</summary>
        public byte[] GetPixels()
        {
            byte[] pixels = new byte[Stride * (int)Height];
            if (NativeBuffer != IntPtr.Zero)
            {
                Marshal.Copy(NativeBuffer, pixels, 0, pixels.Length);
            }

            return pixels;
        }

        public void Dispose()
        {
            if (NativeBuffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(NativeBuffer);
                NativeBuffer = IntPtr.Zero;
            }
        }

        private void BuildView(int width, int height)
        {
            Dispose();
            Stride = width * 4;
            NativeBuffer = Marshal.AllocHGlobal(Stride * height);
            Marshal.Copy(new byte[Stride * height], 0, NativeBuffer, Stride * height);
        }
    }

    public interface IRenderer
    {
        uint Width { get; set; }

        uint Height { get; set; }

        int Stride { get; }

        IntPtr Buffer { get; }

        void InitializeRender();

        void Update(CGRect rect);
    }

    public interface IRendered
    {
        void InitializeRender(uint width, uint height);
    }

    public interface IVirtualKeyCodeHandler
    {
        bool HandleVirtualKeyCodeDown(uint virtualKeyCode);

        bool HandleVirtualKeyCodeUp(uint virtualKeyCode);
    }

    [Flags]
    public enum MouseButtons
    {
        None = 0,
        Left = 1,
        Right = 2,
        Middle = 4,
    }

    public enum NowDenState
    {
        Disabled = 0,
        OnDemand = 1,
        Connected = 2,
        Unreachable = 3,
    }

    public enum NowChatStatus
    {
        Offline = 0,
        Available = 1,
        Away = 2,
        Busy = 3,
    }

    public class WaykShareeSettings
    {
        public string Answer { get; set; }

        public int AuthTimeout { get; set; }

        public int AuthType { get; set; }

        public string DenAddress { get; set; }

        public string FriendlyName { get; set; }

        public string FriendlyText { get; set; }

        public string Hostname { get; set; }

        public string Language { get; set; } = "en";

        public string LinkServiceUrl { get; set; } = "https://link-service.example/";

        public string Password { get; set; }

        public string UniqueID { get; set; }

        public bool UseWaykDen { get; set; }

        public string Username { get; set; }
    }
}

/*
 * Thin managed wrappers over msi.dll for opening an installer database, running SQL views against
 * it and reading installed-product information. VmMsiHandle owns one native MSI handle and closes
 * it when it is replaced, disposed or finalized. VmMsiDatabase and VmMsiView add the calls for
 * their kind of handle: a view is opened from a database handle, takes VmMsiRecord handles as
 * query parameters and attaches fetched rows to records. Native status codes go through
 * VmMsiCommon.CheckError, which on failure traces the installer's last error record, formatted
 * with the database's Error table when a database is given, and throws Win32Exception.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;



namespace VmManagedSetupLibRestricted
{
    /// <summary>
    /// Holds at most one native handle, with zero meaning none; CloseHandle resets it to zero after
    /// closing, so this object never closes the same handle twice.
    /// </summary>
    public class VmMsiHandle : IDisposable
    {
        bool disposed;

        public VmMsiHandle(IntPtr handle)
        {
            this.m_handle = handle;
        }

        public VmMsiHandle()
        {
        }

        ~VmMsiHandle()
        {
            Dispose(false);
        }

        /// <summary>
        /// Any handle held before is closed first, and this object then owns the new one.
        /// </summary>
        public void Attach(IntPtr handle)
        {
            CloseHandle();
            m_handle = handle;
        }
        /// <summary>
        /// Gives up ownership without closing the handle; the caller becomes responsible for the
        /// returned value.
        /// </summary>
        public IntPtr Dettach()
        {
            IntPtr handle = this.m_handle;
            this.m_handle = IntPtr.Zero;
            return handle;
        }
        /// <summary>
        /// Get the native Win32 handle
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return this.m_handle;
            }
        }
        public virtual void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both Dispose() and the finalizer end here; the disposed flag makes later calls close
        /// nothing further.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.CloseHandle();
                this.disposed = true;
            }
        }

        public void CloseHandle()
        {
            if (IntPtr.Zero != this.m_handle)
            {
                MsiCloseHandle(this.m_handle);
                this.m_handle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// The base version has no database, so failures are reported without Error table text.
        /// </summary>
        protected virtual void CheckError(uint result)
        {
            VmMsiCommon.CheckError(result);
        }

        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiCloseHandle", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiCloseHandle(IntPtr handle);

        #region data members

        IntPtr m_handle = IntPtr.Zero;

        #endregion
    }

    public class VmMsiDatabase : VmMsiHandle
    {
        public VmMsiDatabase()
        {
        }

        public VmMsiDatabase(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// persist is one of the predefined open modes, such as the transacted mode used for
        /// editing; it is passed as a pointer-sized value because the native parameter can also be
        /// a string pointer.
        /// </summary>
        public VmMsiDatabase(string filename, int persist)
        {
            this.Open(filename, persist);
        }

        ~VmMsiDatabase()
        {
            Dispose(false);
        }

        public void Open(string filename, int persist)
        {
            IntPtr handle;
            // CheckError looks at the handle held before Attach: on a first Open it is still zero,
            // so errors carry no Error table text.
            this.CheckError(VmMsiDatabase.MsiOpenDatabaseW(filename, (IntPtr)persist, out handle));
            this.Attach(handle);
        }

        public void Commit()
        {
            this.CheckError(VmMsiDatabase.MsiDatabaseCommit(this.Handle));
        }

        /// <summary>
        /// With an open handle, this database is passed along so the error message can be looked up
        /// in its Error table.
        /// </summary>
        protected override void CheckError(uint result)
        {
            if (Handle != IntPtr.Zero)
            {
                VmMsiCommon.CheckError(this, result);
            }
            else
            {
                base.CheckError(result);
            }
        }

        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiOpenDatabaseW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiOpenDatabaseW([MarshalAs(UnmanagedType.LPWStr)]string path, IntPtr persist, out IntPtr database);
        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiDatabaseCommit", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiDatabaseCommit(IntPtr handle);
    }

    public class VmMsiView : VmMsiHandle
    {
        /// <summary>
        /// bExecute true runs the query at once with no parameters; pass false when values are
        /// bound later through Execute(record).
        /// </summary>
        public VmMsiView(VmMsiDatabase db, string sql, bool bExecute)
        {
            this.Open(db, sql, bExecute);
        }

        /// <summary>
        /// Runs only if Dispose was never called; it closes the open view before the handle is
        /// released.
        /// </summary>
        ~VmMsiView()
        {
            if (Handle != IntPtr.Zero)
            {
                MsiViewClose(Handle);
            }
            Dispose(false);
        }

        public void Open(VmMsiDatabase db, string sql, bool bExecute)
        {
            // Closes any view this object already holds before opening the new one.
            Dispose();

            IntPtr handle;
            this.CheckError(VmMsiView.MsiDatabaseOpenView(db.Handle, sql, out handle));
            this.Attach(handle);

            if (bExecute)
                this.Execute();
        }

        public void Execute()
        {
            this.CheckError(VmMsiView.MsiViewExecute(this.Handle, IntPtr.Zero));
        }

        public void Execute(VmMsiRecord args)
        {
            // The fields of args supply the values for the query's ? markers in order.
            this.CheckError(VmMsiView.MsiViewExecute(this.Handle, args.Handle));
        }

        /// <summary>
        /// Returns true after attaching the next row to rec, which closes whatever handle rec held;
        /// returns false at the end of the rows and leaves rec untouched; any other status throws
        /// Win32Exception.
        /// </summary>
        public bool Fetch(ref VmMsiRecord rec)
        {
            bool bRes = false;
            IntPtr hRec;
            uint dwRes = VmMsiView.MsiViewFetch(this.Handle, out hRec);

            switch ((WINERROR)dwRes)
            {
                case WINERROR.ERROR_SUCCESS:
                    rec.Attach(hRec);
                    bRes = true;
                    break;

                case WINERROR.ERROR_NO_MORE_ITEMS:
                    break;

                default:
                    throw new Win32Exception((int)dwRes);
            }

            return bRes;
        }

        /// <summary>
        /// The view is closed and its handle released before the status is checked, so a failing
        /// close still frees the handle before the exception is thrown.
        /// </summary>
        public override void Dispose()
        {
            if (Handle != IntPtr.Zero)
            {
                uint result = MsiViewClose(Handle);
                CloseHandle();
                CheckError(result);
            }
        }

        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiDatabaseOpenView", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiDatabaseOpenView(IntPtr database, string query, out IntPtr view);
        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiViewExecute", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiViewExecute(IntPtr view, IntPtr record);
        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiViewFetch", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiViewFetch(IntPtr view, out IntPtr record);
        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiViewClose", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiViewClose(IntPtr view);
    }

    public class VmMsiCommon
    {
        public const string MSI_DLL = "msi.dll";
        public const int MaxFeatureLength = 38;
        public const int GuidLength = 38;
        /// <summary>
        /// Capacity in characters of the buffer that FormatRecord passes to msi.dll.
        /// </summary>
        public const int MaxPathLength = 1024;

        /// <summary>
        /// The private constructor means only the static members are used.
        /// </summary>
        private VmMsiCommon()
        {
        }

        public static void OutputDebugString(string strLog)
        {
            OutputDebugStringW(strLog);
        }

        [DllImport("Kernel32.dll", EntryPoint="OutputDebugStringW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern void OutputDebugStringW([MarshalAs(UnmanagedType.LPWStr)] string strLog);


        /// <summary>
        /// Each read wraps a new record around the last error record that msi.dll holds.
        /// </summary>
        public static VmMsiRecord LastErrorRecord
        {
            get
            {
                return new VmMsiRecord(MsiGetLastErrorRecord());
            }
        }

        public static string FormatRecord(VmMsiRecord record)
        {
            // size goes in as the 1024-character capacity and comes back as the text length; text
            // that does not fit makes the call fail, and CheckError then throws.
            uint size = MaxPathLength;
            System.Text.StringBuilder result = new System.Text.StringBuilder((int)size);
            CheckError(MsiFormatRecordW(IntPtr.Zero, record.Handle, result, ref size));
            return result.ToString();
        }

        /// <summary>
        /// Reads one property of an installed product, such as LocalPackage, in two calls. The
        /// first call, with a zero-length buffer, returns ERROR_MORE_DATA and sets infoLen to the
        /// value's length without its terminating null. The increment adds room for that null, and
        /// the second call fills the buffer. Example: a 60-character path takes infoLen from 0 to
        /// 60, then 61, and the loop ends on ERROR_SUCCESS. Any other status, such as an unknown
        /// product code, throws Win32Exception.
        /// </summary>
        public static string GetProductInfo(string strProductCode, string strProperty)
        {
            int infoLen = 0;
            string propVal = string.Empty;
            StringBuilder sb;
            Boolean bLoop = false;

            do
            {
                sb = new System.Text.StringBuilder(infoLen);
                sb.EnsureCapacity(infoLen);

                uint dwRet = VmMsiCommon.MsiGetProductInfoW(strProductCode, strProperty, sb, ref infoLen);
                switch ((WINERROR)dwRet)
                {
                    case WINERROR.ERROR_SUCCESS:
                        propVal = sb.ToString();
                        bLoop = false;
                        break;

                    case WINERROR.ERROR_MORE_DATA:
                        infoLen++;
                        bLoop = true;
                        break;

                    default:
                        throw new Win32Exception((int)dwRet);
                }
            } while (bLoop);

            return propVal;
        }

        private static string ErrorText(VmMsiDatabase db, VmMsiRecord error)
        {
            string strFormat = String.Empty;
            if (db != null)
            {
                // Field 1 of the error record holds the error number, which is used as the key
                // into the Error table's Message column.
                VmMsiView view = new VmMsiView(db, String.Format("SELECT `Message` FROM `Error` WHERE `Error`={0}", error.GetInteger(1)), true);
                VmMsiRecord templates = new VmMsiRecord();
                view.Fetch(ref templates);
                if (templates != null)
                {
                    strFormat = templates.GetString(1);
                }
            }

            // When the Error table gives no message, a template lists every field by number; for a
            // record with 3 fields it reads 1: [1]{, 2: [2]}{, 3: [3]}.
            if (strFormat.Length == 0)
            {
                strFormat = "1: [1]";
                for (int i = 2; i <= error.FieldCount; i++)
                {
                    strFormat += String.Format("{{, {0}: [{0}]}}", i);
                }
            }

            // FormatRecord expands the template in field 0, replacing each [n] with the value of
            // field n.
            error.SetString(0, strFormat);
            return VmMsiCommon.FormatRecord(error);
        }

        /// <summary>
        /// Returns quietly on status 0. Otherwise, when msi.dll has an error record with fields,
        /// its number, its formatted text and the current stack go to Trace, and then a
        /// Win32Exception with the original status is thrown.
        /// </summary>
        public static void CheckError(VmMsiDatabase db, uint result)
        {
            if (result != 0)
            {
                VmMsiRecord error = VmMsiCommon.LastErrorRecord;
                if (error != null && error.FieldCount > 0)
                {
                    Trace.WriteLine(String.Format("Windows Installer Error {0}:\n{1}", error.GetInteger(1), ErrorText(db, error)));
                    Trace.WriteLine(new StackTrace().ToString());
                }

                throw new Win32Exception((int)result);
            }
        }

        /// <summary>
        /// With no database, ErrorText skips the Error table and uses the numbered template.
        /// </summary>
        public static void CheckError(uint result)
        {
            CheckError(null, result);
        }


        [DllImport("msi.dll", EntryPoint = "MsiGetLastErrorRecord", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MsiGetLastErrorRecord();
        [DllImport("msi.dll", EntryPoint = "MsiFormatRecordW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiFormatRecordW(IntPtr session, IntPtr record, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder text, ref uint size);
        [DllImport(VmMsiCommon.MSI_DLL, EntryPoint = "MsiGetProductInfoW",  CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MsiGetProductInfoW([MarshalAs(UnmanagedType.LPWStr)] string productCode, [MarshalAs(UnmanagedType.LPWStr)] string productProp, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder result, ref int len);
        [DllImport("ole32.dll")]
        public static extern int CoInitialize(IntPtr pvReserved);
    }
}

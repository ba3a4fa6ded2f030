/*
 * Defines the event-argument types that an Azure file component raises for progress, transfer
 * start and end, fragment completion, response headers, server certificate checks and transferred
 * data. Each public property returns an internal field that code in the same assembly fills in
 * before raising the event. Handlers therefore see read-only values, except Interrupt and Accept,
 * which they can set. Charset exists so that the byte-array properties can also be read as strings
 * through CloudStorage2.TextEncoding.Decode.
 */
using System;

namespace nsoftware.async.CloudStorage {
        /// <summary>
        /// The counters default to zero, so a handler sees 0 for any value the raiser did not
        /// assign. BytesTransferred and TotalBytes are long, so sizes above int.MaxValue fit, while
        /// PercentDone is an int.
        /// </summary>
        public class AzureFileProgressEventArgs : EventArgs {
            
                public int Direction  { 
            
                get { return _Direction; }
            
                }
                
            
            internal string Charset = null;
            internal int _Direction = 0;

                public long BytesTransferred  { 
            
                get { return _BytesTransferred; }
            
                }
                
            
            internal long _BytesTransferred = 0;

                public long TotalBytes  { 
            
                get { return _TotalBytes; }
            
                }
                
            
            internal long _TotalBytes = 0;

                public int PercentDone  { 
            
                get { return _PercentDone; }
            
                }
                
            
            internal int _PercentDone = 0;

            public AzureFileProgressEventArgs() {
            }
        }
        /// <summary>
        /// The start and end transfer args carry only Direction, an int whose values come from the
        /// raiser.
        /// </summary>
        public class AzureFileEndTransferEventArgs : EventArgs {
            
                public int Direction  { 
            
                get { return _Direction; }
            
                }
                
            
            internal string Charset = null;
            internal int _Direction = 0;

            public AzureFileEndTransferEventArgs() {
            }
        }
        /// <summary>
        /// FragmentNumber and FragmentCount are read-only here, and only Interrupt can be changed
        /// by a handler.
        /// </summary>
        public class AzureFileFragmentCompleteEventArgs : EventArgs {
            
                public int FragmentNumber  { 
            
                get { return _FragmentNumber; }
            
                }
                
            
            internal string Charset = null;
            internal int _FragmentNumber = 0;

                public int FragmentCount  { 
            
                get { return _FragmentCount; }
            
                }
                
            
            internal int _FragmentCount = 0;

                /// <summary>
                /// Because the same args object is handed to the handler, a value set here stays
                /// visible to any code holding that object after the handler returns.
                /// </summary>
                public bool Interrupt  { 
            
                get { return _Interrupt; }

                set { _Interrupt = value; }
                }
                
            
            internal bool _Interrupt = false;

            public AzureFileFragmentCompleteEventArgs() {
            }
        }
        /// <summary>
        /// Field and Value stay null until the raiser assigns them.
        /// </summary>
        public class AzureFileHeaderEventArgs : EventArgs {
            
                public string Field  { 
            
                get { return _Field; }
            
                }
                
            
            internal string Charset = null;
            internal string _Field = null;

                public string Value  { 
            
                get { return _Value; }
            
                }
                
            
            internal string _Value = null;

            public AzureFileHeaderEventArgs() {
            }
        }
        public class AzureFileSSLServerAuthenticationEventArgs : EventArgs {
            
                public byte[] CertEncodedB  { 
            
                get { return _CertEncodedB; }
            
                }
                
            
            internal byte[] _CertEncodedB = null;

              /// <summary>
              /// Decodes CertEncodedB with Charset on every read, without caching, so each access
              /// builds a new string from the current bytes.
              /// </summary>
              public String CertEncoded {
                  get { return CloudStorage2.TextEncoding.Decode(CertEncodedB, Charset); }
                      
              }
              
            
            internal string Charset = null;

                public string CertSubject  { 
            
                get { return _CertSubject; }
            
                }
                
            
            internal string _CertSubject = null;

                public string CertIssuer  { 
            
                get { return _CertIssuer; }
            
                }
                
            
            internal string _CertIssuer = null;

                public string Status  { 
            
                get { return _Status; }
            
                }
                
            
            internal string _Status = null;

                /// <summary>
                /// Starts false. A handler sets it to record acceptance on this shared object, and
                /// code holding the same instance can read it back.
                /// </summary>
                public bool Accept  { 
            
                get { return _Accept; }

                set { _Accept = value; }
                }
                
            
            internal bool _Accept = false;

            public AzureFileSSLServerAuthenticationEventArgs() {
            }
        }
        public class AzureFileStartTransferEventArgs : EventArgs {
            
                public int Direction  { 
            
                get { return _Direction; }
            
                }
                
            
            internal string Charset = null;
            internal int _Direction = 0;

            public AzureFileStartTransferEventArgs() {
            }
        }
        /// <summary>
        /// Unlike the progress args, this type has no TotalBytes, only the running byte count, the
        /// percentage and the data bytes.
        /// </summary>
        public class AzureFileTransferEventArgs : EventArgs {
            
                public int Direction  { 
            
                get { return _Direction; }
            
                }
                
            
            internal string Charset = null;
            internal int _Direction = 0;

                public long BytesTransferred  { 
            
                get { return _BytesTransferred; }
            
                }
                
            
            internal long _BytesTransferred = 0;

                public int PercentDone  { 
            
                get { return _PercentDone; }
            
                }
                
            
            internal int _PercentDone = 0;

                /// <summary>
                /// These are the raw bytes that the Text property decodes.
                /// </summary>
                public byte[] TextB  { 
            
                get { return _TextB; }
            
                }
                
            
            internal byte[] _TextB = null;

              /// <summary>
              /// Uses the same decode-on-read pattern as CertEncoded, turning TextB into a string
              /// with Charset each time Text is read.
              /// </summary>
              public String Text {
                  get { return CloudStorage2.TextEncoding.Decode(TextB, Charset); }
                      
              }
              
            

            public AzureFileTransferEventArgs() {
            }
        }
}

using System;
using System.Runtime.InteropServices;

namespace BeltaTro
{
    namespace Managed
    {
        public class ConnectionInfo
        {
            public UInt32 id;
            public String appPath;
            public String dstAddress;
            public UInt16 dstPort;
            public String dstName;
            public UInt32 processId;
            public UInt64 bytesSent;
            public UInt64 bytesReceived;
            public Int64 creationTime;
            public UInt32 ruleId;
            public String ruleLabel;
            public Boolean forced;
            public String[] linkLabels;
        }
        public class RelayState
        {
            public ConnectionInfo[] activeConnections;
            public UInt64 bytesSent;
            public UInt64 bytesReceived;
        }
        public class RegistrationInfo
        {
            public String name;
            public String hardwareId;
            public UInt32 trialDaysLeft;
        }
        /// <summary>
        /// Unlike ConnectionInfo, this record carries an active flag and a close time, so closed
        /// connections can sit in the log alongside open ones.
        /// </summary>
        public class ConnectionInfoEx
        {
            public UInt32 id;
            public Boolean active;
            public Int64 creationTime;
            public Int64 closeTime;
            public String appId;
            public String appPath;
            public String appPackageName;
            public String dstAddress;
            public UInt16 dstPort;
            public String dstName;
            public UInt32 processId;
            public UInt64 bytesSent;
            public UInt64 bytesReceived;
            public UInt32 ruleId;
            public String ruleLabel;
            public Boolean forced;
            public Boolean ignored;
            public String[] linkLabels;
            public UInt32 failedLink;
            public String failureReason;

        }
        public class ConnectionLog
        {
            public ConnectionInfoEx[] connections;
        }


        /// <summary>
        /// Selects count entries starting at offset.
        /// </summary>
        public class Range
        {
            public UInt32 offset;
            public UInt32 count;
        }

        public class Constants
        {
            /// <summary>
            /// Every bit is set: ~0 gives 4294967295, the largest UInt32 value, which this constant
            /// reserves as the invalid rule id.
            /// </summary>
            public static UInt32 invalidRuleId = ~((UInt32)0);
        }

#if RELAY_NATIVE_CLIENT
        // Needs the native MacroRpc/Module1 types, which are not part of the managed build.
        public class RelayManagerClient : IDisposable
        {
            unsafe private MacroRpc.ManagedClient* client;
            unsafe private void InternalDispose()
            {
                // A null client means there is no native connection to release.
                if (client != null)
                {
                    void* free = Module1.bpz(client, 1u);
                    client = null;
                }
            }

            /// <summary>
            /// The flag is marshalled as a single byte.
            /// </summary>
            unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
            {
                if (disposing)
                {
                    InternalDispose();
                }
                else
                {
                    InternalDispose();
                }
            }
            public void Dispose()
            {
                Dispose(true);
                // The native client has already been released at this point, so the object does
                // not need to be finalized.
                System.GC.SuppressFinalize(this);
            }
        }
#endif
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Remoting;                                // RemotingServices
using System.Runtime.Remoting.Lifetime;                       // LifetimeServices 

namespace RemoteTranceObject
{
    /// <summary>
    /// Published over IPC remoting by the tray program. Deriving from MarshalByRefObject means
    /// another process calls DataTrance through a proxy, and the call runs here.
    /// </summary>
    public class ClassFileInfo : MarshalByRefObject
    {
        // this is the event triger for other method
        public event CallEventHandler OnTrance;
        public delegate void CallEventHandler(ClassFileInfoEventArg e);

        /// <summary>
        /// Payload for OnTrance. The constructor stores the three values as given and does no null
        /// checks.
        /// </summary>
        public class ClassFileInfoEventArg : EventArgs
        {
            private List<string> m_fileList;
            private string m_sSourceFilePath = "";
            private string m_sDestFilePath = "";

            public string SourceFilePath
            {
                get { return m_sSourceFilePath; }
                set { this.m_sSourceFilePath = value; }
            }

            public string DestFilePath
            {
                get { return m_sDestFilePath; }
                set { m_sDestFilePath = value; }
            }

            public List<string> FileList
            {
                get { return m_fileList; }
                set { m_fileList = value; }
            }

            public ClassFileInfoEventArg(string sourceFilePath, string destFilePath, List<string> fileList)
            {
                this.m_sSourceFilePath = sourceFilePath;
                this.m_sDestFilePath = destFilePath;
                this.m_fileList = fileList;
            }
        }

        // No lease: the tray program sets LeaseTime to zero for an endless lifetime, which Mono
        // takes as a lease that has already run out and disconnects the object.
        public override object InitializeLifetimeService()
        {
            return null;
        }

        // This method is used by the other service program eg. SELLELOR.Main
        // Do not remove this
        public void DataTrance(string sourceFilePath, string destFilePath, List<string> fileList)
        {
            // With no handler attached the call does nothing, and the caller is not told. Handlers
            // run on the thread that received the remote call, so the caller waits until they
            // return.
            if (OnTrance != null)
            {
                OnTrance(new ClassFileInfoEventArg(sourceFilePath, destFilePath, fileList));
            }
        }
    }
}

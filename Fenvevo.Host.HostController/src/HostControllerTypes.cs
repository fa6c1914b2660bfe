/*
 * Launches a separate helper process and talks to it over a named pipe, and keeps a process-wide
 * list of those helper instances keyed by account. KmApiGate starts the process with the command
 * line "API <window handle> <pipe name>" and remembers the pipe name. It then opens a fresh pipe
 * connection for every command: it writes a UTF-16 command, reads one or more UTF-16 replies, then
 * writes "ENDINSTANCE" and closes the handle. LoadApiLib must succeed before any command call,
 * because the pipe name is stored only then. HostControllerPool is a lazily created singleton
 * whose single lock guards both its creation and its list of CoreObject entries, while OSINFO,
 * HostResult and CoreObject are plain field holders.
 */
using System;
using System.Collections;
using System.Text;
using System.Threading;
using System.Net.NetworkInformation;
using System.Management;

namespace Fenvevo.Host.HostController
{
    public class OSINFO
    {
        /// <summary>
        /// Strings start empty and numbers at zero so callers can fill fields in piecemeal;
        /// sVersion is not set here and stays null.
        /// </summary>
        public OSINFO()
        {
            sHostName = "";
            sOsType = "";
            osInfo = "";
            osServicePack = "";
            ipAddress = "";
            macAddress = "";
            memory = 0;
            spMajor = 0;
            spMinor = 0;
        }

        public string sHostName;
        public string sOsType;
        public string osInfo;
        public string osServicePack;
        public string ipAddress;
        public string macAddress;
        public int spMajor;
        public int spMinor;
        public Int64 memory;
        public string sVersion;

    }

    public class HostResult
    {
        public HostResult()
        {
            LastErrorCode = 0;
            Status        = false;
        }
        public        int       LastErrorCode;
        public        bool      Status;
        public const  Int32     RPC_NOTSUPPORTED = 1722;// (0x6BA)
    }

    /// <summary>
    /// One pool entry: the ApiKmInst started for an account, plus the credentials GetCore uses to
    /// find it again.
    /// </summary>
    public class   CoreObject
    {
        public ApiKmInst    oInst;
        public string       sUser;
        public string       sPassword ;
        public string       sDomain   ;
    }


    public class HostControllerPool
    {

        /// <summary>
        /// Holds CoreObject items; every read and write of the list happens under the static
        /// locker.
        /// </summary>
        private ArrayList m_oCoreList = new ArrayList();
        static private object locker = new object();
        static private HostControllerPool poolInstance = null;
        private HostControllerPool() {}
        
        static public HostControllerPool Instance
        {
            get
            {
                // The lock makes the null check and the creation one step, so concurrent first
                // callers all get the same instance.
                lock(locker)
                {
                    if (poolInstance == null)
                    {
                        poolInstance = new HostControllerPool();
                    }
                }
                return poolInstance;
            }
        }

        


        /// <summary>
        /// Returns the instance whose user and domain match ignoring case and whose password
        /// matches exactly, or null when none does. The loop does not stop at a hit, so if
        /// StartCore added the same account twice, the most recently added entry wins.
        /// </summary>
        public ApiKmInst GetCore( string sUser, string sPassword, string sDomain)
        {
            ApiKmInst retVal = null;
            
            lock (locker)
            {

                for (int i = 0; i < m_oCoreList.Count; i++)
                {
                    CoreObject oCore = (CoreObject)m_oCoreList[i];
                    if (oCore.sUser.ToLower() == sUser.ToLower() &&
                        oCore.sDomain.ToLower() == sDomain.ToLower() &&
                        oCore.sPassword == sPassword)
                    {
                        retVal = oCore.oInst;
                    }
                }
            }

            return retVal;
        }

        public void StartCore(string sUser, string sPassword, string sDomain)
        {
            // Built outside the lock, so a slow start does not block other pool calls. It is kept
            // only if IsGateLoaded reports true; otherwise nothing is added and GetCore keeps
            // returning null for these credentials.
            ApiKmInst pCore = new ApiKmInst(IntPtr.Zero, sUser, sPassword, sDomain);
            if (pCore.IsGateLoaded())
            {
                CoreObject oCore = new CoreObject();
                oCore.oInst = pCore;
                oCore.sDomain = sDomain;
                oCore.sPassword = sPassword;
                oCore.sUser = sUser;
                // No duplicate check is made, so each successful call adds another entry.
                lock (locker)
                {
                    m_oCoreList.Add(oCore);
                }
            }
        }

        public void ShutdownAll()
        {
            //Shutdown all function modules
            //Clean up
            
            lock(locker)
            {
                for (int i=0; i<m_oCoreList.Count; i++ )
                {
                    CoreObject oCore = (CoreObject)m_oCoreList[i];
                   
                    // SHUTDOWN is called on every entry while the lock is held. The list is then
                    // emptied, so later GetCore calls return null until StartCore runs again.
                    oCore.oInst.SHUTDOWN();
                }
                m_oCoreList.Clear();
            }
        }

        public void Release(HostController objHc)
        {
        }

        public void RemoveAll()
        {

        }

    }




    

    
 /// <summary>
 /// Client for one helper process: it holds the account used to start it, the pipe name it listens
 /// on, and the Process object. m_tszPipe stays empty until LoadApiLib succeeds, and the
 /// per-instance locker only serializes the CreateFile call in ConnectToPipe.
 /// </summary>
 public class KmApiGate
    {
        string m_tszDomain;
        string m_tszUserId;
        string m_tszPasswd;
        string m_tszPipe;
         System.Diagnostics.Process  m_pProcess;
        private object locker = new object();

        

       

         /***********************************************************************
	     方法说明: 构造函数，初始化自身变量
         
	     输入参数: N/A                                                        
	     返回值  : N/A
         *******************************************************************************/
	      public KmApiGate()
         {
    	     m_tszDomain = "";
	         m_tszUserId = "";
	         m_tszPasswd = "";
	         m_pProcess = null;
		    m_tszPipe = "";

		    InitMembers();
		
	    }

	    /***********************************************************************
	    方法说明: 构造函数，初始化自身变量
         
	    输入参数: sUserID		派生进程用户账号                                 
	    输入参数: sPassword	派生进程用户密码
	    输入参数: sDomain		域名
	    返回值  : N/A
         *******************************************************************************/
	    public KmApiGate(string sUserID, string sPassword, string sDomain)
	   {
		    m_tszDomain = sDomain;
		    m_tszUserId = sUserID;
		    m_tszPasswd = sPassword;
		    m_pProcess = null;
		    InitMembers();
	    }

       /***********************************************************************
	   方法说明：	初始化成员变量

	   输入变量：无

	   返回值  : N/A
	   调用模块: 构造函数
        *******************************************************************************/
	    void InitMembers()
	    {
		    
	    }


	   

        /***********************************************************************
      方法说明：启动API进程

      输入变量:  hWnd			窗口句柄
                 tszExePath		进程路径
                 tszPipe		命令管道名

      返回值: TRUE			成功
      FALSE			失败
       *******************************************************************************/
	   public bool LoadApiLib(IntPtr hWnd, string tszExePath, string tszPipe)
	   {
		   	bool bRet = false;

		    string tszCmd;
            bool status;

		    // Example: a window handle of 0 and pipe "KmPipe" give the arguments "API 0 KmPipe".
		    tszCmd = "API " +hWnd.ToString() + " " + tszPipe;

		    status = false;
		    // A non-empty user id starts the process under that account with the stored password
		    // and domain; an empty one starts it as the current user.
		    if (m_tszUserId != "")
		    {
			   System.Diagnostics.ProcessStartInfo  psInfo = new System.Diagnostics.ProcessStartInfo(tszExePath, tszCmd);
			    
				psInfo.UserName = m_tszUserId;

				System.Security.SecureString spasswd = new System.Security.SecureString();
				// Process start info takes the password as a SecureString, so it is copied
				// character by character and then sealed read-only.
				for ( int i = 0; i < m_tszPasswd.Length; i++ )
				{
					spasswd.AppendChar( m_tszPasswd[i] );
				}

				spasswd.MakeReadOnly();
				psInfo.Password = spasswd;
				psInfo.Domain = m_tszDomain;
				psInfo.Verb = "runas";
				psInfo.ErrorDialog = true;
				// Credentials on ProcessStartInfo are only honored when UseShellExecute is false.
				psInfo.UseShellExecute = false;

				try
				{
					m_pProcess = System.Diagnostics.Process.Start(psInfo);

					if ( m_pProcess != null )
					{
						status = true;
					}
				}
				catch (Exception e1)
				{
                    e1.ToString();
                    // The failure is logged and rethrown, so callers see the exception rather than
                    // a false return.
                    DebugOut.DbgOut(e1.ToString());
					throw e1;
				}

				

		    }
			else
			{
		    								
				m_pProcess = new System.Diagnostics.Process();
				m_pProcess.StartInfo.FileName = tszExePath;
				m_pProcess.StartInfo.Arguments = tszCmd;
				status = m_pProcess.Start();
			}

            // The pipe name is stored only on success, so after a failed start ConnectToPipe keeps
            // using the previous name, which is empty at first.
            if (status)
            {
                m_tszPipe = tszPipe;
                bRet = true;
            }
		    return bRet;
	    }


	   

        /***********************************************************************
      方法说明: 通知API进程退出
         
      输入变量:	无
               
      返回值  : 无
       *******************************************************************************/
	   public void FreeApiLib(string _sPipeName)
	   {
		   IntPtr hPipe = (IntPtr)(-1);
    		

		    // Connects through the stored pipe name; if no connection is made within
		    // ConnectToPipe's retries, nothing is sent.
		    hPipe = ConnectToPipe();
		    if (hPipe.ToInt32() != -1)
		    {
			    byte[] receive = new byte[4];
    			
			    byte[] cmd = new byte[256];

			    // "QUIT" is written as 8 UTF-16 bytes, without the trailing null that SendMsg
			    // appends.
			    cmd = Encoding.Unicode.GetBytes("QUIT");

			    Win32Native.WriteFile( hPipe, cmd, (uint)cmd.Length, receive, 0);

                // Gives the helper a second to act on the command before the handle is closed.
                Thread.Sleep(1000);

			    Win32Native.CloseHandle(hPipe);
		    }
	    }

  
	    /// <summary>
	    /// Writes the command as UTF-16 plus a two-byte null in a single WriteFile and returns the
	    /// value left in receive, the number of bytes written. Returns 0 without writing when the
	    /// handle is invalid or the command is null.
	    /// </summary>
	    public int SendMsg(IntPtr hPipe, string wszCommand)
	    {
    		
		    int iBufferLen;
		    int iRetVal = 0;


		    if ((hPipe.ToInt32() != -1) && (wszCommand != null) )
		    {
			    byte[] receive = new byte[4];
    			
			   

			    iBufferLen = Encoding.Unicode.GetBytes(wszCommand).Length;

			    // Room for the trailing UTF-16 null: for "PING" 8 + 2 = 10 bytes are written.
			    byte[] cmd = new byte[iBufferLen + 2];
			   
			    Encoding.Unicode.GetBytes(wszCommand, 0, wszCommand.Length, cmd, 0);


			    Win32Native.WriteFile( hPipe, cmd, (uint)iBufferLen + 2, receive, 0);
			    iRetVal = BitConverter.ToInt32(receive,0);
		    }

		    return iRetVal;
	    }

	    /// <summary>
	    /// Reads one reply of up to 8192 bytes in a single ReadFile. wszReturn must be non-null
	    /// just to enable reading, and it is replaced only when bytes arrived.
	    /// </summary>
	    public int ReadMsg(IntPtr hPipe, ref string wszReturn)
	    {
		   int iMsgLen;
		   int iRetVal = 0;

		    if ((hPipe.ToInt32() != -1) && (wszReturn != null))
		    {
			    byte[] pvMessage;
			    pvMessage = new byte[4096 * 2];
    			
			    byte[] receive = new byte[4];
    			
			    Win32Native.ReadFile( hPipe, pvMessage, 4096*2, receive, 0);
			    iMsgLen = BitConverter.ToInt32(receive,0);

			    if (iMsgLen > 0)
			    {
				    // The last two bytes are the trailing UTF-16 null: a 10-byte reply "0 OK" plus
				    // null becomes the 8-byte string "0 OK".
				    wszReturn = Encoding.Unicode.GetString(pvMessage,0,iMsgLen - 2);
				    iRetVal = iMsgLen;
			    }
		    }
		    return iRetVal;
	    }

	    /***********************************************************************
      方法说明: 执行命令
         
      输入变量:	wszCommand	命令内容
         
      输入参数: wszReturn	返回字符串
               
      返回值  : 读取到的字节数
       *******************************************************************************/
	   public int ProcessCommand(string wszCommand, ref string wszReturn)
	   {
		  int iRetVal = 0;

		    // Each command uses its own connection, opened here and closed by DisconnectPipe.
		    IntPtr hPipe = ConnectToPipe();
    		
		    if (hPipe.ToInt32() != - 1)
		    {
			    string a = "ProcessCommand [{0}]\n";

			    DebugOut.DbgOut(a, (object)wszCommand);

			    int iWaitRetVal = SendMsg(hPipe, wszCommand);

			    // A reply is read only when the caller passed a non-null wszReturn and the write
			    // reported bytes sent; otherwise 0 is returned and wszReturn keeps its value.
			    if ((wszReturn != null) && (iWaitRetVal > 0))
			    {

				    iRetVal = 0;
    		
				   string  b = "[{0}] Waiting...\n";


				    DebugOut.DbgOut(b, (object)hPipe);
    			
				    iRetVal = ReadMsg(hPipe, ref wszReturn);

				    a = "[{0}] wszReturn [{1}]\n";

				   DebugOut.DbgOut(a, (object)hPipe, (object)wszReturn);
			    }

			    DisconnectPipe(hPipe);
		    }
		    else
		    {
			    DebugOut.DbgOut("Not here\n");
		    }

		    return iRetVal;
	    }


        /// <summary>
        /// Variant for replies that may span several messages. The first non-empty message becomes
        /// sReturn, and its first space-separated token must be an integer, since Convert.ToInt32
        /// throws otherwise; a value of 0 there ends the exchange. With bIsMulti set, later
        /// non-empty messages go into alList until an empty read or "EOF" arrives; with it clear,
        /// only one message is read. Returns the byte count of the last read.
        /// </summary>
        public int ProcessCommand(string sCommand, ref string sReturn, ArrayList alList, bool bIsMulti)
	    {
		    int iRetVal = 0;

		    IntPtr hPipe = ConnectToPipe();
    		
		    if (hPipe.ToInt32() != -1)
		    {
			    
    			    int iWaitRetVal = SendMsg(hPipe, sCommand);

			    

			    if ((sReturn != null) && (iWaitRetVal > 0))
			    {
				   sReturn = "";

				    iRetVal = 0;
				    bool bEndReceive = false;
    				
				    do
				    {
					    string sReadMessage = "";
				
					    iRetVal = ReadMsg(hPipe, ref sReadMessage);


				       string a = "- [{0}][{1}]\n";

				      DebugOut.DbgOut(a,(object)iRetVal, (object)sReadMessage);

					    if (iRetVal == 0)
					    {
						    bEndReceive = true;
					    }
					    if (sReadMessage == "EOF")
					    {
						    bEndReceive = true;
					    }

					    if (!bIsMulti)
					    {
						    bEndReceive = true;
					    }

					    if (!bEndReceive)
					    {
		
						    // The first message is not listed because sReturn is still empty at
						    // this point and is assigned just below. Example: replies "1 ok", "a",
						    // "EOF" give sReturn "1 ok" and alList holding only "a".
						    if ( (sReturn != "") && (sReadMessage != "") )
						    {
						        alList.Add(sReadMessage);
						    }
					    }

					    if ((sReturn == "") && (sReadMessage != "") )
					    {
						    sReturn = sReadMessage;
						    string[] sMsg = sReturn.Split(' ');
                            int iSendRetVal = Convert.ToInt32(sMsg[0]);
						    if ( iSendRetVal == 0)
						    {
						        bEndReceive = true;
						    }
					    }

				    }while(!bEndReceive);
			    }
    			
			    DisconnectPipe(hPipe);
		    }

		    return iRetVal;
	    }
        /***********************************************************************
	   方法说明: 生成设置子进程父窗口的命令，当前不发送
      
	   输入变量: hWnd	窗口句柄
            
	   返回值  : 0
        *******************************************************************************/
	    public int SetHWND(IntPtr hWnd)
	   {
		   string sCmd;
		   int iWaitVal = 0;

		   // Builds the command text only; nothing is written to the pipe and 0 is always
		   // returned.
		   sCmd = string.Format("SETHWND {0}",hWnd.ToInt32());
		    
		   
		    

		    return iWaitVal;
	    }


	    /***********************************************************************
	   方法说明: 连接到命令管道
         
	    输入变量: N/A
               
	    返回值  : 命令管道句柄
        *******************************************************************************/
	    public IntPtr ConnectToPipe() 
	    {
    		 
		    IntPtr hPipe = (IntPtr)(-1);

		    // Up to 200 attempts 100 ms apart, about 20 seconds in all, before giving up with -1.
		    for (int i = 0; ((hPipe.ToInt32() == -1) && (i < 200)); i++) 
		    {
			    string wstrPipe;
    			
			    wstrPipe = "";
				 // The full path is the local pipe prefix followed by the name stored by
				 // LoadApiLib.
				 wstrPipe = "\\\\.\\pipe\\" + m_tszPipe;
				
			       
                lock (locker)
                {
			        hPipe = Win32Native.CreateFile(wstrPipe, //Pipe name
				                            Win32Native.GENERIC_READ |
				                            Win32Native.GENERIC_WRITE,
				                            0,  //No sharing
				                            null,//Default security
				                            Win32Native.OPEN_EXISTING,
				                            0,  // non overlapped IO
				                            0); //nul template
                }
                 if (hPipe.ToInt32() == -1 )
                {
                    // A busy pipe is only logged; every failure, busy or not, is retried after the
                    // same pause.
                    if (Win32Native.GetLastError() == Win32Native.ERROR_PIPE_BUSY)
                    {
                        DebugOut.DbgOut("Server must be busy, connect after 1 second.\n");
                    }

                    Thread.Sleep(100);
                }
            }

		    if (hPipe.ToInt32() == - 1)
		    {
			    DebugOut.DbgOut("Pipe = INVALID_HANDLE_VALUE\n");
		    }
		    else
		    {
			    string a = "Pipe = [{0}]\n";	

			    DebugOut.DbgOut(a, (object)hPipe);
		    }
		    return hPipe;
	    }

	    /***********************************************************************
      方法说明: 断开到命令管道的连接                                                      
         
      输入变量: hPipe	命令管道句柄
               
      返回值  : 无
       *******************************************************************************/
	    public void DisconnectPipe(IntPtr hPipe)
	    {
		   // Tells the helper this connection is finished by writing "ENDINSTANCE" (22 UTF-16
		   // bytes, no trailing null) before closing the handle; an invalid handle is ignored.
		   if (hPipe.ToInt32() != -1)
		    {
			    byte[] receive = new byte[4];
    			
			    byte[] cmd = new byte[256];
			    cmd = Encoding.Unicode.GetBytes("ENDINSTANCE");

			    Win32Native.WriteFile( hPipe, cmd, (uint)cmd.Length, receive, 0);
			    Win32Native.CloseHandle(hPipe);
		    }
	    }
    }





}

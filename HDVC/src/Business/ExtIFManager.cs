/*
 * Exchanges framed binary messages over TCP with a local peer. Outgoing messages go out through a
 * fresh connection to localhost on the send port. Incoming ones are accepted on the receive port
 * by a background thread. StartListen creates the listener and starts ReceiveThreadMain, which
 * begins listening and accepts one client at a time. It splits each client's stream into frames
 * made of a 4-byte header, whose bytes 2–3 hold a big-endian payload length, followed by the
 * payload. Each complete frame goes to the constructor's callback on the receive thread, inside
 * the shared ReceiveData buffer. StopListen and the finalizer stop the listener and abort the
 * thread.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Net;
using System.Reflection;

using HDVC.Forms.Common;

namespace HDVC.Business
{
    /// <summary>
    /// 外部連携I/F管理クラス
    /// </summary>
    class ExtIFManager
    {
        #region DataBase.dll Import
        /// <summary>
        /// Native logging entry point; every call passes an already-built message as its only
        /// argument, and the int result is ignored throughout.
        /// </summary>
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int DataBaseLog_Printf(string format);
        #endregion

        /// <summary>
        /// Callback signature for a received frame: msg is the shared receive buffer and len the
        /// count of valid bytes, header included, so only msg[0..len-1] is meaningful.
        /// </summary>
        public delegate void MessageRcvEvent_t(Byte[] msg, int len);

        /// <summary>
        /// Receive buffer capacity: 4 header bytes plus at most 596 payload bytes; a longer
        /// declared payload is capped to 596.
        /// </summary>
        private const int BUF_SIZE = 600;

        /// <summary>
        /// Port dialled on localhost by every SendMessage call.
        /// </summary>
        private UInt16 SendPort;
        /// <summary>
        /// Port the listener binds on all local addresses when StartListen is called.
        /// </summary>
        private UInt16 RecvPort;
        #region メンバ変数－－－
        /// <summary> サーバーでListeningを待ちループさせる為のポインターです</summary>
        private TcpListener server;
        /// <summary> スレッドを動かすポインターです</summary>
        private Thread ReceiveThread;
        /// <summary>
        /// One buffer is reused for every frame and passed straight to the callback, so a handler
        /// must copy what it needs before returning, because the next header read overwrites it.
        /// </summary>
        private Byte[] ReceiveData;
        /// <summary> 受信完了イベントです</summary>
        private event MessageRcvEvent_t MessageRcvEvent;
        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sndPort"></param>
        /// <param name="rcvPort"></param>
        public ExtIFManager(UInt16 sndPort, UInt16 rcvPort, MessageRcvEvent_t callback)
        {
            ReceiveData = new Byte[BUF_SIZE]; //受信用バッファのサイズを受信最大サイズで獲得しておく
            SendPort = sndPort;               //送信ポートを拾う
            RecvPort = rcvPort;               //受信ポートを拾う
            // The event is private and this is its only subscription, so the constructor's
            // callback is the sole receiver of frames.
            MessageRcvEvent += new MessageRcvEvent_t(callback); //イベントルーチン接続
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ExtIFManager()
        {
            // Same teardown as StopListen, for instances dropped without it being called.
            if (server != null)
            {
                server.Stop(); //サーバーを止めて 
                server = null; //ヌル代入
            }

            if (ReceiveThread != null)
            {
                ReceiveThread.Abort(); //スレッド中止
                ReceiveThread = null;
            }
        }
        /// <summary>
        /// サーバーを動かし中継器から接続が来るのを待ちます
        /// </summary>
        public void StartListen()
        {
            // The listener is only constructed here; Start() runs on the receive thread, where a
            // bind failure is logged and ends that thread rather than reaching the caller.
            server = new TcpListener(IPAddress.Any, (int)RecvPort);
            ReceiveThread = new Thread(this.ReceiveThreadMain);
            ReceiveThread.Start();
        }
        /// <summary>
        /// サーバーリスニングを止めます
        /// </summary>
        public void StopListen()
        {
            if (server != null)
            {
                // Stopping the listener makes a blocking AcceptTcpClient throw; the abort below
                // then ends the loop, because a ThreadAbortException is raised again at the end of
                // each catch block.
                server.Stop(); //サーバーを止めて
                server = null; //ヌル代入
            }

            if (ReceiveThread != null)
            {
                ReceiveThread.Abort(); //スレッド中止
                ReceiveThread = null;
            }
        }
        /// <summary>
        /// 送信処理を行います
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="length"></param>
        public void SendMessage(Byte[] buf, int length)
        {
            // The copy runs before the length check and outside the try, so Array.Copy throws to
            // the caller if buf is shorter than length; a zero length sends nothing.
            Byte[] TempBuf = new Byte[length];
            Array.Copy(buf, TempBuf, length);
            if (length > 0) //長さがあれば
            {
                TcpClient client = new TcpClient();
                try
                {
                    // Each message uses its own connection: connect, write every byte, close; no
                    // reply is read.
                    client.Connect("localhost", SendPort);         //中継器に接続し
                    client.GetStream().Write(TempBuf, 0, length);  //データを送信し
                    client.GetStream().Close();                    //切断する
                    DataBaseLog_Printf("[ExtIF] : Packet Send");   //連携I/Fログに記録
                }
                catch (Exception Error)
                {
                    var FullMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                     MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                     MethodBase.GetCurrentMethod().Name;
                    // Connect and write failures are logged with namespace/class/method and not
                    // rethrown; the finally still closes the client.
                    GUIEventLogger.Error(FullMethodName + " Error message " + Error.Message);

                }
                finally
                {
                   client.Close();
                   client = null;

                }
            }
            // Forces a full collection after every call, including a zero-length one.
            GC.Collect();
        }
        /// <summary>
        /// 受信スレッドメイン処理
        /// </summary>
        private void ReceiveThreadMain()
        {
            try
            {
                // On failure, for example a port already in use, the error is logged and the
                // thread returns, leaving the listener created but not listening.
                server.Start(); //リスニング開始
            }
            catch (Exception Error)
            {
                var FullMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                 MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                 MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(FullMethodName + " Error message " + Error.Message);
                return;
            }
            // Outer loop serves one client at a time; after a disconnect or a logged error it goes
            // back to waiting for the next connection.
            while (true)
            {
                TcpClient client = null;
                try
                {
                    DataBaseLog_Printf("[ExtIF] : Connect Wait...");     //連携I/Fログに記録
                    client = server.AcceptTcpClient();                 //クライアントが接続してくるのを待つ
                    NetworkStream stream = client.GetStream();				 //通信ネットワークストリーム確立
                    // Inner loop reads frames back to back from the same connection until the peer
                    // closes it.
                    while (true)
                    {
                        // ReceiveLen accumulates the whole frame size handed to the callback,
                        // while recvLen counts bytes read in the current phase and is reset
                        // between header and payload.
                        int ReceiveLen = 0;                						 //受信長初期化
                        int recvLen = 0;							                 //受信長初期化
                        int len;
                        do
                        {
                            DataBaseLog_Printf("[ExtIF] : Receive Wait...");  //連携I/Fログに記録
                            // Read may return fewer bytes than asked, so the request shrinks to
                            // the header bytes still missing; e.g. reads of 1 then 3 bytes fill
                            // offset 0 and then offsets 1–3.
                            len = stream.Read(ReceiveData, recvLen, 4 - recvLen); //ヘッダ4Byteを受信するまでループ
                                                                                  //連携I/Fログに記録
                            DataBaseLog_Printf("[ExtIF] : Header Received / length = " + len.ToString());
                            // Read returns 0 only once the peer has closed its side, which ends
                            // this connection.
                            if (len == 0) break;                       //切断を検出したらループ終了
                            recvLen += len;                            //受信した長さを加算
                        } while (recvLen < 4);			    //ヘッダ分の長さを受信完了で次の処理へ
                        if (len == 0)                                  //切断を検出したらループを抜ける
                        {
                            DataBaseLog_Printf("[ExtIF] : Socket Disconnected(1)"); //連携I/Fログに記録
                            break;									 //ループを抜ける
                        }
                        ReceiveLen += recvLen;						 //追加受信した長さを加算し全長とする
                        recvLen = 0;								 //受信長を初期化

                        // Bytes 2–3 are a big-endian length, e.g. 0x01 0x2C reads as 300. The
                        // UInt16 cast keeps values of 0x8000 and above positive, so 0xFFFF becomes
                        // 65535 rather than -1, and the cap below reduces it to 596.
                        UInt16 length = (UInt16)IPAddress.NetworkToHostOrder(
                                                BitConverter.ToInt16(ReceiveData, 2));	//ヘッダの中の長さを取り出し
                        // A zero length is a header-only frame, delivered with ReceiveLen 4.
                        if (length != 0)						     //長さがあったら
                        {
                            if (length > BUF_SIZE - 4)				 //もし予定より長ければ
                            {
                                // Keeps the payload read inside the 600-byte buffer; only the
                                // first 596 payload bytes are read for this frame.
                                length = BUF_SIZE - 4;				 //バッファサイズに整える
                            }
                            do
                            {
                                DataBaseLog_Printf("[ExtIF] : Next Receive Wait...");          //連携I/Fログに記録
                                // Payload lands right after the header at offset 4 + recvLen, so a
                                // 300-byte payload leaves the frame in indices 0–303.
                                len = stream.Read(ReceiveData, 4 + recvLen, length - recvLen); //パラメータ領域を受信
                                                                                               //連携I/Fログに記録
                                DataBaseLog_Printf("[ExtIF] : Parameter Received / length = " + len.ToString());
                                if (len == 0) break;                    //切断を検出したらループ終了
                                recvLen += len;                    //受信した長さを加算
                            } while (recvLen < length);		    //受信した分が長さに達するまで
                            if (len == 0)                          //切断を検出したらループを抜ける
                            {
                                DataBaseLog_Printf("[ExtIF] : Socket Disconnected(2)"); //連携I/Fログに記録
                                break;							 //ループを抜ける
                            }
                            // ReceiveLen becomes 4 + length, e.g. 304 for a 300-byte payload.
                            ReceiveLen += recvLen;				 //追加受信した長さを加算し全長とする
                        }
                        if (MessageRcvEvent != null)		 //受信完了イベントが設定されていたら
                        {
                            //連携I/Fログに記録
                            DataBaseLog_Printf("[ExtIF] : Execute Packet / length = " + ReceiveLen.ToString());
                            // The handler runs synchronously on this thread, so the next frame is
                            // not read until it returns.
                            MessageRcvEvent(ReceiveData, ReceiveLen);  //イベントコール
                        }
                    }
                    // Reached only after a zero-length read breaks the inner loop.
                    stream.Close();				   //ストリーム破棄
                    GC.Collect();
                }
                catch (Exception Error)
                {
                    var FullMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                     MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                     MethodBase.GetCurrentMethod().Name;
                    // Errors on one connection, such as a reset, are logged, and the outer loop
                    // goes on to accept the next client; the finally closes this client either
                    // way.
                    GUIEventLogger.Error(FullMethodName + " Error message " + Error.Message);

                }
                finally
                {
                    if (client != null) client.Close(); //クローズ処理を入れる  
                }
            }
        }

    }
}

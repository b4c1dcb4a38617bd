/*
 * Keeps the program's settings in XML files under the common application data folder and moves
 * them between native memory and disk. DataBase can deserialize a whole file into a VCCore and
 * copy it into a caller's native buffer, or do the reverse. It can also read or write single
 * values by XPath under a mutex, and SelectSettingXML chooses which of two files later calls use.
 * The msclr.interop handles own unmanaged memory that is released on Dispose or finalization. The
 * Module1 helpers convert strings to ANSI, create files open to all users and shut down the
 * logging thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;

internal partial class Module1
{
    /// <summary>
    ///  文字列をANSI文字列に変換してストリームに書き込む
    /// </summary>
    internal static unsafe void WriteAnsiString(string s, std.basic_string* os)
    {
        // The string becomes a null-terminated ANSI copy in unmanaged memory. The loop counts its
        // bytes before the terminator, e.g. 3 for "abc", and that pointer and count go to
        // StringAssign.
        IntPtr ansi = Marshal.StringToHGlobalAnsi(s);
        sbyte* text = (sbyte*)ansi.ToPointer();
        uint length = 0;
        while (text[length] != 0)
        {
            length++;
        }
        StringAssign(os, text, length);
        // The ANSI copy is freed right after StringAssign returns, so any pointer kept to it
        // afterwards would dangle.
        Marshal.FreeHGlobal(ansi);
    }

    /// <summary>
    /// 全ユーザーに書き込み権限を付けてファイルを作成する
    /// </summary>
    internal static void CreateFileWithWorldAccess(string ssFilepath)
    {
        // Only a missing file is created and given the rule; an existing file keeps its current
        // permissions.
        if (!File.Exists(ssFilepath))
        {
            //ファイル作成
            new StreamWriter(ssFilepath).Close();

            //ファイルアクセス権追加処理
            DirectoryInfo info = new DirectoryInfo(ssFilepath);
            // The access list is read, the World SID is granted full control with container and
            // object inheritance that does not propagate further, and the list is written back.
            DirectorySecurity security = info.GetAccessControl();
            security.AddAccessRule(new FileSystemAccessRule(
                new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.NoPropagateInherit,
                AccessControlType.Allow));
            info.SetAccessControl(security);
        }
    }

    internal static unsafe void DataBaseLog_UnInit()
    {
        // WM_QUIT is posted to the log thread, and the infinite wait blocks until that thread
        // exits, so the handle is closed only once the thread is gone.
        PostThreadMessageW(LogThreadId, 18u/*WM_QUIT*/, 0u, 0);
        WaitForSingleObject(LogThreadHandle, uint.MaxValue/*INFINITE*/);
        CloseHandle(LogThreadHandle);
        LogThreadHandle = null;
    }
}

namespace msclr.interop
{
    internal class context_node_base
    {
        public static bool _Needs_Context = true;

        public context_node_base()
        {
        }
    }

    //マーシャリングコンテキストの管理用
    internal class marshal_context : IDisposable
    {
        //開放対象を格納するリスト
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        //リストに格納されたオブジェクトの開放処理
        private void CleanUp()
        {
            // Elements that implement IDisposable are disposed and all others are passed over; the
            // list itself is left unchanged.
            foreach (object item in _clean_up_list)
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Cleanup runs only on an explicit Dispose, and the class has no finalizer, so an
        /// undisposed context never disposes its list.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class ContextFrameMarker
        {
            public ContextFrameMarker()
            {
            }
        }

        public class ContextScopeMarker
        {
            public ContextScopeMarker()
            {
            }
        }
    }

    internal class NativeBufferHandle : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        //メモリの解放
        private unsafe void ReleaseBuffer()
        {
            Module1.FreeBuffer((void*)_ptr);
        }

        /// <summary>
        /// Both explicit disposal and the finalizer free the buffer, because native memory must be
        /// released either way. SuppressFinalize after explicit disposal keeps the finalizer from
        /// freeing it a second time.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            ReleaseBuffer();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~NativeBufferHandle()
        {
            Dispose(false);
        }
    }

    internal class UnicodeStringHandle : context_node_base, IDisposable
    {
        private IntPtr _ip;

        //文字列をアンマネージドのメモリに確保し_to_objectに設定する
        public unsafe UnicodeStringHandle(char** _to_object, string _from_object)
        {
            // Allocates a null-terminated UTF-16 copy in unmanaged memory and writes its address
            // through _to_object, so the caller's pointer stays valid until this handle is
            // disposed.
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
        }

        //メモリの解放
        private void FreeString()
        {
            // The zero check skips freeing when nothing was allocated.
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            FreeString();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~UnicodeStringHandle()
        {
            Dispose(false);
        }
    }
}

public class DataBase : IDisposable
{
    /// <summary>
    /// Open and read failures share -4, so callers cannot tell them apart by the returned value.
    /// </summary>
    private const int ERR_OK = 0;
    private const int ERR_XMLOPEN_FAIL = -4;
    private const int ERR_XMLREAD_FAIL = -4;
    private const int ERR_NODE_NOTFOUND = -5;

    /// <summary>
    /// Holds the structure last read from or written to a file.
    /// </summary>
    private VCCore m_confData;
    private XmlSerializer m_serializer;
    /// <summary>
    /// Reloaded from disk by every parameter read or write.
    /// </summary>
    private XmlDocument m_xmlDoc;
    private string m_settingFile;
    private string m_settingSubFile;
    /// <summary>
    /// An unnamed mutex, so it orders parameter access only among threads of this process that
    /// share this instance.
    /// </summary>
    private Mutex m_mtx;
    /// <summary>
    /// Stays 0 until SelectSettingXML is called.
    /// </summary>
    private int m_curMode;

    public DataBase()
    {
        m_confData = new VCCore();
        m_serializer = new XmlSerializer(typeof(VCCore));
        m_xmlDoc = new XmlDocument();
        // Both files sit in the machine-wide common application data folder, which is shared by
        // all users.
        m_settingFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Lorvolin\\HD Visual Communication" + "\\VCCoreSetting.xml";
        m_settingSubFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Lorvolin\\HD Visual Communication" + "\\VCCoreSettingSub.xml";
        m_mtx = new Mutex();
    }

    private void ReleaseResources()
    {
        // Each member is disposed only if its runtime type implements IDisposable.
        IDisposable confData = (object)m_confData as IDisposable;
        if (confData != null) confData.Dispose();
        IDisposable serializer = (object)m_serializer as IDisposable;
        if (serializer != null) serializer.Dispose();
        IDisposable xmlDoc = (object)m_xmlDoc as IDisposable;
        if (xmlDoc != null) xmlDoc.Dispose();
        if (m_mtx != null) ((IDisposable)m_mtx).Dispose();
    }

    public unsafe int ReadSettingFile(void* readData)
    {
        FileStream fs = null;		// XML構造を持つstream

        m_serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
        m_serializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);

        try {
            // FileMode.Open fails when the selected file is missing, so the method returns
            // ERR_XMLOPEN_FAIL before anything is deserialized.
            fs = new FileStream(CurrentSettingFile(), FileMode.Open);
        }
        catch (Exception e2) {
            Debug.WriteLine(e2.Message);
            return ERR_XMLOPEN_FAIL;
        }

        try {
            try {
                // Only InvalidOperationException, which XmlSerializer throws for malformed or
                // mismatched XML, becomes ERR_XMLREAD_FAIL. The finally block closes the stream on
                // both paths.
                m_confData = (VCCore)m_serializer.Deserialize(fs);
            }
            catch (InvalidOperationException e1) {
                Debug.WriteLine(e1.Message);
                return ERR_XMLREAD_FAIL;
            }
        }
        finally {
            fs.Close();
            if (fs != null) ((IDisposable)fs).Dispose();
        }

        IntPtr pToData = new IntPtr(readData);
        // The caller's buffer must have VCCore's native layout. fDeleteOld is false, so nothing
        // already held in the buffer is freed first.
        Marshal.StructureToPtr(m_confData, pToData, false);
        return ERR_OK;
    }

    public unsafe int WriteSettingFile(void* writeData)
    {
        TextWriter writer = null;
        IntPtr pFromData = new IntPtr(writeData);
        // The native structure is copied before the file is opened, so m_confData is replaced even
        // if opening then fails.
        m_confData = (VCCore)Marshal.PtrToStructure(pFromData, typeof(VCCore));

        try {
            // StreamWriter creates the selected file or overwrites it.
            writer = new StreamWriter(CurrentSettingFile());
        }
        catch (Exception e1) {
            Debug.WriteLine(e1.Message);
            return ERR_XMLOPEN_FAIL;
        }

        m_serializer.Serialize(writer, m_confData);
        writer.Close();
        if (writer != null) ((IDisposable)writer).Dispose();
        return ERR_OK;
    }

    public void SelectSettingXML(int settingMode)
    {
        // The mode is only stored and takes effect at the next file access, so call this before
        // reading or writing.
        m_curMode = settingMode;
    }

    public int ReadSettingParam(string tagName, out string tagValue)
    {
        tagValue = null;
        // The mutex is held across load and lookup so another thread cannot reload the shared
        // m_xmlDoc mid-read. The finally block releases it on every return.
        m_mtx.WaitOne();
        try {
            XmlNode node;
            int result = LoadSettingNode(tagName, out node);
            if (result == ERR_OK) {
                // InnerText joins all descendant text, e.g. "<a>1<b>2</b></a>" gives "12".
                tagValue = node.InnerText;
            }
            return result;
        }
        finally {
            m_mtx.ReleaseMutex();
        }
    }

    public int WriteSettingParam(string tagName, string tagValue)
    {
        m_mtx.WaitOne();
        try {
            XmlNode node;
            int result = LoadSettingNode(tagName, out node);
            // A missing file or tag returns before anything is changed or written.
            if (result != ERR_OK) {
                return result;
            }
            node.InnerText = tagValue;
            try {
                // Saving rewrites the whole selected file from the document that was just
                // reloaded.
                m_xmlDoc.Save(CurrentSettingFile());
            }
            catch (Exception e1) {
                Debug.WriteLine(e1.Message);
                return ERR_XMLOPEN_FAIL;
            }
            return ERR_OK;
        }
        finally {
            m_mtx.ReleaseMutex();
        }
    }

    // 2 selects VCCoreSettingSub.xml; 1, or no selection yet (0), VCCoreSetting.xml.
    private string CurrentSettingFile()
    {
        // Any value other than 2, e.g. 5, also selects the main file.
        return (m_curMode == 2) ? m_settingSubFile : m_settingFile;
    }

    // Loads the selected file and finds the node named by the XPath tagName.
    private int LoadSettingNode(string tagName, out XmlNode node)
    {
        node = null;
        try {
            m_xmlDoc.Load(CurrentSettingFile());
        }
        catch (Exception e1) {
            Debug.WriteLine(e1.Message);
            return ERR_XMLOPEN_FAIL;
        }

        try {
            // When several nodes match, SelectSingleNode returns the first in document order. An
            // invalid XPath is only logged and leaves node null, so it also yields
            // ERR_NODE_NOTFOUND.
            node = m_xmlDoc.SelectSingleNode(tagName);
        }
        catch (XPathException e2) {
            Debug.WriteLine(e2.Message);
        }
        return (node != null) ? ERR_OK : ERR_NODE_NOTFOUND;
    }

    private void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
    {
        // Unknown elements are only printed to the console, so extra XML does not stop
        // deserialization.
        Console.WriteLine("Unknown Node:{0}\t{1}", e.Name, e.Text);
    }

    private void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
    {
        XmlAttribute attr = e.Attr;
        Console.WriteLine("Unknown attribute {0}='{1}'", attr.Name, attr.Value);
    }

    /// <summary>
    /// Managed members are released only on explicit Dispose; on the finalizer path they may
    /// already have been finalized, so nothing is touched.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseResources();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    ~DataBase()
    {
        Dispose(false);
    }
}

/*
 * COM interop view of the Windows Network List Manager, exposing only internet connectivity.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("dcb00000-570f-4a9b-8d69-199fdba5723b"), ComImport]
    public interface INetworkListManager
    {
        [DispId(5)]
        bool IsConnectedToInternet { get; }
    }
}

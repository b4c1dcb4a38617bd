/*
 * Lists video capture devices, switches the active camera, cycles through cameras and binds a
 * camera to a window handle, all through native DeviceManager wrappers. Each DevInfo is copied
 * into an unmanaged _dev_info block in CoTaskMem, its pointer is passed to the native call and the
 * block is freed afterwards, with a null pointer standing for mute. Results are recorded in the
 * inherited CurrentDevice. PreviousCamera holds one saved selection, so SavePrevious and
 * LoadPrevious can switch to another device for a while and then return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace HDVC.Business
{
    public class VideoListManager: DeviceListManager
    {
        /// <summary>
        /// Native logger that takes each message as its single argument; device names are stripped
        /// of '%' before being passed to it.
        /// </summary>
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int DataBaseLog_Printf(string format);

        /// <summary>
        /// The camera LoadPrevious returns to; it starts as mute and is also set by a successful
        /// StartVideo.
        /// </summary>
        public DevInfo PreviousCamera = DevInfo.DEVICEINFO_MUTE;
        public override DevInfo[] getDevices()
        {
            List<DevInfo> list = new List<DevInfo>();
            int iii = 0;
            int ret = 0;
            // Capacity in, count out: starts at 8, the slot count, and after the native call holds
            // how many slots were filled, so 2 means only devs[0] and devs[1] are read.
            int nDeviceSize = 8;

            DeviceManager._dev_info[] devs = new DeviceManager._dev_info[8];
            for (iii = 0; iii < 8; iii++)
            {
                devs[iii].dev_index = iii;
                devs[iii].dev_path = Marshal.AllocCoTaskMem(512);
                devs[iii].dev_name = Marshal.AllocCoTaskMem(512);
            }
            IntPtr unmanagedPointer = IntPtr.Zero;
            Int32 item_len = Marshal.SizeOf(devs[0]);
            unmanagedPointer = Marshal.AllocCoTaskMem(item_len * 8);

            for (iii = 0; iii < 8; iii++)
            {
                Marshal.StructureToPtr(devs[iii], unmanagedPointer + item_len * iii, true);
            }

            ret = DeviceManager.MediaCont_getVideoCaptureDeviceListWrapper(unmanagedPointer, ref nDeviceSize);

            for (int i = 0; i < 8; i++)
            {
                devs[i] = (DeviceManager._dev_info)Marshal.PtrToStructure((unmanagedPointer + item_len * i), typeof(DeviceManager._dev_info));
            }
            Marshal.FreeCoTaskMem(unmanagedPointer);
            if (ret == 0)
            {
                string name = "";
                string paths = "";
                for (int i = 0; i < nDeviceSize; i++)
                {
                    name = Marshal.PtrToStringAuto(devs[i].dev_name);
                    paths = Marshal.PtrToStringAuto(devs[i].dev_path);
                    list.Add(new DevInfo(devs[i].dev_index, name, paths));
                }

                for (int i = 0; i < 8; i++)
                {
                    Marshal.FreeCoTaskMem(devs[i].dev_name);
                    Marshal.FreeCoTaskMem(devs[i].dev_path);
                }
                return list.ToArray();
            }
            else
            {
                for (int i = 0; i < 8; i++)
                {
                    Marshal.FreeCoTaskMem(devs[i].dev_name);
                    Marshal.FreeCoTaskMem(devs[i].dev_path);
                }
            }
            return null;
        }

        unsafe public override int SelectDevice(DevInfo sel)
        {
            DevInfo info = deviceList.Find(delegate(DevInfo target) { return target == sel; });
            int ret;
            if (DevInfo.DEVICEINFO_MUTE != info)
            {
                IntPtr intPtr = IntPtr.Zero;
                // Index -1 leaves intPtr as IntPtr.Zero, so the native call gets a null source.
                if (info.Index != -1)
                {
                    DeviceManager._dev_info MDev;
                    MDev.dev_index = info.Index;
                    MDev.dev_path = Marshal.StringToCoTaskMemAuto(info.Path);
                    MDev.dev_name = Marshal.StringToCoTaskMemAuto(info.Name);
                    intPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(MDev));
                    Marshal.StructureToPtr(MDev, intPtr, true);
                }
                DataBaseLog_Printf("[GUI] SetVideoDeviceSource: " + info.Index.ToString());
                string m = info.Name.Replace("%", "");
                DataBaseLog_Printf("[GUI] SetVideoDeviceSource: " + m);
                ret = DeviceManager.SetVideoDeviceSourceWrapper((DeviceManager.dev_info*)intPtr);
                // Zero records sel as current; on any other code the source is reset to null and
                // CurrentDevice is set to mute, and the first error code is what gets returned.
                if (0 == ret)
                    CurrentDevice = sel;
                else
                {
                    DataBaseLog_Printf("[GUI] SetVideoDeviceSource Error: " + ret.ToString());
                    DeviceManager.SetVideoDeviceSourceWrapper(null);
                    DataBaseLog_Printf("[GUI] SetVideoDeviceSource Mute Set");
                    CurrentDevice = DevInfo.DEVICEINFO_MUTE;
                }
                if (intPtr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem((IntPtr)intPtr);
            }
            else
            {
                DataBaseLog_Printf("[GUI] SetVideoDeviceSource: " + info.Index.ToString());
                string m = info.Name.Replace("%", "");
                DataBaseLog_Printf("[GUI] SetVideoDeviceSource: " + m);
                // For the mute entry a null source is set directly, and CurrentDevice changes only
                // if that call succeeds.
                ret = DeviceManager.SetVideoDeviceSourceWrapper(null);
                if (0 == ret)
                {
                    CurrentDevice = DevInfo.DEVICEINFO_MUTE;
                    DataBaseLog_Printf("[GUI] SetVideoDeviceSource Null: " + ret.ToString());
                }
            }
            return ret;
        }

        unsafe public DevInfo SelectNextVideo()
        {
            int ret;
            // Cycles by Index: with three entries, a current Index of 1 gives 1 + 2 == 3, so the
            // source is set to null and CurrentDevice becomes deviceList[0]; otherwise the entry
            // whose Index is one higher is chosen, so -1 moves to 0 and 0 moves to 1.
            if (deviceList.Count == CurrentDevice.Index + 2)
            {
                DataBaseLog_Printf("[GUI] Next Select Camera: MUTE");
                ret = DeviceManager.SetVideoDeviceSourceWrapper(null);
                if (0 == ret)
                {
                    CurrentDevice = deviceList[0];
                }
                else
                {
                    // If clearing the source fails in this branch, CurrentDevice keeps its old
                    // value.
                    DataBaseLog_Printf("[GUI] SetVideoDeviceSource Error: " + ret.ToString());
                }
            }
            else
            {
                // The next entry is found by its Index value, not by its position in deviceList.
                DevInfo info = deviceList.Find(delegate(DevInfo target) { return target.Index == (CurrentDevice.Index + 1); });
                IntPtr intPtr = IntPtr.Zero;
                DeviceManager._dev_info MDev;
                MDev.dev_index = info.Index;
                MDev.dev_path = Marshal.StringToCoTaskMemAuto(info.Path);
                MDev.dev_name = Marshal.StringToCoTaskMemAuto(info.Name);
                intPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(MDev));
                Marshal.StructureToPtr(MDev, intPtr, true);
                DataBaseLog_Printf("[GUI] Next Select Camera: " + info.Index.ToString());
                string m = info.Name.Replace("%", "");
                DataBaseLog_Printf("[GUI] Next Select Camera: " + m);
                ret = DeviceManager.SetVideoDeviceSourceWrapper((DeviceManager.dev_info*)intPtr);
                if (0 == ret)
                    CurrentDevice = info;
                else
                {
                    // A rejected camera falls back to a null source and CurrentDevice becomes
                    // mute; ret is overwritten by the fallback call's result, which is what gets
                    // logged.
                    DataBaseLog_Printf("[GUI] SetVideoDeviceSource Error: " + ret.ToString());
                    ret = DeviceManager.SetVideoDeviceSourceWrapper(null);
                    DataBaseLog_Printf("[GUI] SetVideoDeviceSource Mute: " + ret.ToString());
                    CurrentDevice = DevInfo.DEVICEINFO_MUTE;
                }
                if (intPtr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem((IntPtr)intPtr);
            }
            return CurrentDevice;
        }

        /// <summary>
        /// Binds a camera to the given window handle. The block is passed as a raw IntPtr rather
        /// than a typed pointer, and Index -1 passes IntPtr.Zero.
        /// </summary>
        unsafe public int StartVideo(IntPtr clientHdl, DevInfo dev)
        {
            IntPtr intPtr = IntPtr.Zero;
            if (dev.Index != -1)
            {
                DataBaseLog_Printf("[GUI] SetVideoDeviceSourceWithHWND: " + dev.Index.ToString());
                string m = dev.Name.Replace("%", "");
                DataBaseLog_Printf("[GUI] SetVideoDeviceSourceWithHWND: " + m);
                DeviceManager._dev_info MDev;
                MDev.dev_index = dev.Index;
                MDev.dev_path = Marshal.StringToCoTaskMemAuto(dev.Path);
                MDev.dev_name = Marshal.StringToCoTaskMemAuto(dev.Name);
                intPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(MDev));
                Marshal.StructureToPtr(MDev, intPtr, true);
            }
            int ret = DeviceManager.SetVideoDeviceSourceWithHWNDWrapper(clientHdl, intPtr);
            if (intPtr != IntPtr.Zero)
                Marshal.FreeCoTaskMem((IntPtr)intPtr);
            // Only a successful start updates both CurrentDevice and PreviousCamera, so a later
            // LoadPrevious returns to this camera.
            if (ret == 0)
            {
                CurrentDevice = dev;
                PreviousCamera = dev;
            }
            return ret;
        }

        /// <summary>
        /// The current device is saved before switching so that LoadPrevious can restore it; the
        /// result of the switch is ignored.
        /// </summary>
        public void SavePrevious(DevInfo sel)
        {
            PreviousCamera = CurrentDevice;
            SelectDevice(sel);
        }

        /// <summary>
        /// Restores the saved camera, then resets the slot to mute, so a second call selects mute.
        /// </summary>
        public void LoadPrevious()
        {
            SelectDevice(PreviousCamera);
            PreviousCamera = DevInfo.DEVICEINFO_MUTE;
        }
    }
}

/*
 * Lists audio render devices and switches the active speaker through native DeviceManager
 * wrappers. Each call copies managed DevInfo values into unmanaged _dev_info structures in
 * CoTaskMem, passes a pointer to the native side, then frees that block. A null device pointer
 * stands for mute, and an entry with Index -1 is sent as that null pointer. SelectDevice looks the
 * requested entry up in the inherited deviceList and records the outcome in CurrentDevice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace HDVC.Business
{
    public class SpeakerListManager : DeviceListManager
    {
        /// <summary>
        /// Native logger that takes each message as its only argument, named format, which is why
        /// device names have '%' removed before they are logged.
        /// </summary>
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int DataBaseLog_Printf(string format);

        public override DevInfo[] getDevices()
        {
            List<DevInfo> list = new List<DevInfo>();
            int iii = 0;
            int ret = 0;
            // Goes in as the capacity of the eight-slot array and comes back from the native call
            // as the number of slots filled; a result of 3 means only devs[0] to devs[2] are read.
            int nDeviceSize = 8;
            DeviceManager._dev_info[] devs = new DeviceManager._dev_info[8];
            for (iii = 0; iii < 8; iii++)
            {
                devs[iii].dev_index = iii;
                // Each slot gets two 512-byte buffers for the native side to write the path and
                // name into; this method owns them and frees them on both the success and the
                // failure path.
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

            ret = DeviceManager.MediaCont_getAudioRenderDeviceListWrapper(unmanagedPointer, ref nDeviceSize);

            for (int i = 0; i < 8; i++)
            {
                // Every slot is read back because the native call writes into the unmanaged
                // copies, while the managed array still holds the values from before the call.
                devs[i] = (DeviceManager._dev_info)Marshal.PtrToStructure((unmanagedPointer + item_len * i), typeof(DeviceManager._dev_info));
            }
            Marshal.FreeCoTaskMem(unmanagedPointer);
            if (ret == 0)
            {
                string name = "";
                string paths = "";
                // Only the first nDeviceSize entries become DevInfo objects, and their strings are
                // copied into managed memory before the buffers are released.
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
            // A nonzero native result yields null rather than an empty array.
            return null;
        }

        unsafe public override int SelectDevice(DevInfo sel)
        {
            DevInfo info = deviceList.Find(delegate(DevInfo target) { return target == sel; });
            int ret;
            if (DevInfo.DEVICEINFO_MUTE != info)
            {
                IntPtr intPtr = IntPtr.Zero;
                // An entry with Index -1 keeps intPtr at IntPtr.Zero, so the native call receives
                // a null device pointer.
                if (info.Index != -1)
                {
                    DeviceManager._dev_info MDev;
                    MDev.dev_index = info.Index;
                    MDev.dev_path = Marshal.StringToCoTaskMemAuto(info.Path);
                    MDev.dev_name = Marshal.StringToCoTaskMemAuto(info.Name);
                    intPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(MDev));
                    Marshal.StructureToPtr(MDev, intPtr, true);
                }
                DataBaseLog_Printf("[GUI] SetSpeakersDeviceSource: " + info.Index.ToString());
                string m = info.Name.Replace("%", "");
                DataBaseLog_Printf("[GUI] SetSpeakersDeviceSource: " + m);
                ret = DeviceManager.SetSpeakersDeviceSourceWrapper((DeviceManager.dev_info*)intPtr);
                // A zero result makes sel the current device; any other code is what the method
                // returns, even though the fallback call below also runs.
                if (0 == ret)
                    CurrentDevice = sel;
                else
                {
                    DataBaseLog_Printf("[GUI] SetSpeakersDeviceSource Error: " + ret.ToString());
                    // After a failure the source is reset to null and CurrentDevice is set to
                    // mute, so the recorded selection matches the fallback rather than the
                    // rejected device.
                    DeviceManager.SetSpeakersDeviceSourceWrapper(null);
                    DataBaseLog_Printf("[GUI] SetSpeakersDeviceSource Mute Set");
                    CurrentDevice = DevInfo.DEVICEINFO_MUTE;
                }
                if (intPtr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem((IntPtr)intPtr);
            }
            else
            {
                DataBaseLog_Printf("[GUI] SetSpeakersDeviceSource: " + info.Index.ToString());
                string m = info.Name.Replace("%", "");
                DataBaseLog_Printf("[GUI] SetSpeakersDeviceSource: " + m);
                // For the mute entry no structure is built, and CurrentDevice changes only if the
                // native call accepts the null source.
                ret = DeviceManager.SetSpeakersDeviceSourceWrapper(null);
                if (0 == ret)
                {
                    CurrentDevice = DevInfo.DEVICEINFO_MUTE;
                    DataBaseLog_Printf("[GUI] SetSpeakersDeviceSource Null: " + ret.ToString());
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets a null speaker source and returns 0 whatever the native call reports; CurrentDevice
        /// is left unchanged.
        /// </summary>
        unsafe public int SelectMuteDevice()
        {
            DevInfo info = new DevInfo(-1, DevInfo.MUTE_NAME, DevInfo.MUTE_PATH);
            DataBaseLog_Printf("[GUI] Select Mute Speaker : On");

            DeviceManager.SetSpeakersDeviceSourceWrapper(null);
            return 0;
        }

        unsafe public int StartAudioTest(DevInfo speaker, int sts)
        {
            if (null != speaker)
            {
                int ret;
                IntPtr intPtr = IntPtr.Zero;
                // sts is passed through untouched; a null speaker returns -1 without any native
                // call, and Index -1 sends a null device pointer.
                if (speaker.Index != -1)
                {
                    DeviceManager._dev_info MDev;
                    MDev.dev_index = speaker.Index;
                    MDev.dev_path = Marshal.StringToCoTaskMemAuto(speaker.Path);
                    MDev.dev_name = Marshal.StringToCoTaskMemAuto(speaker.Name);
                    intPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(MDev));
                    Marshal.StructureToPtr(MDev, intPtr, true);
                }
                ret = DeviceManager.StartAudioTestExWrapper((DeviceManager.dev_info*)intPtr, sts);
                if (intPtr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem((IntPtr)intPtr);
                return ret;
            }
            else return -1;
        }
    }
}
